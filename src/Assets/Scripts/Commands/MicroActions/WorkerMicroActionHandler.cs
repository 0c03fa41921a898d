/// <summary>
/// Parameterless handler for a micro action's done and stopped events.
/// </summary>
public delegate void WorkerMicroActionHandler();
