/// <summary>
/// A worker micro action that is performed, stopped and updated, reporting done or stopped.
/// </summary>
public interface IWorkerMicroAction {

    event WorkerMicroActionHandler WorkerMicroActionDone;

    event WorkerMicroActionHandler WorkerMicroActionStopped;

    void Perform();

    void Stop();

    void OnUpdate();
}
