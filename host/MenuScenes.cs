// The immortal objects and the scenes before the map: "Intro", "LoadingMM" and the book main menu "Book".
using HutongGames.PlayMaker;
using UnityEngine;

public static partial class Scenes {
    /// <summary>
    /// Cache for the immortals prefab, filled on the first read of ImmortalsPrefab and returned
    /// unchanged on later reads.
    /// </summary>
    private static GameObject immortals;

    /// Kept across scene loads: the services, the scene fader, the pools, the audio and the settings appliers.
    public static GameObject ImmortalsPrefab {
        get {
            // Built only while the cache is null. Prefab turns Engine.AssetMode on while
            // BuildImmortals runs, so the root and all its children become an asset, not scene
            // objects. Every scene's ImmortalSpawner, added in Build, gets this same object.
            if (immortals == null) immortals = Prefab("Immortals", BuildImmortals);
            return immortals;
        }
    }

    /// <summary>
    /// Components go on the root itself. Two children follow: ApplicationKiller, and PoolDespawner,
    /// which holds one SpawnPool child per pool name.
    /// </summary>
    private static void BuildImmortals(GameObject root) {
        Add<DontDestroyOnLoad>(root);
        Add<Immortals>(root);
        Add<ServicesInitializer>(root);
        Add<GUITexture>(root);
        Add<SceneServiceStandard>(root);
        Add<MultiCameraSystem>(root);
        Add<GraphicsSettingsNew>(root);
        Add<GraphicsSettingsInitializer>(root);
        Add<AudioSettingsLoader>(root);
        AudioController audio = Add<AudioController>(root);
        // The three Music entries loop in the "Music" category and have no length. The Sound
        // entries set only a name and a length, so their category and loop stay at AudioItem's
        // defaults.
        audio.items = new[] {
            Music("MMMusic"), Music("cinematicsMusic"), Music("ingameMusic"),
            Sound("forrest", 8f), Sound("fireworks", 3f), Sound("woohoo", 1.5f), Sound("GoalDone", 1f),
            Sound("GoalBroken", 1f), Sound("TutorialTableShown", 1f), Sound("beatenSplash", 2f), Sound("yes", 0.5f), Sound("rain", 6f), Sound("chop", 1f),
        };
        GameObject killer = Obj("ApplicationKiller", root);
        Add<GUIText>(killer);
        // expectedErrors is set to a zero-length array rather than left unassigned.
        Add<ApplicationKiller>(killer).expectedErrors = new string[0];
        GameObject despawner = Obj("PoolDespawner", root);
        Add<PoolDespawner>(despawner);
        // Each pool object is named after its pool, and its poolName matches that name. "Workers"
        // is the pool that the salon's outfit parts name in their SpawnedObject.
        foreach (string pool in new[] { "Workers", "Particles", "IngameMisc", "GuiPool" }) {
            Add<SpawnPool>(Obj(pool, despawner)).poolName = pool;
        }
    }

    /// <summary>
    /// Music entry: looped and filed under "Music"; its length is left unset.
    /// </summary>
    private static AudioItem Music(string name) {
        return new AudioItem { Name = name, category = "Music", loop = true };
    }

    /// <summary>
    /// Sound entry: only the name and the length are set.
    /// </summary>
    private static AudioItem Sound(string name, float length) {
        return new AudioItem { Name = name, length = length };
    }

    /// <summary>
    /// The Skip button sends "Skip" to the intro object itself, where IntroManager sits. The movie
    /// renderer sits on a separate "Movie" child, while the AudioSource sits on the intro object.
    /// </summary>
    private static void Intro() {
        GameObject intro = Obj("Intro");
        IntroManager manager = Add<IntroManager>(intro);
        manager.preMovieDelay = 1f;
        manager.movieRenderer = Add<MeshRenderer>(Obj("Movie", intro));
        manager.audio = Add<AudioSource>(intro);
        Button(intro, "Skip", intro, "Skip");
        Add<CodeBreaker>(intro);
    }

    /// An intro of splash screens, read from the data folder and shown in turn; when they are done
    /// (or skipped, or at the latest after 30 s) the intro goes on to "LoadingMM".
    private static void Splash() {
        GameObject splash = Obj("Splash");
        // This uses the same IntroManager and Skip wiring as Intro, but with preMovieDelay 30. No
        // movie renderer or AudioSource is assigned here; the displayer's "Screen" child has the
        // MeshRenderer instead.
        Add<IntroManager>(splash).preMovieDelay = 30f;
        Button(splash, "Skip", splash, "Skip");
        Add<GUITexture>(splash);
        ScreenFader fader = Add<ScreenFader>(splash);
        // Trace of the curve: it is 1 at time 0, falls to 0 by time 0.3, and stays at 0 up to time
        // 1.
        fader.fadeCurve = new AnimationCurve { keys = new[] { new Keyframe(0f, 1f), new Keyframe(0.3f, 0f), new Keyframe(1f, 0f) } };
        SplashDisplayer displayer = Add<SplashDisplayer>(splash);
        displayer.meshRenderer = Add<MeshRenderer>(Obj("Screen", splash));
        // When the displayer is done, it calls "Skip" on the splash object, the same handler the
        // Skip button reaches. Finishing and skipping therefore take one path.
        displayer.doneTarget = splash;
        displayer.doneTargetMethod = "Skip";
        Add<SplashLoader>(splash);
    }

    /// <summary>
    /// The builders table reuses Loading for "LoadingMap", with "Map" as the next scene.
    /// </summary>
    private static void LoadingMM() {
        Loading("LoadingMM", "Book");
    }

    /// A loading screen: its progress slider fills while the next scene loads.
    private static void Loading(string name, string next) {
        // The root object takes the loading scene's own name. LoadSceneManager is given the target
        // scene name and the UISlider on its "Progress" child.
        GameObject loading = Obj(name);
        LoadSceneManager manager = Add<LoadSceneManager>(loading);
        manager.sceneToLoad = next;
        manager.progress = Add<UISlider>(Obj("Progress", loading));
    }

    /// The second main menu: MMManager and its GUI on one object, panels for players, options and credits.
    private static void MM() {
        // Every button, slider and checkbox here targets the "MM" object, which holds both
        // MMManager and MM_GUI_Manager. Either can answer a message there.
        GameObject mm = Obj("MM");
        Add<MMManager>(mm);
        MM_GUI_Manager gui = Add<MM_GUI_Manager>(mm);
        gui.welcomeLabel = Label(mm, "Welcome", "");
        // The three main buttons are built as UIImageButton through the generic Button<T>, while
        // changePlayerBtn is a plain UIButton.
        gui.playBtn = Button<UIImageButton>(mm, "Play", mm, "PlayTapped");
        gui.optionsBtn = Button<UIImageButton>(mm, "Options", mm, "OptionsTapped");
        gui.exitBtn = Button<UIImageButton>(mm, "Exit", mm, "ExitTapped");
        gui.changePlayerBtn = Button(mm, "ChangePlayer", mm, "ChangePlayerTapped");

        gui.newPlayerPanel = Obj("NewPlayer", mm);
        gui.playerNameInput = Add<UIInput>(Obj("Name", gui.newPlayerPanel));
        // The input's label is a UILabel on a "Label" child of the input's own object, with empty
        // text.
        gui.playerNameInput.label = Label(gui.playerNameInput.gameObject, "Label", "");
        gui.relaxedCheckbox = Checkbox(gui.newPlayerPanel, "Relaxed", mm, "OnRelax");
        // These three fields hold each label's GameObject, not the UILabel component.
        gui.relaxedLabel = Label(gui.newPlayerPanel, "RelaxedLabel", "Relaxed").gameObject;
        gui.nonrelaxedLabel = Label(gui.newPlayerPanel, "NonRelaxedLabel", "Timed").gameObject;
        gui.playerErrorLabel = Label(gui.newPlayerPanel, "Error", "This name is taken").gameObject;
        Button(gui.newPlayerPanel, "Create", mm, "CreatePlayerTapped");

        gui.selectPlayerPanel = Obj("SelectPlayer", mm);
        gui.playerList = Add<PlayerList>(Obj("PlayerList", gui.selectPlayerPanel));
        // This is the same cached PlayerItem prefab that the book's players page uses.
        gui.playerList.playerItemPrefab = PlayerItemPrefab;
        // The hierarchy is PlayerList, then a "Panel" child with UIDraggablePanel, then a "Grid"
        // child with UIGrid set to one item per line.
        Add<UIGrid>(Obj("Grid", Add<UIDraggablePanel>(Obj("Panel", gui.playerList.gameObject)).gameObject)).maxPerLine = 1;
        Button(gui.selectPlayerPanel, "Select", mm, "SelectPlayerTapped");
        Button(gui.selectPlayerPanel, "Add", mm, "AddPlayerTapped");
        Button(gui.selectPlayerPanel, "Delete", mm, "DeletePlayerTapped");

        gui.optionsPanel = Obj("Options", mm);
        gui.musicSlider = Slider(gui.optionsPanel, "Music", mm, "MusicSliderChanged");
        gui.soundsSlider = Slider(gui.optionsPanel, "Sounds", mm, "SoundsSliderChanged");
        gui.fullscreenToggle = Add<UICheckbox>(Obj("Fullscreen", gui.optionsPanel));
        gui.tutorialToggle = Add<UICheckbox>(Obj("Tutorial", gui.optionsPanel));
        Button(gui.optionsPanel, "Apply", mm, "ApplyTapped");
        Button(gui.optionsPanel, "Credits", mm, "CreditsTapped");

        gui.creditsPanel = Obj("Credits", mm);
        Button(gui.creditsPanel, "Back", mm, "BackCreditsTapped");
        // All four panels are deactivated after they are filled. The scene therefore opens showing
        // the root's welcome label and its four buttons.
        foreach (GameObject panel in new[] { gui.newPlayerPanel, gui.selectPlayerPanel, gui.optionsPanel, gui.creditsPanel }) panel.SetActive(false);
    }

    private static void Book() {
        // A BookInfo is created only when BookInfo.Instance is null, so an existing one is reused
        // instead of a second being added.
        if (BookInfo.Instance == null) Add<BookInfo>(Obj("BookInfo"));
        GameObject book = Obj("Book");
        BookManager manager = Add<BookManager>(book);
        GameObject mesh = Obj("Mesh", book);
        Add<MegaBook>(mesh);
        // This one BookFlip on "Mesh" is shared: BookManager holds it, and the cinematics page's
        // SAS_FlipBook is handed the same reference.
        manager.bookFlip = Add<BookFlip>(mesh);
        manager.bookFlip.introSpeed = 30f;

        GameObject cover = Obj("Cover", book);
        Add<BoxCollider>(cover);
        // Clicking the cover's collider sends "FlipMMIntro" to the book object, which holds
        // BookManager.
        UIButtonMessage open = Add<UIButtonMessage>(cover);
        open.target = book;
        open.functionName = "FlipMMIntro";
        BookOpener opener = Add<BookOpener>(cover);
        opener.bookManager = manager;
        opener.clickToOpenLabel = Label(cover, "ClickToOpen", "Click to open the book");

        // Page<T> hands each fill lambda the page component and the page's inactive "Content"
        // child. Controls go under content, but their handlers target page.gameObject, so the page
        // component receives the messages.
        manager.mmContent = Page<BookContent_MM>(book, "MM", manager, (page, content) => {
            page.helloLabel = Label(content, "Hello", "");
            // The effects FSM sits on an "Effects" child of the page object, outside Content, and
            // starts in "Hidden".
            page.mmEffects = Fsm(Obj("Effects", page.gameObject), "Hidden", "Shown");
            Button(content, "Player", page.gameObject, "PlayerTapped");
            Button(content, "Play", page.gameObject, "PlayTapped");
            Button(content, "Options", page.gameObject, "OptionsTapped");
            Button(content, "Exit", page.gameObject, "ExitTapped");
        });
        manager.optionsContent = Page<BookContent_Options>(book, "Options", manager, (page, content) => {
            page.musicSlider = Slider(content, "Music", page.gameObject, "OnMusicChange");
            page.soundSlider = Slider(content, "Sound", page.gameObject, "OnSoundChange");
            page.fsCheckbox = Checkbox(content, "Fullscreen", page.gameObject, "OnFullscreenTapped");
            Button(content, "Apply", page.gameObject, "ApplyTapped");
        });
        manager.playersContent = Page<BookContent_Players>(book, "Players", manager, (page, content) => {
            page.playerList = Add<PlayerList>(Obj("PlayerList", content));
            page.playerList.playerItemPrefab = PlayerItemPrefab;
            Add<UIGrid>(Obj("Grid", Add<UIDraggablePanel>(Obj("Panel", page.playerList.gameObject)).gameObject)).maxPerLine = 1;
            // Two labels tied to the selected player item: "PlayerName" uses TYPE.NAME, and
            // "Story" uses TYPE.TRAIT.
            page.playerNameLabel = SelectedLabel(content, "PlayerName", "Name:", PlayerItemSelectedLabel.TYPE.NAME);
            page.storyLabel = SelectedLabel(content, "Story", "Story:", PlayerItemSelectedLabel.TYPE.TRAIT);
            Button(content, "CreateNew", page.gameObject, "PlayersCreateNewTapped");
            page.selectPlayerButton = Button(content, "Select", page.gameObject, "PlayersSelectTapped");
            page.deletePlayerButton = Button(content, "Delete", page.gameObject, "PlayersDeleteTapped");
        });
        manager.newPlayerContent = Page<BookContent_NewPlayer>(book, "NewPlayer", manager, (page, content) => {
            page.newPlayerNameInput = Add<UIInput>(Obj("Name", content));
            page.newPlayerNameInput.label = Label(page.newPlayerNameInput.gameObject, "Label", "");
            page.relaxedCheckbox = Checkbox(content, "Relaxed", page.gameObject, "OnRelaxedTapped");
            page.relaxedDesc = Label(content, "RelaxedDesc", "");
            page.createNewPlayerButton = Button(content, "Create", page.gameObject, "NewPlayerCreateTapped");
            Button(content, "Cancel", page.gameObject, "NewPlayerCancelTapped");
        });
        manager.cinematicsContent = Page<BookContent_Cinematics>(book, "Cinematics", manager, (page, content) => {
            // the story: a page, the book turned on by one more page, another page
            GameObject story = Obj("Story", content);
            // The three actions are components on one "Story" object. First is a 1.5 wait, then a
            // flip of the shared bookFlip to position 80, then a 1 wait.
            SAS_Wait first = Add<SAS_Wait>(story);
            first.time = 1.5f;
            SAS_FlipBook turn = Add<SAS_FlipBook>(story);
            turn.bookFlip = manager.bookFlip;
            turn.flipPosition = 80f;
            SAS_Wait second = Add<SAS_Wait>(story);
            second.time = 1f;
            // Only the queue becomes the page's action, and it lists the steps in the order first,
            // turn, second.
            SAS_Queue queue = Add<SAS_Queue>(story);
            queue.queue = new Abstract_SAS_ScriptAction[] { first, turn, second };
            page.action = queue;
            // The Skip button sits directly under the page object, outside Content, and sends
            // "Skip" to the page itself.
            page.skipButton = Button(page.gameObject, "Skip", page.gameObject, "Skip").gameObject;
        });
        // An empty fill still goes through Page<T>, so this page gets its bookManager and an
        // inactive Content child like the others.
        manager.cinematicsEndContent = Page<BookContent_CinematicsEnd>(book, "CinematicsEnd", manager, (page, content) => {});
    }

    /// A page of the book: shown and hidden by BookManager; its content by the page itself.
    private static GameObject Page<T>(GameObject book, string name, BookManager manager, System.Action<T, GameObject> fill) where T : BookContent {
        // The component is added and given its manager and Content before fill runs, so fill can
        // use page.content and page.gameObject. The page object is deactivated last, after all its
        // children exist.
        GameObject go = Obj(name, book);
        T page = Add<T>(go);
        page.bookManager = manager;
        page.content = Obj("Content", go);
        // Content is turned off as well as the page, so showing the controls takes activating both
        // objects.
        page.content.SetActive(false);
        fill(page, page.content);
        go.SetActive(false);
        return go;
    }

    private static PlayerItemSelectedLabel SelectedLabel(GameObject parent, string name, string text, PlayerItemSelectedLabel.TYPE type) {
        // Label creates a child with a UILabel, and the PlayerItemSelectedLabel is added to that
        // same child.
        PlayerItemSelectedLabel label = Add<PlayerItemSelectedLabel>(Label(parent, name, text).gameObject);
        label.type = type;
        return label;
    }

    private static GameObject playerItem;

    /// <summary>
    /// Built once in asset mode. The MM scene's player list and the book's player list share the
    /// same prefab.
    /// </summary>
    private static GameObject PlayerItemPrefab {
        get {
            if (playerItem == null) {
                playerItem = Prefab("PlayerItem", item => {
                    Add<BoxCollider>(item);
                    Add<PlayerItem>(item);
                    Add<UIImageButton>(item);
                    Label(item, "Name", "");
                    // The background is a UISprite on a "Background" child, using the sprite name
                    // "playerItem".
                    Add<UISprite>(Obj("Background", item)).spriteName = "playerItem";
                });
            }
            return playerItem;
        }
    }

    /// A PlayMaker state machine whose events (SHOW, HIDE, RESET) move it between two plain states.
    private static PlayMakerFSM Fsm(GameObject go, string hidden, string shown) {
        // The FSM starts in the hidden state. SHOW leads to shown, while HIDE and RESET both lead
        // to hidden. Each transition names only its target, and the states have no actions.
        PlayMakerFSM fsm = Add<PlayMakerFSM>(go);
        fsm.startState = hidden;
        fsm.Fsm.states.Add(new FsmState { name = hidden });
        fsm.Fsm.states.Add(new FsmState { name = shown });
        fsm.Fsm.transitions.Add(new FsmTransition { eventName = "SHOW", to = shown });
        fsm.Fsm.transitions.Add(new FsmTransition { eventName = "HIDE", to = hidden });
        fsm.Fsm.transitions.Add(new FsmTransition { eventName = "RESET", to = hidden });
        return fsm;
    }
}
