/// <summary>
/// An action run for a worker with a graph walker, raising done or stopped.
/// </summary>
public interface IWorkerAction {

    event WorkerActionHandler ActionDone;

    event WorkerActionHandler ActionStopped;

    Worker Worker { get; set; }

    GraphWalker GraphWalker { get; set; }

    void Perform();

    void Stop();

    void OnUpdate();
}
