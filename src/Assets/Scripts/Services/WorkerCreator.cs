/*
 * Creates workers, trolls and bandits, and both static accessors hand out the same lazily created
 * instance. Workers and trolls come from the "Workers" pool; they are placed at the shack, given
 * their type, and have their walker's current vertex and their home vertex set. Bandits are
 * instantiated fresh from a supplied prefab and are not pooled. DisposeWorker returns a worker to
 * the pool only if the pool reports it as spawned.
 */
using UnityEngine;

public class WorkerCreator : IWorkerCreatorService, IBanditCreatorService {

    /// <summary>
    /// Created on first request by either CreatorWorker or CreatorBandit and shared by both.
    /// </summary>
    private static WorkerCreator instance;
    
    private WorkerCreator() {}
    
    public static WorkerCreator CreatorWorker() {
        if (instance == null) {
            instance = new WorkerCreator();
        }
        return instance;
    }

    public static WorkerCreator CreatorBandit() {
        if (instance == null) {
            instance = new WorkerCreator();
        }
        return instance;
    }

    #region IWorkerCreatorService implementation
    
    /// <summary>
    /// ALL and NONE are rejected with an error and unknown values with a warning; all three cases
    /// return null.
    /// </summary>
    public Worker CreateWorker(WORKER_TYPE type, GraphVertex actualVertex) {
        switch (type) {
            case WORKER_TYPE.ALL:
                Debug.LogError("Can not create worker based on type WORKER_TYPE.ALL");
                return null;
            case WORKER_TYPE.NONE:
                Debug.LogError("Can not create worker based on type WORKER_TYPE.NONE");
                return null;
            case WORKER_TYPE.WORKER:
                return CreateWorker(actualVertex);
            case WORKER_TYPE.TROLL:
                return CreateTroll(actualVertex);
            default:
                Debug.LogWarning("Unknown WORKER_TYPE: " + type);
                return null;
        }
    }

    /// <summary>
    /// With no vertex given, the worker starts at the shack's vertex.
    /// </summary>
    public Worker CreateWorker(WORKER_TYPE type) {
        return CreateWorker(type, ObjectManager.Shack.Vertex);
    }

    public Worker CreateWorker(GraphVertex actualVertex) {
        Transform t = PoolManager.Pools["Workers"].Spawn(ObjectManager.Prefabs.worker);
        // The object always appears at the shack's position, even when actualVertex is elsewhere.
        t.position = ObjectManager.Shack.Vertex.transform.position;
        Worker worker = t.GetComponent<Worker>();
        // Pooled objects can be reused, so type, current vertex and home are set on every spawn to
        // overwrite the previous use.
        worker.Type = WORKER_TYPE.WORKER;
        worker.Walker.ActualVertex = actualVertex;
        worker.HomeVertex = ObjectManager.Shack.Vertex;
        return worker;
    }
    
    public Worker CreateWorker() {
        return CreateWorker(ObjectManager.Shack.Vertex);
    }
    
    public Worker CreateTroll(GraphVertex actualVertex) {
        Transform t = PoolManager.Pools["Workers"].Spawn(ObjectManager.Prefabs.troll);
        t.position = ObjectManager.Shack.Vertex.transform.position;
        Worker worker = t.GetComponent<Worker>();
        worker.Type = WORKER_TYPE.TROLL;
        worker.Walker.ActualVertex = actualVertex;
        worker.HomeVertex = ObjectManager.Shack.Vertex;
        return worker;
    }
    
    public Worker CreateTroll() {
        return CreateTroll(ObjectManager.Shack.Vertex);
    }
    
    public void DisposeWorker(Worker worker) {
        // The spawned check makes a second dispose, or disposing a worker not spawned from this
        // pool, do nothing.
        if (PoolManager.Pools["Workers"].IsSpawned(worker.transform)) {
            PoolManager.Pools["Workers"].Despawn(worker.transform);
        }
    }
    #endregion
    
    #region IBanditCreatorService implementation

    public Bandit CreateBandit(GameObject prefab) {
        // Bandits are not pooled. With no parent set, zeroing localPosition places the bandit at
        // the world origin, and the result is null if the prefab has no Bandit component.
        Transform t = (Object.Instantiate(prefab) as GameObject).transform;
        t.localPosition = Vector3.zero;
        return t.GetComponent<Bandit>();
    }

    #endregion
}
