// Stand-in for PoolManager (Path-o-logical Games): named SpawnPools that spawn copies of a prefab,
// reuse despawned copies, and send "OnSpawned"/"OnDespawned" to the copy and its children.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PoolManager {
    public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
}

public class SpawnPool : MonoBehaviour, IEnumerable {
    public string poolName = "";
    private readonly List<(Transform prefab, Transform instance)> instances = new List<(Transform, Transform)>();
    private readonly List<Transform> spawned = new List<Transform>();

    public Transform group { get { return transform; } }

    private void Awake() {
        if (poolName == "") poolName = name;
        PoolManager.Pools[poolName] = this;
    }

    private void OnDestroy() {
        if (PoolManager.Pools.ContainsKey(poolName) && PoolManager.Pools[poolName] == this) PoolManager.Pools.Remove(poolName);
    }

    public Transform Spawn(Transform prefab) {
        return Spawn(prefab, prefab.position, prefab.rotation);
    }

    public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot) {
        Transform inst = instances.Where(i => i.prefab == prefab && !spawned.Contains(i.instance) && i.instance != null).Select(i => i.instance).FirstOrDefault();
        if (inst == null) {
            inst = (Transform) Object.Instantiate(prefab, pos, rot);
            inst.name = prefab.name;
            inst.gameObject.SetActive(false);
            instances.Add((prefab, inst));
        }
        inst.parent = group;
        inst.position = pos;
        inst.rotation = rot;
        spawned.Add(inst);
        inst.gameObject.SetActive(true);
        Tell(inst, "OnSpawned");
        return inst;
    }

    /// A spawned particle system plays, and goes back to the pool once it is no longer alive.
    public ParticleSystem Spawn(ParticleSystem prefab, Vector3 pos, Quaternion rot) {
        ParticleSystem particles = Spawn(prefab.transform, pos, rot).GetComponent<ParticleSystem>();
        particles.Play();
        StartCoroutine(DespawnWhenDead(particles));
        return particles;
    }

    private IEnumerator DespawnWhenDead(ParticleSystem particles) {
        while (particles.IsAlive()) yield return null;
        if (IsSpawned(particles.transform)) Despawn(particles.transform);
    }

    public bool IsSpawned(Transform instance) {
        return spawned.Contains(instance);
    }

    public void Despawn(Transform instance) {
        if (!spawned.Remove(instance)) {
            Debug.LogError("SpawnPool " + poolName + ": " + instance + " was not spawned here");
            return;
        }
        Tell(instance, "OnDespawned");
        instance.parent = group;
        instance.gameObject.SetActive(false);
    }

    public void DespawnAll() {
        foreach (Transform t in spawned.ToList()) Despawn(t);
    }

    public IEnumerator GetEnumerator() {
        return spawned.ToList().GetEnumerator();
    }

    private void Tell(Transform inst, string message) {
        foreach (Transform t in inst.GetComponentsInChildren<Transform>(true)) t.SendMessage(message, this, SendMessageOptions.DontRequireReceiver);
    }
}
