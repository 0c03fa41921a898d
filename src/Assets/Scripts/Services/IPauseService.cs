/// <summary>
/// Pauses and resumes the game; Paused reports the new pause state.
/// </summary>
public interface IPauseService {

    event System.Action<bool> Paused;

    bool IsPaused();

    void PauseGame();

    void UnpauseGame();
}
