/// <summary>
/// A static registry of the game's services: seven separately named time services, worker and
/// bandit action and creator services, and the GUI, scene, pause and graph services. Each service
/// has a getter and a Register method. Registering null stores the matching null-object
/// implementation rather than null. Initialize fills every slot that way, and later Register calls
/// replace entries one at a time; for example, ServicesInitializer and SceneServiceStandard
/// register real services after Initialize.
/// </summary>
public class Services {

    /// <summary>
    /// Each time category holds its own ITimeService instance, so pausing or changing the speed of
    /// one, such as BanditsWalk, leaves the others running.
    /// </summary>
    private static ITimeService workersWork;
    private static ITimeService workersWalk;
    private static ITimeService banditsWalk;
    private static ITimeService clock;
    private static ITimeService timeResources;
    private static ITimeService guiTime;
    private static ITimeService spellTime;
    private static IWorkerActionService workerActions;
    private static IBanditActionService banditActions;
    private static IWorkerCreatorService workerCreator;
    private static IBanditCreatorService banditCreator;
    private static IGUIService gui;
    private static ISceneService scene;
    private static IPauseService pause;
    private static IGraphService graph;
    
    /// <summary>
    /// The class is used only through its static members.
    /// </summary>
    private Services() {}
    
    /// <summary>
    /// Resets every slot to its null object. Calling it again later drops any real services already
    /// registered; for example, Scene would revert to SceneServiceNull until SceneServiceStandard
    /// registers again.
    /// </summary>
    public static void Initialize() {
        RegisterWorkersWork(null);
        RegisterWorkersWalk(null);
        RegisterBanditsWalk(null);
        RegisterClock(null);
        RegisterTimeResources(null);
        RegisterGuiTime(null);
        RegisterSpellTime(null);
        RegisterWorkerActions(null);
        RegisterBanditActions(null);
        RegisterWorkerCreator(null);
        RegisterBanditCreator(null);
        RegisterGUIService(null);
        RegisterSceneService(null);
        RegisterPauseService(null);
        RegisterGraphService(null);
    }

    /// <summary>
    /// The getters return the field as it is, so before Initialize or a matching Register call they
    /// return null.
    /// </summary>
    public static ITimeService WorkersWork {
        get { return workersWork; }
    }
    
    /// <summary>
    /// Every Register method follows this pattern: null installs the null object, and anything else
    /// is stored. The last registration wins, and replacing an existing service is not checked.
    /// </summary>
    public static void RegisterWorkersWork(ITimeService service) {
        if (service == null) {
            workersWork = TimeServiceNull.Create();
        } else {
            workersWork = service;
        }
    }

    public static ITimeService WorkersWalk {
      get { return workersWalk; }
    }
    
    public static void RegisterWorkersWalk(ITimeService service) {
        if (service == null) {
            workersWalk = TimeServiceNull.Create();
        } else {
            workersWalk = service;
        }
    }

    public static ITimeService BanditsWalk {
        get { return banditsWalk; }
    }

    public static void RegisterBanditsWalk(ITimeService service) {
        if (service == null) {
            banditsWalk = TimeServiceNull.Create();
        } else {
            banditsWalk = service;
        }
    }

    public static ITimeService Clock {
        get { return clock; }
    }
    
    public static void RegisterClock(ITimeService service) {
        if (service == null) {
            clock = TimeServiceNull.Create();
        } else {
            clock = service;
        }
    }

    public static ITimeService TimeResources {
        get { return timeResources; }
    }
    
    public static void RegisterTimeResources(ITimeService service) {
        if (service == null) {
            timeResources = TimeServiceNull.Create();
        } else {
            timeResources = service;
        }
    }

    /// <summary>
    /// SceneServiceStandard drives its fades with this service, so pausing it freezes screen fades.
    /// </summary>
    public static ITimeService GuiTime {
        get { return guiTime; }
    }
    
    public static void RegisterGuiTime(ITimeService service) {
        if (service == null) {
            guiTime = TimeServiceNull.Create();
        } else {
            guiTime = service;
        }
    }
    
    /// <summary>
    /// DurativeSpell timers and EntangleEffectController phases advance by this service's tpf.
    /// </summary>
    public static ITimeService SpellTime {
        get { return spellTime; }
    }
    
    public static void RegisterSpellTime(ITimeService service) {
        if (service == null) {
            spellTime = TimeServiceNull.Create();
        } else {
            spellTime = service;
        }
    }
    
    public static IWorkerActionService WorkerActions {
        get { return workerActions; }
    }

    public static void RegisterWorkerActions(IWorkerActionService service) {
        if (service == null) {
            workerActions = WorkerActionServiceNull.Create();
        } else {
            workerActions = service;
        }
    }

    public static IBanditActionService BanditActions {
        get { return banditActions; }
    }

    public static void RegisterBanditActions(IBanditActionService service) {
        if (service == null) {
            banditActions = BanditActionServiceNull.Create();
        } else {
            banditActions = service;
        }
    }

    public static IWorkerCreatorService WorkerCreator {
        get { return workerCreator; }
    }

    /// <summary>
    /// ServicesInitializer registers the shared WorkerCreator instance here and also as the bandit
    /// creator.
    /// </summary>
    public static void RegisterWorkerCreator(IWorkerCreatorService service) {
        if (service == null) {
            workerCreator = WorkerCreatorNull.Create();
        } else {
            workerCreator = service;
        }
    }

    public static IBanditCreatorService BanditCreator {
        get { return banditCreator; }
    }

    public static void RegisterBanditCreator(IBanditCreatorService service) {
        if (service == null) {
            banditCreator = BanditCreatorNull.Create();
        } else {
            banditCreator = service;
        }
    }

    public static IGUIService GUI {
      get { return gui; }
    }
    
    public static void RegisterGUIService(IGUIService service) {
        if (service == null) {
            gui = GUIServiceNull.Create();
        } else {
            gui = service;
        }
    }

    public static ISceneService Scene {
        get { return scene; }
    }

    /// <summary>
    /// SceneServiceStandard registers itself from its Start; until then, Scene calls go to the null
    /// object and do nothing.
    /// </summary>
    public static void RegisterSceneService(ISceneService service) {
        if (service == null) {
            scene = SceneServiceNull.Create();
        } else {
            scene = service;
        }
    }

    public static IPauseService Pause {
        get { return pause; }
    }

    public static void RegisterPauseService(IPauseService service) {
        if (service == null) {
            pause = PauseServiceNull.Create();
        } else {
            pause = service;
        }
    }

    public static IGraphService Graph {
      get { return graph; }
    }

    public static void RegisterGraphService(IGraphService service) {
        if (service == null) {
            graph = GraphServiceNull.Create();
        } else {
            graph = service;
        }
    }
}
