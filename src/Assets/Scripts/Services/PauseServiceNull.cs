/// <summary>
/// Pause service that never pauses: IsPaused is always false, the pause calls do nothing, and
/// Paused handlers are dropped unregistered.
/// </summary>
public class PauseServiceNull : IPauseService {

    private PauseServiceNull() {}

    public static PauseServiceNull Create() {
        return new PauseServiceNull();
    }

    public event System.Action<bool> Paused {
        add {}
        remove {}
    }

    public bool IsPaused() {
        return false;
    }

    public void PauseGame() {}

    public void UnpauseGame() {}
}
