/// <summary>
/// Pauses the game by setting Pause on each game-time service, and undoes it. PauseGame records
/// each service's own flag first, so a service that was already paused stays paused after
/// UnpauseGame. A call made in the state it would produce does nothing and raises no event.
/// Otherwise Paused gets the new state after the services change. pausedBefore is matched to
/// GameTime by index.
/// </summary>
public class PauseServiceStandard : IPauseService {

    private bool paused;
    private bool[] pausedBefore;

    private PauseServiceStandard() {}

    public static PauseServiceStandard Create() {
        return new PauseServiceStandard();
    }

    public event System.Action<bool> Paused;

    // the game's time; the GUI's time runs on
    private static ITimeService[] GameTime {
        get { return new ITimeService[] { Services.WorkersWork, Services.WorkersWalk, Services.BanditsWalk, Services.Clock, Services.TimeResources, Services.SpellTime }; }
    }

    public bool IsPaused() {
        return paused;
    }

    public void PauseGame() {
        if (paused) {
            return;
        }
        paused = true;
        ITimeService[] services = GameTime;
        pausedBefore = new bool[services.Length];
        for (int i = 0; i < services.Length; i++) {
            pausedBefore[i] = services[i].Pause;
            services[i].Pause = true;
        }
        if (Paused != null) {
            Paused(true);
        }
    }

    public void UnpauseGame() {
        if (!paused) {
            return;
        }
        paused = false;
        ITimeService[] services = GameTime;
        for (int i = 0; i < services.Length; i++) {
            services[i].Pause = pausedBefore[i];
        }
        if (Paused != null) {
            Paused(false);
        }
    }
}
