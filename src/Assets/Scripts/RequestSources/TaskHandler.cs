/// <summary>
/// A delegate taking no arguments and returning nothing.
/// </summary>
public delegate void TaskHandler();
