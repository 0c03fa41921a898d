// Loading and playing a level: "LoadingLevel", then additively "MasterLevel" (the level's managers),
// "config_A" (resource and action parameters), the level itself ("lvl1") and its GUI ("guiScene").
using System;
using System.Linq;
using System.Reflection;
using HutongGames.PlayMaker;
using UnityEngine;

public static partial class Scenes {
    /// Sets a field as the inspector does, private serialized ones too.
    public static void Set(object target, string field, object value) {
        // Walks from the runtime type up through each base class, because a lookup with NonPublic
        // on a derived type does not return private fields declared in its bases. The loop stops
        // at the first class that declares the name, so a field in a subclass wins over one of the
        // same name higher up.
        Type t = target.GetType();
        FieldInfo f = null;
        for (; f == null && t != null; t = t.BaseType) f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        f.SetValue(target, value);
    }

    /// <summary>
    /// Builds the loading screen's object tree under one root. The root is kept on the play button
    /// so the button can refer back to the whole scene.
    /// </summary>
    private static void LoadingLevel() {
        GameObject root = Obj("LoadingLevel");
        // The slider is created on its own child object and handed to the loader, which reports
        // load progress on it.
        Add<LvlLoader>(root).progress = Add<UISlider>(Obj("Progress", root));
        Add<LoadingTip>(Label(root, "Tip", "").gameObject);
        Add<GoalsDescription>(Label(root, "Goals", "").gameObject);
        Add<LoadedCamera>(Obj("Camera", root));
        GameObject play = Obj("PlayButton", root);
        // The play button component sits on the same object that receives the button's click
        // message.
        LoadingLevelPlayButton button = Add<LoadingLevelPlayButton>(play);
        button.loadingLevelScene = root;
        // the button shown once the level has loaded takes the click
        button.view = Button(play, "Play", play, "OnClick").gameObject;
        Add<UILabel>(button.view).text = "Play";
    }

    /// <summary>
    /// Builds the level managers on one "MasterLevel" object and fills the prefab manager with
    /// every spawnable prefab. Workers and trolls get separate request dispatchers. The clock,
    /// speed and level managers and the wizard each sit on their own child object. Each of the
    /// wizard's five spells is a child of the wizard, and those child names are the same names
    /// SpellSources uses for its casting sources.
    /// </summary>
    private static void MasterLevel() {
        GameObject master = Obj("MasterLevel");
        Add<ContentLoader>(master);
        ObjectManager objects = Add<ObjectManager>(master);
        objects.prefabManager = Add<PrefabManager>(master);
        // A worker gets the common behaviour plus the gremlin walk animator and outfit. A troll
        // gets only the common behaviour and the troll outfit, so WorkerPrefab's gremlin clip step
        // has nothing to fill for it.
        objects.prefabManager.worker = WorkerPrefab("Worker", typeof(WorkerBehaviorCommon), typeof(GremlinWalkAnimator), typeof(SalonGremlinOutfit));
        objects.prefabManager.troll = WorkerPrefab("Troll", typeof(WorkerBehaviorCommon), typeof(SalonTrollOutfit));
        objects.prefabManager.cancelWorkerGadget = Prefab("CancelWorkerGadget", g => { Add<BoxCollider>(g); Add<CancelWorkerGadget>(g); }).transform;
        // Each spawn of the puff shows an amount label and returns to the "IngameMisc" pool after
        // 2 seconds.
        objects.prefabManager.timeStolenPuff = Transient("TimeStolenPuff", "IngameMisc", 2f, go => Add<TimeStolenDescriptionLabel>(Label(go, "Amount", "").gameObject));
        // Has no content of its own: only the 3-second return to the "IngameMisc" pool.
        objects.prefabManager.deadBanditMushroom = Transient("DeadBanditMushroom", "IngameMisc", 3f, go => {});
        objects.prefabManager.rejuvenateParticles = Prefab("RejuvenateParticles", go => Add<ParticleSystem>(go)).transform;
        objects.prefabManager.entangleParticles = Prefab("EntangleParticles", go => {
            EntangleEffectController entangle = Add<EntangleEffectController>(go);
            entangle.anim = Add<Animation>(go);
            // The three clip names are the same strings given below as start, idle and end names,
            // so each name finds a clip in the list.
            entangle.anim.clips = new System.Collections.Generic.List<AnimationClip> { Clip("start"), Clip("idle"), Clip("end") };
            entangle.startAnimName = "start";
            entangle.idleAnimName = "idle";
            entangle.endAnimName = "end";
            // Burst particles play once; the leaves emitter is kept as a permanent effect.
            entangle.oneShots = new[] { Add<ParticleEmitter>(Obj("Burst", go)) };
            entangle.permanents = new[] { Add<ParticleEmitter>(Obj("Leaves", go)) };
        }).transform;
        objects.prefabManager.tutorialArrow = Prefab("TutorialArrow", go => Sprite(go, "arrow")).transform;
        objects.prefabManager.tutorialArrowGUI = Prefab("TutorialArrowGUI", go => Sprite(go, "arrowGui")).transform;
        objects.levelControl = Add<LevelControl>(master);
        objects.resources = Add<ResourceManager>(master);
        objects.workers = Add<WorkerManager>(master);
        // Dispatcher builds one child object per worker type. Only the worker dispatcher queues
        // requests; the troll one does not.
        objects.workers.workerRequestDispatcher = Dispatcher(master, WORKER_TYPE.WORKER);
        objects.workers.trollRequestDispatcher = Dispatcher(master, WORKER_TYPE.TROLL);
        // on objects of their own: a message names the handlers of every component of an object
        Add<GameClock>(Obj("GameClock", master));
        Add<GameSpeedManager>(Obj("GameSpeedManager", master));
        Add<LevelManager>(Obj("LevelManager", master));
        GameObject wizard = Obj("Wizard", master);
        Add<Wizard>(wizard);
        Add<CheaperRequirementsSpell>(Obj("CheaperRequirements", wizard));
        Add<FastHarvestSpell>(Obj("FastHarvest", wizard));
        Add<MotherNatureAidSpell>(Obj("MotherNatureAid", wizard));
        Add<TreeRejuvenationSpell>(Obj("TreeRejuvenation", wizard));
        Add<WorkerSpeedSpell>(Obj("WorkerSpeed", wizard));
    }

    /// <summary>
    /// Every clip made here is empty and lasts 1 second. It carries only a name so an animator can
    /// look it up.
    /// </summary>
    private static AnimationClip Clip(string name) {
        return new AnimationClip { name = name, length = 1f };
    }

    /// A prefab that, once spawned, goes back to its pool after some seconds (a scripted-action chain).
    private static Transform Transient(string name, string pool, float seconds, Action<GameObject> build) {
        // The chain is two steps run in order: wait the given seconds, then despawn the object
        // into the named pool. The trigger starts the queue each time the object is enabled, so
        // each reuse from the pool restarts the countdown. For example, with seconds 2 and pool
        // "IngameMisc", the object is back in that pool 2 seconds after every spawn.
        return Prefab(name, go => {
            build(go);
            SAS_Queue queue = Add<SAS_Queue>(go);
            SAS_Wait wait = Add<SAS_Wait>(go);
            wait.time = seconds;
            SAS_DespawnObject despawn = Add<SAS_DespawnObject>(go);
            despawn.inst = go.transform;
            despawn.poolName = pool;
            queue.queue = new Abstract_SAS_ScriptAction[] { wait, despawn };
            Add<SAS_Trigger_OnEnabled>(go).action = queue;
        }).transform;
    }

    private static RequestDispatcher Dispatcher(GameObject master, WORKER_TYPE type) {
        // The object is named from the enum value, so WORKER_TYPE.WORKER gives "WORKERDispatcher".
        RequestDispatcher dispatcher = Add<RequestDispatcher>(Obj(type + "Dispatcher", master));
        dispatcher.workerType = type;
        dispatcher.requestsQueuable = type == WORKER_TYPE.WORKER;
        return dispatcher;
    }

    /// A worker or troll: its model, animations, behaviour and carried outfit.
    private static Transform WorkerPrefab(string name, params Type[] parts) {
        // The model child holds the Animation and the outfit's item objects, while the behaviour
        // parts go on the root. The parts are added before the WorkerAnimator is read, so one of
        // them has to supply it.
        return Prefab(name, go => {
            GameObject model = Obj("Model", go);
            Animation animation = Add<Animation>(model);
            Worker worker = Add<Worker>(go);
            worker.modelGO = model;
            // Parts are added in the order given through the Type overload of AddComponent.
            foreach (Type part in parts) go.AddComponent(part);
            WorkerAnimator animator = go.GetComponent<WorkerAnimator>();
            animator.workerAnim = animation;
            Add<WorkerSpeedAnimationSpeeder>(go).workerAnimator = animator;
            Add<BoxCollider>(go).isTrigger = true;
            Clips(animator);
            // For a troll or a hero there is no GremlinWalkAnimator, so GetComponent yields null
            // and Clips skips it.
            Clips(go.GetComponent<GremlinWalkAnimator>());
            WorkingOutfit outfit = go.GetComponent<WorkingOutfit>();
            // Sets the outfit's fields named "bag", "food", "wood", "gold" and "mana" by
            // reflection, private ones too. Each gets a child object of the model with the same
            // name.
            foreach (string part in new[] { "bag", "food", "wood", "gold", "mana" }) Set(outfit, part, Obj(part, model));
            // The cast to Component gives both operands of ?? one type, so whichever outfit the
            // prefab carries is passed on.
            Outfit((Component) go.GetComponent<SalonGremlinOutfit>() ?? go.GetComponent<SalonTrollOutfit>(), model);
        }).transform;
    }

    /// Each animation clip field of an animator: a clip named after it ("walkClip_B": "walk_B").
    private static void Clips(Component animator) {
        // A null animator yields an empty field list, so nothing is set. GetFields with no flags
        // returns only public fields, so private clip fields stay unset.
        foreach (FieldInfo f in animator == null ? new FieldInfo[0] : animator.GetType().GetFields()) {
            // Only fields typed AnimationClip are filled. The clip name is the field name with
            // every "Clip" removed, so "idleClip" becomes "idle".
            if (f.FieldType == typeof(AnimationClip)) f.SetValue(animator, Clip(f.Name.Replace("Clip", "")));
        }
    }

    /// The parameters of each kind of resource and of each worker action.
    private static void ConfigA() {
        // Adds one parameter component per value of each enum to a single object. Every resource
        // kind and every worker action gets a parameter set, including values added to the enums
        // later.
        GameObject config = Obj("config_A");
        Add<ResourceConfigurator>(config);
        foreach (RESOURCE_TYPE type in Enum.GetValues(typeof(RESOURCE_TYPE))) {
            ResourceParam param = Add<ResourceParam>(config);
            param.Type = type;
            // A reward is paid when the task is done, except for the five kinds listed here.
            param.RewardOnDone = type != RESOURCE_TYPE.COLLECTABLE_ITEM && type != RESOURCE_TYPE.MINABLE_ITEM
                && type != RESOURCE_TYPE.LUMBERABLE_ITEM && type != RESOURCE_TYPE.NO_ACTION_REWARD_ON_HOUSED_ITEM && type != RESOURCE_TYPE.ONE_TIME_COLLECTABLE_ITEM;
            // Only plain collectables despawn into the "IngameMisc" pool; obstacles and one-time
            // collectables are destroyed instead.
            param.DespawnOnDone = type == RESOURCE_TYPE.COLLECTABLE_ITEM;
            param.DespawnPoolName = "IngameMisc";
            param.DestroyOnDone = type == RESOURCE_TYPE.OBSTACLE || type == RESOURCE_TYPE.ONE_TIME_COLLECTABLE_ITEM;
        }
        Add<WorkerActionCreator>(config);
        foreach (WORKER_ACTION_TYPE type in Enum.GetValues(typeof(WORKER_ACTION_TYPE))) {
            WorkerActionParam param = Add<WorkerActionParam>(config);
            param.Type = type;
            string name = type.ToString();
            // The duration comes from the name's suffix: _HARD gives 6 s, _MEDIUM 4 s, _EASY 2 s,
            // and no suffix gives 1 s. For example, LUMBER_EASY takes 2 seconds.
            param.TimeToPerform = name.EndsWith("_HARD") ? 6f : name.EndsWith("_MEDIUM") ? 4f : name.EndsWith("_EASY") ? 2f : 1f;
            name = name.Replace("_EASY", "").Replace("_MEDIUM", "").Replace("_HARD", "");
            // FETCH plays COLLECT. Every other action's name, stripped of its suffix, must also be
            // a WORKER_ANIMATION_TYPE name, or Enum.Parse throws; LUMBER_EASY becomes LUMBER.
            param.WorkerAnimationType = type == WORKER_ACTION_TYPE.FETCH ? WORKER_ANIMATION_TYPE.COLLECT : (WORKER_ANIMATION_TYPE) Enum.Parse(typeof(WORKER_ANIMATION_TYPE), name);
        }
    }

    /// What every level holds: its camera and light, a line of graph vertices with the Shack at the first,
    /// the dialogs (none), the goals' holder and the clock's data keys.
    private static GraphVertex[] Level(string name, int vertices, out GameObject level, out GameObject goals) {
        // The two out parameters give callers the level root and the goals holder so they can add
        // their own content.
        level = Obj(name);
        GameObject camera = Obj("EnvCamera", level);
        // The environment camera is tagged MainCamera and identified as ENVIRONMENT, which the
        // GUI's input loader also names.
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        Add<CameraIdentification>(camera).id = CameraIdentification.CameraId.ENVIRONMENT;
        Add<WorkerMasterCameraController>(camera);
        Add<LevelLight>(Obj("Light", level));

        Add<TerrainPositioner>(Obj("Terrain", level)).position = new Vector3(0f, -1f, 0f);
        Add<SceneChecker_Level>(level);
        Graph graph = Add<Graph>(Obj("Graph", level));
        Add<GraphVertexReparenter>(graph.gameObject);
        // Vertices lie on the x axis 15 units apart, so 12 vertices run from x 0 to x 165. At
        // least one vertex is needed, because v[0] is the initial vertex and the Shack's place.
        GraphVertex[] v = new GraphVertex[vertices];
        for (int i = 0; i < v.Length; i++) {
            GameObject vertex = Obj("V" + i, graph.gameObject);
            vertex.transform.position = new Vector3(i * 15f, 0f, 0f);
            v[i] = Add<GraphVertex>(vertex);
        }
        // initialVertex is set by reflection because it may be a non-public serialized field.
        Set(graph, "initialVertex", v[0]);

        GameObject shack = Obj("Shack", level);
        shack.transform.position = v[0].transform.position;
        Add<Shack>(shack).Vertex = v[0];

        goals = Obj("Goals", level);
        Add<GoalManager>(goals);
        Add<DialogManager>(Obj("Dialogs", level));
        GameClockData clock = Add<GameClockData>(Obj("ClockData", level));
        // Everything after the first three characters is the level's index: "lvl1" gives "1" and
        // the keys "goldTimeLvl1", "silverTimeLvl1" and "developersTimeLvl1". A name shorter than
        // three characters throws.
        string index = name.Substring(3);
        clock.goldTimeKey = "goldTimeLvl" + index;
        clock.silverTimeKey = "silverTimeLvl" + index;
        clock.developersTimeKey = "developersTimeLvl" + index;
        return v;
    }

    /// <summary>
    /// Each goal is a child of the goals holder named by its text key. The key also becomes the
    /// Goal's description key, read from the same object the condition was added to.
    /// </summary>
    private static T Goal<T>(GameObject goals, string key) where T : AbstractCondition {
        GameObject goal = Obj(key, goals);
        T condition = Add<T>(goal);
        goal.GetComponent<Goal>().descriptionKey = key;
        return condition;
    }

    /// One small level holding each kind of task: berries that grow again, a tree, a rock to mine out,
    /// building sites, a tower several workers build, a boulder only the troll removes, a nugget behind it.
    private static void Lvl1() {
        LevelOne("lvl1");
    }

    /// <summary>
    /// Builds the first level on 12 vertices. Tasks take vertices 1 to 11 (the house on 1, rock on
    /// 4, mint 5, tavern 6, woodcutter 7, shrine 8, tower 9, boulder 10, nugget 11), while the
    /// Shack holds vertex 0. The method returns the level root.
    /// </summary>
    private static GameObject LevelOne(string name) {
        GameObject level, goals;
        GraphVertex[] v = Level(name, 12, out level, out goals);

        ResourceSpawnPoint berries = Add<ResourceSpawnPoint>(Obj("BerryBush", level));
        berries.transform.position = v[2].transform.position;
        berries.vertex = v[2];
        berries.resourcePoolName = "IngameMisc";
        // The berry prefab's source gets no vertex, because the spawn point positions each berry
        // itself. Berries cost nothing and give 5 food.
        berries.resourcePrefab = Prefab("Berries", go => Source(go, null, RESOURCE_TYPE.COLLECTABLE_ITEM, WORKER_ACTION_TYPE.FETCH, Res(), Res(food: 5))).transform;
        // Berries grow back 5 seconds after each pick instead of spawning once, and the
        // fast-harvest spell speeds them.
        berries.spawnOnce = false;
        berries.timeToSpawn = 5f;
        berries.fastHarvestSpellEffect = true;
        Add<Atmospherics>(Obj("Weather", level)).atmosphericsPrefab = Add<ParticleSystem>(Prefab("RainClouds", go => {}));

        GameObject tree = Obj("Tree", level);
        Source(tree, v[3], RESOURCE_TYPE.LUMBERABLE_ITEM, WORKER_ACTION_TYPE.LUMBER_EASY, Res(), Res(wood: 5));
        // The tree swaps from "Standing" to "Stump" instead of layering the visages.
        Visages(tree, "Standing", "Stump").additiveVisageInsteadOfSwap = false;
        Add<WorkAudibleRequestSource>(tree).audioItemName = "chop";
        Add<WorkIconRequestSource>(tree);
        Add<RingSelectable>(tree);

        GameObject rock = Obj("Rock", level);
        // Mining costs 1 food per task and pays 5 gold.
        Source(rock, v[4], RESOURCE_TYPE.MINABLE_ITEM, WORKER_ACTION_TYPE.MINE_EASY, Res(food: 1), Res(gold: 5));
        // Reads components on the rock object that Source's RefreshComponents call left there for
        // a minable resource.
        rock.GetComponent<MinableRequestSource>().minableAmount = 10;
        rock.GetComponent<WorkerHandlerRequestSource>().cancellable = true;
        VisageChanger rockVisage = Visages(rock, "Small", "Big");
        rockVisage.actualVisage = 2;
        rockVisage.additiveVisageInsteadOfSwap = false;
        Add<RingSelectable>(rock);
        PuffableRequestSource puffs = Add<PuffableRequestSource>(rock);
        puffs.puffs = new[] { Add<ParticleSystem>(Prefab("Dust", go => {})) };
        puffs.puffs[0].duration = 1f;

        // Building returns the building that appears after the site is built, so House, Mint and
        // the others go on it and not on the site.
        Building(level, "House", v[1], 3).AddComponent<House>();
        GameObject mint = Building(level, "Mint", v[5], 2);
        Add<Mint>(mint);
        Produces(mint, INGAME_RESOURCE_TYPE.GOLD);
        GameObject tavern = Building(level, "Tavern", v[6], 2);
        Add<Tavern>(tavern);
        Add<ResourceIncomeModifier>(tavern).resource = INGAME_RESOURCE_TYPE.FOOD;
        GameObject woodcutter = Building(level, "Woodcutter", v[7], 2);
        Add<Woodcutter>(woodcutter);
        Produces(woodcutter, INGAME_RESOURCE_TYPE.WOOD);
        // Find gets the site: Building moves the finished building to the level and renames it
        // "WoodcutterBuilding", while the site keeps the name "Woodcutter". The site's 4 wood are
        // paid as it is built, with 2 shown at a time.
        GradualResourceRequirements paidAsBuilt = Add<GradualResourceRequirements>(level.transform.Find("Woodcutter").gameObject);
        paidAsBuilt.type = INGAME_RESOURCE_TYPE.WOOD;
        paidAsBuilt.overallAmount = 4;
        paidAsBuilt.amountToShow = 2;
        GameObject shrine = Building(level, "Shrine", v[8], 1);
        Add<Shrine>(shrine);
        Produces(shrine, INGAME_RESOURCE_TYPE.MANA);
        GameObject tower = Obj("Tower", level);
        // The tower costs 2 wood, has no reward, and lets up to two workers build at once,
        // standing on vertices 9 and 8.
        Source(tower, v[9], RESOURCE_TYPE.BUILDABLE_ITEM, WORKER_ACTION_TYPE.BUILD_EASY, Res(wood: 2), null);
        WorkerHandlerRequestSource towerWorkers = tower.GetComponent<WorkerHandlerRequestSource>();
        towerWorkers.maxWorkersCount = 2;
        towerWorkers.multiWorker = true;
        towerWorkers.workersSpots = new[] { v[9], v[8] };
        Add<TowerGoalRequestSource>(tower);
        Visages(tower, "Base", "Middle", "Top");

        // a boulder only the troll removes; it blocks the way to the nugget behind it
        GameObject boulder = Obj("Boulder", level);
        Source(boulder, v[10], RESOURCE_TYPE.OBSTACLE, WORKER_ACTION_TYPE.REMOVE_EASY, Res(), null).WorkerType = WORKER_TYPE.TROLL;
        // Vertex 10 blocks the way while the boulder stands, so the nugget on vertex 11 beyond it
        // is reached only after a troll removes it.
        v[10].Blocking = true;
        // The log shares vertex 6 with the tavern site. Only a troll removes it, and it gives 2
        // wood.
        Source(Obj("Log", level), v[6], RESOURCE_TYPE.OBSTACLE, WORKER_ACTION_TYPE.REMOVE_EASY, Res(), Res(wood: 2)).WorkerType = WORKER_TYPE.TROLL;
        Add<GraphPathDisplayer>(Source(Obj("Nugget", level), v[11], RESOURCE_TYPE.ONE_TIME_COLLECTABLE_ITEM, WORKER_ACTION_TYPE.FETCH, Res(), Res(gold: 10)).gameObject);
        // a bandit after a minute of the clock, and the wizard's spells paid in mana
        Spawner(level, v[9], 60f, 1);
        SpellSources(level, v[1]);
        // Set after the spell sources. At 5 mana per cast, the 20 starting mana pays four casts.
        level.GetComponentInChildren<Shack>().InitMana = 20;

        // tooltips on a long press, the hint's task seeker, fireworks when the goals are done
        ToolTip tip = Add<ToolTip>(rock);
        tip.toolTipPrefab = ToolTipWindowPrefab(ToolTipWindow.ToolTipType.NEED_INCOME);
        tip.toolTipTitleKey = "tooltip_rock";
        // Find gets the house site, since Building renamed the finished house "HouseBuilding".
        ToolTip siteTip = Add<ToolTip>(level.transform.Find("House").gameObject);
        siteTip.toolTipPrefab = ToolTipWindowPrefab(ToolTipWindow.ToolTipType.NEED);
        siteTip.toolTipTitleKey = "tooltip_house";
        ToolTipTitle title = Add<ToolTipTitle>(level.transform.Find("Shack").gameObject);
        // The title window prefab's label is a child of the prefab. Its ToolTipWindowTitle
        // component is what the tooltip holds.
        title.toolTipPrefab = Prefab("ToolTipWindowTitle", go => Add<ToolTipWindowTitle>(go).titleLabel = Label(go, "Title", "")).GetComponent<ToolTipWindowTitle>();
        title.titleKey = "tooltip_shack";
        GameObject seeker = Obj("TaskSeeker", level);
        GraphWalker seekerWalker = Add<GraphWalker>(seeker);
        // The seeker's walker starts at the Shack's vertex.
        seekerWalker.ActualVertex = v[0];
        Add<TaskSeeker>(seeker).walker = seekerWalker;
        Add<FireworksSpawner>(Obj("Fireworks", level)).fireworksPrefab = Prefab("FireworksShow", go =>
            Add<FireworksExplosionLooper>(go).explosionPrefab = Add<ParticleSystem>(Prefab("Explosion", e => {}))).transform;
        GameObject sparks = Obj("Sparks", level);
        Add<ParticleSystem>(sparks).duration = 2f;
        Add<AutoDestroyParticleSystem>(sparks);

        // Three goals: 20 food, the mint, and the tower.
        ConditionHaveResources haveFood = Goal<ConditionHaveResources>(goals, "lvl1_goal_food");
        haveFood.type = INGAME_RESOURCE_TYPE.FOOD;
        haveFood.conditionCount = 20;
        Goal<ConditionBuildMint>(goals, "lvl1_goal_mint");
        Goal<ConditionBuildTowers>(goals, "lvl1_goal_tower");

        // two dialogs before the level starts, and a hint panel shown once they are over
        DialogManager dialogs = level.GetComponentInChildren<DialogManager>();
        // The second dialog hangs off the first and starts inactive, so only the first is live
        // when the level loads.
        dialogs.firstDialog = Dialog(dialogs.gameObject, "Welcome", "lvl1_dialog_1");
        dialogs.firstDialog.nextDialog = Dialog(dialogs.gameObject, "Goals", "lvl1_dialog_2");
        dialogs.firstDialog.nextDialog.gameObject.SetActive(false);
        GameObject after = Label(level, "AfterDialog", "Tap a task!").gameObject;
        Add<EnableAfterDialog>(Obj("ShowAfterDialog", level)).goToEnable = after;
        GameObject windmill = Obj("Windmill", level);
        AnimationPauser pauser = Add<AnimationPauser>(windmill);
        pauser.anim = Add<Animation>(windmill);
        // The windmill loops a 4-second "turn" clip from the start. The pauser gets the same
        // Animation so it can stop and resume it.
        pauser.anim.clip = new AnimationClip { name = "turn", length = 4f };
        pauser.anim.wrapMode = WrapMode.Loop;
        pauser.anim.Play();
        return level;
    }

    /// <summary>
    /// Built lazily by the first Dialog call and kept for the rest of the run, so every dialog of
    /// every level shares one board prefab.
    /// </summary>
    private static GameObject dialogBoard;

    /// A dialog of the level: shown on a board from the "GuiPool" pool, tapped to go on or skipped.
    private static Dialog Dialog(GameObject parent, string name, string textKey) {
        // The board is created only when no board exists yet. Its Next and Skip buttons send their
        // messages to the board itself.
        if (dialogBoard == null) {
            dialogBoard = Prefab("DialogBoard", board => {
                Add<DialogBoard>(board).label = Label(board, "Text", "");
                Button(board, "Next", board, "DialogTapped");
                Button(board, "Skip", board, "DialogSkipTapped");
            });
        }
        // Each dialog is a child object of the parent, named as given. It keeps the board prefab's
        // transform and the key of its text.
        Dialog dialog = Add<Dialog>(Obj(name, parent));
        dialog.dialogBoardPrefab = dialogBoard.transform;
        dialog.textKey = textKey;
        return dialog;
    }

    /// A third-person level: one worker stands in the level; a tap on the ground walks it to the closest
    /// vertex, a tap on the worker turns it round.
    private static void Lvl2() {
        // Builds a level on 5 vertices at x 0 to 60, with no workers or trolls from the Shack. The
        // only worker is a hero placed on vertex 2.
        GameObject level, goals;
        GraphVertex[] v = Level("lvl2", 5, out level, out goals);
        Shack shack = level.GetComponentInChildren<Shack>();
        shack.InitWorkers = 0;
        shack.InitTrolls = 0;
        // The hero prefab has only the third-person behaviour. It is instantiated into the level
        // directly, not spawned from the Shack.
        GameObject worker = Instantiate(WorkerPrefab("Hero", typeof(WorkerBehavior3rd)), level);
        worker.GetComponent<WorkerBehavior3rd>().initVertex = v[2];
        worker.transform.position = v[2].transform.position;
        Add<WorkerTapToRotate>(worker).worker = worker.GetComponent<Worker>();
        Add<BoxCollider>(worker).size = new Vector3(2f, 2f, 2f);

        // The ground's collider is 100 by 1 by 40 centred at x 30, so it spans x from -20 to 80
        // and covers all five vertices at x 0, 15, 30, 45 and 60.
        GameObject ground = Obj("Ground", level);
        ground.layer = LayerMask.NameToLayer("Ground");
        ground.transform.position = new Vector3(30f, -1f, 0f);
        Add<BoxCollider>(ground).size = new Vector3(100f, 1f, 40f);
        // Each vertex gets a spot on the ground, offset by 2 on x and 3 on z from it.
        for (int i = 0; i < v.Length; i++) Obj("Spot" + i, ground).transform.position = v[i].transform.position + new Vector3(2f, 0f, 3f);
        WorkerTapController taps = Add<WorkerTapController>(ground);
        taps.graph = level.GetComponentInChildren<Graph>();
        taps.worker = worker.GetComponent<Worker>();
        taps.cam = level.GetComponentInChildren<Camera>();
        // The layer name is the one given to the ground above, so taps are taken from the ground's
        // layer.
        taps.layerNames = new[] { "Ground" };
        Source(Obj("Bush", level), v[4], RESOURCE_TYPE.COLLECTABLE_ITEM, WORKER_ACTION_TYPE.FETCH, Res(), Res(food: 5));
        // Reuses the first level's food goal key with the same count of 20.
        Goal<ConditionHaveResources>(goals, "lvl1_goal_food").conditionCount = 20;
        // a first look around, the worker held still for a second
        GameObject look = Step(level, "LookAround", typeof(DisableWorkerTapControllerTutorial), typeof(TimedFinishCondition));
        Part<DisableWorkerTapControllerTutorial>(look).workerTapController = taps;
        Part<TimedFinishCondition>(look).time = 1f;
        // The first tutorial step is started through the tap-to-play trigger on the level root.
        Add<TapToPlayTutorialTrigger>(level).firstTutorial = look;
    }

    /// A bonus level: workers never come back idle, so each of the three takes one task.
    private static void Lvl3() {
        // Three starting workers face two bushes of the NO_ACTION_REWARD_ON_DONE_ITEM kind, each
        // giving 5 food. The food goal reuses the first level's key.
        GameObject level, goals;
        GraphVertex[] v = Level("lvl3", 4, out level, out goals);
        Add<BonusTypeLvlDesignator>(Obj("Bonus", level));
        level.GetComponentInChildren<Shack>().InitWorkers = 3;
        Source(Obj("Bush", level), v[2], RESOURCE_TYPE.NO_ACTION_REWARD_ON_DONE_ITEM, WORKER_ACTION_TYPE.FETCH, Res(), Res(food: 5));
        Source(Obj("Shrub", level), v[3], RESOURCE_TYPE.NO_ACTION_REWARD_ON_DONE_ITEM, WORKER_ACTION_TYPE.FETCH, Res(), Res(food: 5));
        Goal<ConditionHaveResources>(goals, "lvl1_goal_food").conditionCount = 20;
    }

    /// Bandits and spells: a bandit spawner, an evil land with its guardian, a barricaded worker behind
    /// rubble only the troll clears, a corrupted farm to heal, and a spell-casting source for each spell.
    private static void Lvl4() {
        LevelFour("lvl4");
    }

    /// <summary>
    /// Builds a level on 8 vertices with 20 mana and two trolls, and returns the level root. Spell
    /// sources stand on vertex 1, the farm on 2, the tree and berries on 3, the bandit spawner on
    /// 4, the guardian on 5, and the rubble and prisoner on 6.
    /// </summary>
    private static GameObject LevelFour(string name) {
        GameObject level, goals;
        GraphVertex[] v = Level(name, 8, out level, out goals);
        Shack shack = level.GetComponentInChildren<Shack>();
        shack.InitMana = 20;
        shack.InitTrolls = 2;
        SpellSources(level, v[1]);

        GameObject farm = Obj("CorruptedFarm", level);
        // The corrupted farm is a buildable source healed by a worker in up to 2 levels, and it
        // costs nothing.
        Source(farm, v[2], RESOURCE_TYPE.BUILDABLE_ITEM, WORKER_ACTION_TYPE.HEAL_EASY, Res(), null);
        farm.GetComponent<BuildableRequestSource>().maxLevel = 2;
        Add<CorruptedFarm>(farm);
        GameObject tree = Obj("Tree", level);
        Source(tree, v[3], RESOURCE_TYPE.LUMBERABLE_ITEM, WORKER_ACTION_TYPE.LUMBER_EASY, Res(), Res(wood: 5));
        Visages(tree, "Standing", "Stump").additiveVisageInsteadOfSwap = false;

        ResourceSpawnPoint berries = Add<ResourceSpawnPoint>(Obj("BerryBush", level));
        berries.transform.position = v[3].transform.position;
        berries.vertex = v[3];
        berries.resourcePoolName = "IngameMisc";
        berries.resourcePrefab = Prefab("Berries", go => Source(go, null, RESOURCE_TYPE.COLLECTABLE_ITEM, WORKER_ACTION_TYPE.FETCH, Res(), Res(food: 5))).transform;
        // The unripe prefab carries a "grow" clip whose speeder is driven by the fast-harvest
        // spell. Berries here come back 20 seconds after a pick.
        berries.unripeResourcePrefab = Prefab("UnripeBerries", go => {
            FastHarvestAnimationSpeeder speeder = Add<FastHarvestAnimationSpeeder>(go);
            speeder.anim = Add<Animation>(go);
            speeder.anim.clip = Clip("grow");
        }).transform;
        berries.spawnOnce = false;
        berries.timeToSpawn = 20f;
        berries.fastHarvestSpellEffect = true;

        // Two bandits come to vertex 4 after 3 seconds, then every 20 seconds.
        Spawner(level, v[4], 3f, 2);

        // The guardian is an instance placed in the level, not a spawner's prefab. Its fight
        // target's source gets vertex 5 by reflection, since BanditPrefab built it with none.
        GameObject guardian = Instantiate(BanditPrefab("Guardian", typeof(BanditBehaviorEvilLandGuardian)).transform, level);
        guardian.transform.position = v[5].transform.position;
        Set(guardian.GetComponent<Bandit>().rSource, "vertex", v[5]);
        BanditBehaviorEvilLandGuardian guard = guardian.GetComponent<BanditBehaviorEvilLandGuardian>();
        guard.evilLand = Obj("EvilLand", level);
        guard.purgeEffect = Obj("PurgeEffect", level);
        // The purge effect starts hidden.
        guard.purgeEffect.SetActive(false);

        // Vertex 6 is blocked and holds both the troll-only rubble and the barricaded worker.
        v[6].Blocking = true;
        Source(Obj("Rubble", level), v[6], RESOURCE_TYPE.OBSTACLE, WORKER_ACTION_TYPE.REMOVE_EASY, Res(), null).WorkerType = WORKER_TYPE.TROLL;
        GameObject prisoner = Obj("BarricadedWorker", level);
        BarricadedWorker barricaded = Add<BarricadedWorker>(prisoner);
        barricaded.vertex = v[6];
        barricaded.anim = Add<Animation>(prisoner);
        barricaded.idleClips = new[] { new AnimationClip { name = "wave", length = 2f } };
        // Three goals, each needing one: purge the evil land, rescue the worker, and heal the
        // farm.
        Goal<ConditionPurgeEvilLands>(goals, "lvl4_goal_evilLand").conditionCount = 1;
        Goal<ConditionRescueWorkers>(goals, "lvl4_goal_rescue").conditionCount = 1;
        Goal<ConditionPurgeCorruptedFarms>(goals, "lvl4_goal_farm").conditionCount = 1;
        return level;
    }

    /// A spell-casting source for each of the wizard's spells, paid in mana, all on one vertex.
    private static void SpellSources(GameObject level, GraphVertex vertex) {
        // Names the sources as the wizard's spell objects in MasterLevel, with "Spell" added. Each
        // name must turn through ToEnumName into a SPELL_TYPE name, for example "TreeRejuvenation"
        // into TREE_REJUVENATION; otherwise Enum.Parse throws.
        string[] spells = { "CheaperRequirements", "FastHarvest", "MotherNatureAid", "TreeRejuvenation", "WorkerSpeed" };
        for (int i = 0; i < spells.Length; i++) {
            GameObject spell = Obj(spells[i] + "Spell", level);
            // Every spell costs 5 mana, one worker, and no reward. All five stand on the same
            // vertex.
            LevelControlRequestSource source = Source(spell, vertex, RESOURCE_TYPE.SPELL_CASTING_ITEM, WORKER_ACTION_TYPE.SPELL_CAST_EASY, Res(mana: 5), null);
            spell.GetComponent<SpellCastingRequestSource>().spellType = (SPELL_TYPE) Enum.Parse(typeof(SPELL_TYPE), ToEnumName(spells[i]));
            source.WorkerType = WORKER_TYPE.WORKER;
        }
        // Only the worker-speed source gets the looping sparkles. Find works because the loop
        // above named it "WorkerSpeedSpell".
        Add<CastReadyParticlesRequestSource>(level.transform.Find("WorkerSpeedSpell").gameObject).particlesPrefab = Prefab("Sparkles", go => Add<ParticleSystem>(go).loop = true).transform;
    }

    /// Bandits that come to the vertex after the delay, then every 20 s.
    private static void Spawner(GameObject level, GraphVertex vertex, float delay, int bandits) {
        BanditSpawner spawner = Add<BanditSpawner>(Obj("BanditSpawner", level));
        spawner.vertex = vertex;
        // A new bandit prefab with the fleeing behaviour is built for each spawner.
        spawner.banditPrefab = BanditPrefab("Bandit", typeof(BanditBehaviorCommonFlee));
        spawner.banditPrefab.tag = "Bandit"; // the tutorials' bandit: a spawned one, not the guardian
        spawner.initialDelay = delay;
        spawner.frequency = 20f;
        spawner.numberOfBandits = bandits;
    }

    private static string ToEnumName(string name) {
        // Puts an underscore before each capital letter after the first, then upper-cases the
        // result: "MotherNatureAid" becomes "MOTHER_NATURE_AID".
        return string.Concat(name.Select((c, i) => i > 0 && char.IsUpper(c) ? "_" + c : c.ToString())).ToUpperInvariant();
    }

    /// A bandit: it walks the graph on its own; its "Target" child is the task a troll takes to fight it.
    private static GameObject BanditPrefab(string name, Type behaviour) {
        // The model child holds the Animation. The behaviour is added before the Bandit, and the
        // BanditAnimator is read after both.
        return Prefab(name, go => {
            GameObject model = Obj("Model", go);
            go.AddComponent(behaviour);
            Bandit bandit = Add<Bandit>(go);
            BanditAnimator animator = go.GetComponent<BanditAnimator>();
            animator.banditAnim = Add<Animation>(model);
            // Fills the animator's public AnimationClip fields as Clips does, but by
            // BanditAnimator's declared type and not the runtime one. Public clip fields that only
            // a subclass adds stay unset.
            foreach (FieldInfo f in typeof(BanditAnimator).GetFields()) {
                if (f.FieldType == typeof(AnimationClip)) f.SetValue(animator, Clip(f.Name.Replace("Clip", "")));
            }
            GameObject target = Obj("Target", go);
            // The target's source has no vertex and only a troll takes it. Its Source collider
            // becomes a trigger.
            bandit.rSource = Source(target, null, RESOURCE_TYPE.FIGHTABLE_ITEM, WORKER_ACTION_TYPE.FIGHT_EASY, Res(), null);
            bandit.rSource.WorkerType = WORKER_TYPE.TROLL;
            target.GetComponent<FightableRequestSource>().bandit = bandit;
            target.GetComponent<BoxCollider>().isTrigger = true;
        });
    }

    private static GameObject Instantiate(Transform prefab, GameObject parent) {
        // Instantiate adds "(Clone)" to the name, so the prefab's name is put back. The copy is
        // then parented under the given object.
        GameObject go = ((Transform) UnityEngine.Object.Instantiate(prefab)).gameObject;
        go.name = prefab.name;
        go.transform.parent = parent.transform;
        return go;
    }

    /// A building site: built by a worker, it gives way to the building, which workers upgrade up to maxLevel.
    private static GameObject Building(GameObject level, string name, GraphVertex vertex, int maxLevel) {
        // The site costs 5 wood and always has a maxLevel of 2, whatever the parameter. Once its
        // task is done it is destroyed and the building shown.
        GameObject site = Obj(name, level);
        Source(site, vertex, RESOURCE_TYPE.BUILDABLE_ITEM, WORKER_ACTION_TYPE.BUILD_EASY, Res(wood: 5), null);
        GameObject building = Obj("Building", site);
        BuildableRequestSource build = site.GetComponent<BuildableRequestSource>();
        build.maxLevel = 2;
        build.destroyOnTaskDone = true;
        build.objectToShowAfter = building;
        // The building leaves the site before the site can be destroyed. It is renamed, for
        // example "Mint" to "MintBuilding".
        building.transform.parent = level.transform;
        building.name = name + "Building";
        // Upgrades cost 3 wood and 2 gold each. The maxLevel parameter applies here, so the house
        // goes to 3 and the shrine to 1.
        Source(building, vertex, RESOURCE_TYPE.BUILDABLE_ITEM, WORKER_ACTION_TYPE.BUILD_EASY, Res(wood: 3, gold: 2), null).gameObject.GetComponent<BuildableRequestSource>().maxLevel = maxLevel;
        Visages(building, "Level1", "Level2", "Level3");
        // The building starts inactive and appears only when the site's task is done.
        building.SetActive(false);
        return building;
    }

    /// A building that adds one of a resource each day.
    private static void Produces(GameObject building, INGAME_RESOURCE_TYPE type) {
        // Exactly one of the four flags is true, the one matching the given resource.
        ProductionBuilding income = Add<ProductionBuilding>(building);
        income.GenerateFood = type == INGAME_RESOURCE_TYPE.FOOD;
        income.GenerateWood = type == INGAME_RESOURCE_TYPE.WOOD;
        income.GenerateGold = type == INGAME_RESOURCE_TYPE.GOLD;
        income.GenerateMana = type == INGAME_RESOURCE_TYPE.MANA;
    }

    private static VisageChanger Visages(GameObject go, params string[] names) {
        VisageChanger changer = Add<VisageChanger>(go);
        // One child per name, in the given order, holds each visage.
        changer.visages = Array.ConvertAll(names, n => Obj(n, go).transform);
        return changer;
    }

    /// Amounts of food, wood, gold and mana.
    private static int[] Res(int food = 0, int wood = 0, int gold = 0, int mana = 0) {
        // The order food, wood, gold, mana is the one Container reads by index. Res(wood: 3, gold:
        // 2) gives {0, 3, 2, 0}.
        return new[] { food, wood, gold, mana };
    }

    private static ResourceContainer Container(GameObject go, ResourceContainer.RESOURCE_CONTAINER_TYPE type, int[] amounts, int workers) {
        ResourceContainer c = Add<ResourceContainer>(go);
        c.ResourceType = type;
        // The amounts array needs at least four entries, read in Res's order.
        c.Food = amounts[0]; c.Wood = amounts[1]; c.Gold = amounts[2]; c.Mana = amounts[3];
        c.Workers = workers;
        return c;
    }

    /// A task the player taps: a request source with its cost (taking one worker) and reward.
    private static LevelControlRequestSource Source(GameObject go, GraphVertex vertex, RESOURCE_TYPE type, WORKER_ACTION_TYPE action, int[] cost, int[] reward) {
        // Every task gets a collider, so it can be tapped and clicked as a vertex.
        Add<BoxCollider>(go);
        LevelControlRequestSource source = Add<LevelControlRequestSource>(go);
        // The vertex field is set by reflection, so it may be non-public. A null vertex leaves the
        // object where it is, for pooled items and bandit targets placed elsewhere.
        Set(source, "vertex", vertex);
        if (vertex != null) go.transform.position = vertex.transform.position;
        source.ResourceType = type;
        source.ActionType = action;
        // A null cost or reward clears the matching flag and adds no container. A cost takes one
        // worker, and a reward none.
        source.Requirements = cost != null;
        source.Reward = reward != null;
        if (cost != null) source.RequirementsContainer = Container(go, ResourceContainer.RESOURCE_CONTAINER_TYPE.REQUIREMENT, cost, 1);
        if (reward != null) source.RewardContainer = Container(go, ResourceContainer.RESOURCE_CONTAINER_TYPE.REWARD, reward, 0);
        // Runs after the type, action and containers are set, so it sees the final settings.
        source.RefreshComponents();
        Add<ClickableVertex>(go);
        return source;
    }

    /// The level's GUI: resources, clock, goals, hint, menu, speed, tap-to-play, time's up, the summary.
    private static void GuiScene() {
        // Builds the GUI under one root and wires each part into the GUI manager's fields. Buttons
        // send their messages to the object that owns the handler, such as the menu or the speed
        // toggle. The summary and the level cheats are added last.
        GameObject gui = Obj("GUI");
        LevelGUIManager manager = Add<LevelGUIManager>(gui);
        GameObject camera = Obj("GuiCamera", gui);
        Add<CameraIdentification>(camera).id = CameraIdentification.CameraId.GUI;
        manager.focusSpot = FocusSpot(gui);
        // The focus spot is stored on the manager before it is handed to the services.
        GuiServices(gui, camera.GetComponent<Camera>(), manager.focusSpot);
        // One input loader serves the GUI camera and one the environment camera, matched by the
        // same ids the cameras were given.
        Add<TBInputManagerLoader>(camera).cameraId = CameraIdentification.CameraId.GUI;
        Add<TBInputManagerLoader>(Obj("EnvInput", gui)).cameraId = CameraIdentification.CameraId.ENVIRONMENT;

        foreach (INGAME_RESOURCE_TYPE type in Enum.GetValues(typeof(INGAME_RESOURCE_TYPE))) {
            // One label per in-game resource, named after its enum value.
            Add<ResourceLabel>(Label(gui, type.ToString(), "").gameObject).type = type;
        }
        Add<PausedTimerLabel>(Label(gui, "Paused", "Paused").gameObject);
        manager.gameClockProgress = Add<GameClockProgess>(Obj("Clock", gui));
        manager.gameClockProgress.progressBar = Add<UISlider>(manager.gameClockProgress.gameObject);
        manager.questBoard = Add<QuestBoardGUI>(Obj("Quests", gui));
        // Exactly three quest labels, each with a stroke slider that starts empty.
        manager.questBoard.questLabels = new QuestLabelGUI[3];
        for (int i = 0; i < 3; i++) {
            QuestLabelGUI quest = Add<QuestLabelGUI>(Label(manager.questBoard.gameObject, "Quest" + i, "").gameObject);
            quest.stroke = Add<UISlider>(Obj("Stroke", quest.gameObject));
            quest.stroke.sliderValue = 0f;
            manager.questBoard.questLabels[i] = quest;
        }

        GameObject hintPanel = Obj("HintPanel", gui);
        GameObject hint = Obj("Hint", hintPanel);
        Add<BoxCollider>(hint);
        ProgressFromTimer refill = Add<ProgressFromTimer>(hint);
        refill.slider = Add<UISlider>(Obj("Progress", hint));
        refill.time = 20f; // the refill time InstantHintCheat restores
        HintButton hintButton = Add<HintButton>(hint);
        hintButton.label = Label(hint, "Label", "");
        hintButton.hintPanel = hintPanel;
        manager.hintButton = hint.transform;

        // The menu button sends "MenuTapped" to the GUI root, where the manager sits.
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
        // The menu's panel starts hidden.
        manager.menu.panelToShow.SetActive(false);

        GameObject speed = Obj("Speed", gui);
        manager.speedModeToggle = Add<ToggleButton>(speed);
        manager.speedModeToggle.faces = new[] { Label(speed, "Slow", "x0.75").gameObject, Label(speed, "Normal", "x1").gameObject, Label(speed, "Fast", "x1.33").gameObject };
        // Face 1 is "x1", so the game starts at normal speed.
        manager.speedModeToggle.initFaceIndex = 1;
        Button(speed, "Toggle", speed, "ToggleNext");
        manager.gameSpeedButton = speed.transform;

        GameObject tapToPlay = Obj("TapToPlay", gui);
        Add<TapToPlay>(tapToPlay).panelToDisable = Add<UIPanel>(Label(tapToPlay, "Panel", "Tap to play").gameObject);
        // The tap-to-play panel starts disabled.
        tapToPlay.GetComponent<TapToPlay>().panelToDisable.enabled = false;
        foreach (TutorialPositions.TUTORIAL_POSITION position in new[] { TutorialPositions.TUTORIAL_POSITION.BOTTOM_LEFT, TutorialPositions.TUTORIAL_POSITION.CENTER, TutorialPositions.TUTORIAL_POSITION.BOTTOM_RIGHT }) {
            Add<TutorialPositionIdentifier>(Obj(position.ToString(), gui)).position = position;
        }
        TimesUp timesUp = Add<TimesUp>(Obj("TimesUp", gui));
        // The fail label starts hidden.
        timesUp.failLabel = Label(timesUp.gameObject, "Fail", "Time's up!").gameObject;
        timesUp.failLabel.SetActive(false);
        Summary(gui);
        LevelCheats(gui);
    }

    /// <summary>
    /// A tap anywhere on the summary and its Close button send "SummaryTapped" and "SummaryClosed",
    /// the same names as the state machine's events.
    /// </summary>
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
        // steps and behaviours are parallel arrays of nine entries, paired by index into one state
        // each.
        string[] steps = { "Init", "ShowBackground", "ShowNowTime", "ShowAllTimes", "ShowBeaten", "ShowButtonAndStar", "ShowAll", "ReadyToClose", "Closed" };
        Type[] behaviours = { typeof(LvlSummaryStateInit), typeof(LvlSummaryStateShowBackground), typeof(LvlSummaryStateShowNowTime), typeof(LvlSummaryStateShowAllTimes),
            typeof(LvlSummaryStateShowBeaten), typeof(LvlSummaryStateShowButtonAndStar), typeof(LvlSummaryStateShowAll), typeof(LvlSummaryStateReadyToClose), typeof(LvlSummaryStateClosed) };
        for (int i = 0; i < steps.Length; i++) {
            Behaviour state = (Behaviour) summary.AddComponent(behaviours[i]);
            // Every state behaviour starts disabled.
            state.enabled = false;
            // && binds before ||, so ShowBackground through ShowBeaten (1 to 4) and ReadyToClose
            // (7) wait 1 second; the other states wait none.
            fsm.Fsm.states.Add(new FsmState { name = steps[i], component = state, wait = i >= 1 && i <= 4 || i == 7 ? 1f : 0f });
        }
        Transition(fsm, "Init", "GoalsDone", "ShowBackground");
        // Each step from ShowBackground to ShowBeaten moves on to the next when finished, so
        // ShowBeaten leads to ShowButtonAndStar. A tap during any of them jumps to ShowAll.
        for (int i = 1; i <= 4; i++) {
            Transition(fsm, steps[i], "FINISHED", steps[i + 1]);
            Transition(fsm, steps[i], "SummaryTapped", "ShowAll");
        }
        // Closing works only from ShowButtonAndStar or ShowAll, then moves to Closed once
        // ReadyToClose finishes.
        Transition(fsm, "ShowButtonAndStar", "SummaryClosed", "ReadyToClose");
        Transition(fsm, "ShowAll", "SummaryClosed", "ReadyToClose");
        Transition(fsm, "ReadyToClose", "FINISHED", "Closed");
    }

    private static void Transition(PlayMakerFSM fsm, string from, string eventName, string to) {
        fsm.Fsm.transitions.Add(new FsmTransition { from = from, eventName = eventName, to = to });
    }

    /// After the last level: the end; the survey build's manager closes the game after a while.
    private static void Outro() {
        // The end screen is a label, and the survey manager on it waits 10 seconds before
        // quitting.
        GameObject outro = Obj("Outro");
        Label(outro, "TheEnd", "The end. Thank you for playing!");
        Add<SurveyManager>(outro).timeBeforeQuit = 10f;
    }
}
