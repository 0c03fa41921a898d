/// <summary>
/// A time service that always reports zero frame time and zero speed and is never paused; its
/// setters ignore writes, so anything that scales by its tpf stands still.
/// </summary>
public class TimeServiceNull : ITimeService {

    private TimeServiceNull() {}

    public static TimeServiceNull Create() {
        return new TimeServiceNull();
    }
    #region ITimeService implementation

    public float tpf {
        get { return 0f; }
    }

    public float Speed {
        get { return 0f; }
        set {}
    }

    public bool Pause {
        get { return false; }
        set {}
    }

    #endregion
}
