public interface IWorkerCreatorService {

    Worker CreateWorker(WORKER_TYPE type);

    Worker CreateWorker(WORKER_TYPE type, GraphVertex actualVertex);

    Worker CreateWorker();

    Worker CreateWorker(GraphVertex actualVertex);

    Worker CreateTroll();

    Worker CreateTroll(GraphVertex actualVertex);

    void DisposeWorker(Worker worker);
}
