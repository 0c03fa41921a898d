/*
 * Spawns a particle system from a pool at parent. One-shot particles are placed at parent's world
 * pose and left alone. Continuous ones are attached under parent and handed to a despawner, which
 * is needed to return them to the pool later.
 */
using UnityEngine;
public class SAS_SpawnParticles : Abstract_SAS_ScriptAction
{
	public string poolName = "Particles";
	public ParticleSystem prefab;
	private Transform instTr;
	public Transform parent;
	public SAS_DespawnObject despawner;
	public bool oneShotParticle = true;

	protected override void OnLaunch ()
	{
		if (oneShotParticle) {
			PoolManager.Pools [poolName].Spawn (prefab, parent.position, parent.rotation);
		} else {
			instTr = PoolManager.Pools [poolName].Spawn (prefab.transform);
			instTr.parent = parent;
			instTr.localPosition = Vector3.zero;
			instTr.localRotation = Quaternion.identity;
			instTr.localScale = Vector3.one;
			if (despawner != null) {
				despawner.reparented = true;
				despawner.poolName = poolName;
				despawner.inst = instTr;
			} else {
				Debug.LogError("Continuous particles spawned with no set despawner!");
			}
		}
		Done ();
	}
}
