// Loading and playing a level: "LoadingLevel", then additively "MasterLevel" (the level's managers),
// "config_A" (resource and action parameters), the level itself ("lvl1") and its GUI ("guiScene").
using System;
using System.Reflection;
using HutongGames.PlayMaker;
using UnityEngine;

public static partial class Scenes {
    /// Sets a field as the inspector does, private serialized ones too.
    public static void Set(object target, string field, object value) {
        Type t = target.GetType();
        FieldInfo f = null;
        for (; f == null && t != null; t = t.BaseType) f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        f.SetValue(target, value);
    }

    private static void LoadingLevel() {
        GameObject root = Obj("LoadingLevel");
        Add<LvlLoader>(root).progress = Add<UISlider>(Obj("Progress", root));
        Add<LoadingTip>(Label(root, "Tip", "").gameObject);
        Add<GoalsDescription>(Label(root, "Goals", "").gameObject);
        Add<LoadedCamera>(Obj("Camera", root));
        GameObject play = Obj("Play", root);
        Add<BoxCollider>(play);
        LoadingLevelPlayButton button = Add<LoadingLevelPlayButton>(play);
        button.loadingLevelScene = root;
        button.view = Label(play, "View", "Play").gameObject;
    }

    private static void MasterLevel() {
        GameObject master = Obj("MasterLevel");
        Add<ContentLoader>(master);
        ObjectManager objects = Add<ObjectManager>(master);
        objects.prefabManager = Add<PrefabManager>(master);
        objects.prefabManager.worker = WorkerPrefab("Worker");
        objects.prefabManager.troll = WorkerPrefab("Troll");
        objects.prefabManager.cancelWorkerGadget = Prefab("CancelWorkerGadget", g => { Add<BoxCollider>(g); Add<CancelWorkerGadget>(g); }).transform;
        objects.levelControl = Add<LevelControl>(master);
        objects.resources = Add<ResourceManager>(master);
        objects.workers = Add<WorkerManager>(master);
        objects.workers.workerRequestDispatcher = Dispatcher(master, WORKER_TYPE.WORKER);
        objects.workers.trollRequestDispatcher = Dispatcher(master, WORKER_TYPE.TROLL);
        Add<GameClock>(master);
        Add<GameSpeedManager>(master);
        Add<LevelManager>(master);
        GameObject wizard = Obj("Wizard", master);
        Add<Wizard>(wizard);
        Add<CheaperRequirementsSpell>(Obj("CheaperRequirements", wizard));
        Add<FastHarvestSpell>(Obj("FastHarvest", wizard));
        Add<MotherNatureAidSpell>(Obj("MotherNatureAid", wizard));
        Add<TreeRejuvenationSpell>(Obj("TreeRejuvenation", wizard));
        Add<WorkerSpeedSpell>(Obj("WorkerSpeed", wizard));
    }

    private static RequestDispatcher Dispatcher(GameObject master, WORKER_TYPE type) {
        RequestDispatcher dispatcher = Add<RequestDispatcher>(Obj(type + "Dispatcher", master));
        dispatcher.workerType = type;
        dispatcher.requestsQueuable = true;
        return dispatcher;
    }

    private static Transform WorkerPrefab(string name) {
        return Prefab(name, go => {
            GameObject model = Obj("Model", go);
            Animation animation = Add<Animation>(model);
            Worker worker = Add<Worker>(go);
            worker.modelGO = model;
            Add<WorkerBehaviorCommon>(go);
            WorkerAnimator animator = go.GetComponent<WorkerAnimator>();
            animator.workerAnim = animation;
            foreach (FieldInfo f in typeof(WorkerAnimator).GetFields()) {
                if (f.FieldType == typeof(AnimationClip)) f.SetValue(animator, new AnimationClip { name = f.Name.Replace("Clip", ""), length = 1f });
            }
            WorkingOutfit outfit = go.GetComponent<WorkingOutfit>();
            foreach (string part in new[] { "bag", "food", "wood", "gold", "mana" }) Set(outfit, part, Obj(part, go));
        }).transform;
    }

    /// The parameters of each kind of resource and of each worker action.
    private static void ConfigA() {
        GameObject config = Obj("config_A");
        Add<ResourceConfigurator>(config);
        foreach (RESOURCE_TYPE type in Enum.GetValues(typeof(RESOURCE_TYPE))) {
            ResourceParam param = Add<ResourceParam>(config);
            param.Type = type;
            param.RewardOnDone = type != RESOURCE_TYPE.COLLECTABLE_ITEM && type != RESOURCE_TYPE.MINABLE_ITEM
                && type != RESOURCE_TYPE.LUMBERABLE_ITEM && type != RESOURCE_TYPE.NO_ACTION_REWARD_ON_HOUSED_ITEM && type != RESOURCE_TYPE.ONE_TIME_COLLECTABLE_ITEM;
            param.DespawnOnDone = type == RESOURCE_TYPE.COLLECTABLE_ITEM;
            param.DespawnPoolName = "IngameMisc";
            param.DestroyOnDone = type == RESOURCE_TYPE.OBSTACLE || type == RESOURCE_TYPE.ONE_TIME_COLLECTABLE_ITEM;
        }
        Add<WorkerActionCreator>(config);
        foreach (WORKER_ACTION_TYPE type in Enum.GetValues(typeof(WORKER_ACTION_TYPE))) {
            WorkerActionParam param = Add<WorkerActionParam>(config);
            param.Type = type;
            string name = type.ToString();
            param.TimeToPerform = name.EndsWith("_HARD") ? 6f : name.EndsWith("_MEDIUM") ? 4f : name.EndsWith("_EASY") ? 2f : 1f;
            name = name.Replace("_EASY", "").Replace("_MEDIUM", "").Replace("_HARD", "");
            param.WorkerAnimationType = type == WORKER_ACTION_TYPE.FETCH ? WORKER_ANIMATION_TYPE.COLLECT : (WORKER_ANIMATION_TYPE) Enum.Parse(typeof(WORKER_ANIMATION_TYPE), name);
        }
    }

    /// One small level: a line of graph vertices with the Shack at the first, a goal, the clock's data.
    private static void Lvl1() {
        GameObject level = Obj("lvl1");
        GameObject camera = Obj("EnvCamera", level);
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        Add<CameraIdentification>(camera).id = CameraIdentification.CameraId.ENVIRONMENT;
        Add<LevelLight>(Obj("Light", level));

        Graph graph = Add<Graph>(Obj("Graph", level));
        GraphVertex[] v = new GraphVertex[5];
        for (int i = 0; i < v.Length; i++) {
            GameObject vertex = Obj("V" + i, graph.gameObject);
            vertex.transform.position = new Vector3(i * 15f, 0f, 0f);
            v[i] = Add<GraphVertex>(vertex);
        }
        Set(graph, "initialVertex", v[0]);

        GameObject shack = Obj("Shack", level);
        shack.transform.position = v[0].transform.position;
        Add<Shack>(shack).Vertex = v[0];

        GameObject goals = Obj("Goals", level);
        Add<GoalManager>(goals);
        GameObject food = Obj("GoalFood", goals);
        ConditionHaveResources haveFood = Add<ConditionHaveResources>(food);
        haveFood.type = INGAME_RESOURCE_TYPE.FOOD;
        haveFood.conditionCount = 20;
        food.GetComponent<Goal>().descriptionKey = "lvl1_goal_food";

        Add<DialogManager>(Obj("Dialogs", level));
        GameClockData clock = Add<GameClockData>(Obj("ClockData", level));
        clock.goldTimeKey = "goldTimeLvl1";
        clock.silverTimeKey = "silverTimeLvl1";
        clock.developersTimeKey = "developersTimeLvl1";
    }

    /// The level's GUI: resources, clock, goals, hint, menu, speed, tap-to-play, time's up, the summary.
    private static void GuiScene() {
        GameObject gui = Obj("GUI");
        LevelGUIManager manager = Add<LevelGUIManager>(gui);
        GameObject camera = Obj("GuiCamera", gui);
        Add<CameraIdentification>(camera).id = CameraIdentification.CameraId.GUI;
        Add<TBInputManagerLoader>(camera).cameraId = CameraIdentification.CameraId.GUI;
        Add<TBInputManagerLoader>(Obj("EnvInput", gui)).cameraId = CameraIdentification.CameraId.ENVIRONMENT;

        foreach (INGAME_RESOURCE_TYPE type in Enum.GetValues(typeof(INGAME_RESOURCE_TYPE))) {
            Add<ResourceLabel>(Label(gui, type.ToString(), "").gameObject).type = type;
        }
        Add<PausedTimerLabel>(Label(gui, "Paused", "Paused").gameObject);
        manager.gameClockProgress = Add<GameClockProgess>(Obj("Clock", gui));
        manager.gameClockProgress.progressBar = Add<UISlider>(manager.gameClockProgress.gameObject);
        manager.questBoard = Add<QuestBoardGUI>(Obj("Quests", gui));
        manager.questBoard.questLabels = new QuestLabelGUI[3];
        for (int i = 0; i < 3; i++) {
            QuestLabelGUI quest = Add<QuestLabelGUI>(Label(manager.questBoard.gameObject, "Quest" + i, "").gameObject);
            quest.stroke = Add<UISlider>(Obj("Stroke", quest.gameObject));
            manager.questBoard.questLabels[i] = quest;
        }

        GameObject hintPanel = Obj("HintPanel", gui);
        GameObject hint = Obj("Hint", hintPanel);
        Add<BoxCollider>(hint);
        Add<ProgressFromTimer>(hint).slider = Add<UISlider>(Obj("Progress", hint));
        HintButton hintButton = Add<HintButton>(hint);
        hintButton.label = Label(hint, "Label", "");
        hintButton.hintPanel = hintPanel;
        manager.hintButton = hint.transform;

        manager.menuButton = Button<UIImageButton>(gui, "MenuButton", gui, "MenuTapped");
        GameObject menu = Obj("Menu", gui);
        manager.menu = Add<EscapeMenu>(menu);
        manager.menu.panelToShow = Obj("Panel", menu);
        manager.menu.musicSlider = Slider(manager.menu.panelToShow, "Music", menu, "OnMusicChange");
        manager.menu.soundSlider = Slider(manager.menu.panelToShow, "Sound", menu, "OnSoundChange");
        manager.menu.tutorialCheckbox = Checkbox(manager.menu.panelToShow, "Tutorial", menu, "OnTutorialChange");
        Button(manager.menu.panelToShow, "BackToGame", menu, "BackToGame");
        Button(manager.menu.panelToShow, "Restart", menu, "Restart");
        Button(manager.menu.panelToShow, "ExitToMap", menu, "ExitToMap");
        manager.menu.panelToShow.SetActive(false);

        GameObject speed = Obj("Speed", gui);
        manager.speedModeToggle = Add<ToggleButton>(speed);
        manager.speedModeToggle.faces = new[] { Label(speed, "Slow", "x0.75").gameObject, Label(speed, "Normal", "x1").gameObject, Label(speed, "Fast", "x1.33").gameObject };
        manager.speedModeToggle.initFaceIndex = 1;
        Button(speed, "Toggle", speed, "ToggleNext");
        manager.gameSpeedButton = speed.transform;

        GameObject tapToPlay = Obj("TapToPlay", gui);
        Add<TapToPlay>(tapToPlay).panelToDisable = Add<UIPanel>(Label(tapToPlay, "Panel", "Tap to play").gameObject);
        tapToPlay.GetComponent<TapToPlay>().panelToDisable.enabled = false;
        TimesUp timesUp = Add<TimesUp>(Obj("TimesUp", gui));
        timesUp.failLabel = Label(timesUp.gameObject, "Fail", "Time's up!").gameObject;
        timesUp.failLabel.SetActive(false);
        Summary(gui);
    }

    private static void Summary(GameObject gui) {
        GameObject summary = Obj("Summary", gui);
        Add<BoxCollider>(summary);
        UIButtonMessage tapped = Add<UIButtonMessage>(summary);
        tapped.functionName = "SummaryTapped";
        LvlSummary lvl = Add<LvlSummary>(summary);
        lvl.background = Obj("Background", summary);
        lvl.title = Label(summary, "Title", "Level done!").gameObject;
        lvl.nowTime = Obj("NowTime", summary);
        Add<TimeDisplayer>(Obj("Time", lvl.nowTime));
        lvl.bestTime = Obj("BestTime", summary);
        lvl.bestTimeLabel = Label(lvl.bestTime, "Label", "");
        lvl.devTime = Obj("DevTime", summary);
        lvl.devTimeLabel = Label(lvl.devTime, "Label", "");
        lvl.beatenLabel = Label(summary, "Beaten", "You beat the developers!").gameObject;
        lvl.star = Add<UISprite>(Obj("Star", summary)).transform;
        lvl.goldStarSpriteName = "starGold";
        lvl.silverStarSpriteName = "starSilver";
        lvl.buttonClose = Button(summary, "Close", summary, "SummaryClosed").gameObject;

        // the summary's state machine: shown step by step once the goals are done, or all at once on a tap
        PlayMakerFSM fsm = Add<PlayMakerFSM>(summary);
        fsm.startState = "Init";
        string[] steps = { "Init", "ShowBackground", "ShowNowTime", "ShowAllTimes", "ShowBeaten", "ShowButtonAndStar", "ShowAll", "ReadyToClose", "Closed" };
        System.Type[] behaviours = { typeof(LvlSummaryStateInit), typeof(LvlSummaryStateShowBackground), typeof(LvlSummaryStateShowNowTime), typeof(LvlSummaryStateShowAllTimes),
            typeof(LvlSummaryStateShowBeaten), typeof(LvlSummaryStateShowButtonAndStar), typeof(LvlSummaryStateShowAll), typeof(LvlSummaryStateReadyToClose), typeof(LvlSummaryStateClosed) };
        for (int i = 0; i < steps.Length; i++) {
            Behaviour state = (Behaviour) summary.AddComponent(behaviours[i]);
            state.enabled = false;
            fsm.Fsm.states.Add(new FsmState { name = steps[i], component = state, wait = i >= 1 && i <= 4 || i == 7 ? 1f : 0f });
        }
        Transition(fsm, "Init", "GoalsDone", "ShowBackground");
        for (int i = 1; i <= 4; i++) {
            Transition(fsm, steps[i], "FINISHED", steps[i + 1]);
            Transition(fsm, steps[i], "SummaryTapped", "ShowAll");
        }
        Transition(fsm, "ShowButtonAndStar", "SummaryClosed", "ReadyToClose");
        Transition(fsm, "ShowAll", "SummaryClosed", "ReadyToClose");
        Transition(fsm, "ReadyToClose", "FINISHED", "Closed");
    }

    private static void Transition(PlayMakerFSM fsm, string from, string eventName, string to) {
        fsm.Fsm.transitions.Add(new FsmTransition { from = from, eventName = eventName, to = to });
    }
}
