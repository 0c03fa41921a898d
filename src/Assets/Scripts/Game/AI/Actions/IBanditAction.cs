/// <summary>
/// An action run for a bandit with a graph walker, raising done or stopped.
/// </summary>
public interface IBanditAction {

    event WorkerActionHandler ActionDone;

    event WorkerActionHandler ActionStopped;

    Bandit Bandit { get; set; }

    GraphWalker GraphWalker { get; set; }

    void Perform();

    void Stop();

    void OnUpdate();
}
