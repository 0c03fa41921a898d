/// <summary>
/// Creates a worker of a given type and disposes of one.
/// </summary>
public interface IWorkerCreatorService {

    Worker CreateWorker(WORKER_TYPE type);

    void DisposeWorker(Worker worker);
}
