/*
 * Returns inst to the named pool, first moving it under the pool's group if reparented is set, and
 * calls Done even when inst is null.
 */
using UnityEngine;
public class SAS_DespawnObject : Abstract_SAS_ScriptAction
{
	public Transform inst;
	public bool reparented = false;
	public string poolName = "Misc";

	protected override void OnLaunch ()
	{
		if (inst != null) {
			if(reparented){
				inst.parent = PoolManager.Pools[poolName].group;
			}
			if (PoolManager.Pools[poolName].IsSpawned (inst)) {
				PoolManager.Pools[poolName].Despawn (inst);
			}
		}
		Done ();
	}
}
