/// <summary>
/// Kinds of worker, WORKER and TROLL, besides ALL and NONE.
/// </summary>
public enum WORKER_TYPE {
    ALL,
    NONE,
    WORKER,
    TROLL
}
