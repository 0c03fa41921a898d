/*
 * Takes an instance of transformPrefab from the named pool, optionally reparents it, and sets its
 * local transform. It then passes the instance, pool name and reparent flag to an optional
 * SAS_DespawnObject, so that it can later return the instance to the same pool.
 */
using UnityEngine;
public class SAS_SpawnObject : Abstract_SAS_ScriptAction
{
	public Transform transformPrefab;
	private Transform inst;
	public bool reparent = false;
	public Transform parent;
	public SAS_DespawnObject despawner;
	public string poolName = "IngameMisc";
	
	public Vector3 position = Vector3.zero;
	public Vector3 rotation = Vector3.zero;
	public Vector3 scale = Vector3.one;
	
	protected override void OnLaunch ()
	{
		inst = PoolManager.Pools [poolName].Spawn (transformPrefab);
		if (inst != null) {
			if(reparent){
				inst.parent = parent;
			}
			inst.localPosition = position;
			inst.localRotation = Quaternion.Euler (rotation);
			inst.localScale = scale;
			if (despawner != null) {
				despawner.reparented = reparent;
				despawner.poolName = poolName;
				despawner.inst = inst;
			}
		}
		Done ();
	}
}
