/// <summary>
/// Parameterless handler for the done and stopped events of worker and bandit actions.
/// </summary>
public delegate void WorkerActionHandler();
