/*
 * A do-nothing IWorkerCreatorService: every create overload returns null and DisposeWorker ignores
 * its argument. Create returns the interface type, and this class does not implement the bandit
 * creator.
 */
using UnityEngine;

public class WorkerCreatorNull : IWorkerCreatorService {

    private WorkerCreatorNull() {}

    public static IWorkerCreatorService Create() {
        return new WorkerCreatorNull();
    }

    public Worker CreateWorker(WORKER_TYPE type) {
        return null;
    }
    
    public Worker CreateWorker(WORKER_TYPE type, GraphVertex actualVertex) {
        return null;
    }

    public Worker CreateWorker() {
        return null;
    }
    
    public Worker CreateWorker(GraphVertex actualVertex) {
        return null;
    }
    
    public Worker CreateTroll() {
        return null;
    }
    
    public Worker CreateTroll(GraphVertex actualVertex) {
        return null;
    }
    
    public void DisposeWorker(Worker worker) {}
}
