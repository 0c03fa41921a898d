// Tutorials, triggers, scripted actions (SAS) and cheats: "lvl5" is "lvl1" taught step by step,
// the map has its tutorial and cheats, the level's GUI has the level cheats.
using System;
using UnityEngine;

public static partial class Scenes {
    /// A tutorial step: hidden until the step before finishes; its parts react to OnShow/OnHide.
    private static GameObject Step(GameObject parent, string name, params Type[] parts) {
        // Each part type is added as a component in the given order, then the step is deactivated.
        // All its parts exist, but the step stays off until something activates it.
        GameObject step = Obj(name, parent);
        foreach (Type part in parts) step.AddComponent(part);
        step.SetActive(false);
        return step;
    }

    /// <summary>
    /// Returns the step's first component of type T, or null if it has none.
    /// </summary>
    private static T Part<T>(GameObject step) where T : Component {
        return step.GetComponent<T>();
    }

    /// <summary>
    /// Each step's finish condition gets the following step as nextTutorial, and the last step gets
    /// none. For example, Chain(a, b, c) sets a to b and b to c. Every step except the last needs a
    /// component of type AbstractTutorialFinishCondition for this to find.
    /// </summary>
    private static void Chain(params GameObject[] steps) {
        for (int i = 0; i + 1 < steps.Length; i++) Part<AbstractTutorialFinishCondition>(steps[i]).nextTutorial = steps[i + 1];
    }

    /// <summary>
    /// Each scripted action gets its own child object under parent, with the given name.
    /// </summary>
    private static T Action<T>(GameObject parent, string name) where T : Abstract_SAS_ScriptAction {
        return Add<T>(Obj(name, parent));
    }

    /// <summary>
    /// Cache for the info table prefab, built on first read.
    /// </summary>
    private static Transform infoTable;

    private static Transform InfoTablePrefab {
        get {
            if (infoTable == null) {
                // Built once in asset mode. Tapping the table's collider sends "InfoTableTapped"
                // through UIButtonMessage, and the "ClickHere" label carries the tap prompt.
                infoTable = Prefab("InfoTable", go => {
                    Add<BoxCollider>(go);
                    InfoTable table = Add<InfoTable>(go);
                    table.textLabel = Label(go, "Text", "");
                    table.clickLabel = Label(go, "ClickHere", "Tap to go on");
                    UIButtonMessage tapped = Add<UIButtonMessage>(go);
                    tapped.functionName = "InfoTableTapped";
                }).transform;
            }
            return infoTable;
        }
    }

    /// "lvl1" with its tutorial: started by the tap that starts the level, one step after another.
    private static void Lvl5() {
        // lvl5 reuses lvl1's layout through LevelOne. The code looks up the "Tree", "Rock" and
        // "Nugget" children by name and the first ResourceSpawnPoint, so LevelOne's result must
        // contain them.
        GameObject level = LevelOne("lvl5");
        Transform tree = level.transform.Find("Tree");
        ResourceSpawnPoint berries = level.GetComponentInChildren<ResourceSpawnPoint>();
        GameObject tut = Obj("Tutorial", level);

        // The welcome step uses the shared InfoTablePrefab with the key "tut_welcome" and shows
        // the click prompt on the table. Its finish condition is tapping the table.
        GameObject welcome = Step(tut, "Welcome", typeof(InfoTableTutorial), typeof(FocusSpotInfoTableTutorial), typeof(PauseTutorial), typeof(InfoTableTappedFinishCondition));
        Part<InfoTableTutorial>(welcome).textKey = "tut_welcome";
        Part<InfoTableTutorial>(welcome).infoTablePrefab = InfoTablePrefab;
        Part<InfoTableTutorial>(welcome).showClickHereOnTable = true;
        GameObject cutTree = Step(tut, "CutTree", typeof(ArrowTutorial), typeof(FocusSpotTutorial), typeof(DisableRequestsTutorial), typeof(TapClickableVertexFinishCondition));
        Part<ArrowTutorial>(cutTree).target = tree;
        Part<FocusSpotTutorial>(cutTree).target = tree;
        // The tree's own request source is the exception to the disabled requests. The step ends
        // on a tap of the tree's ClickableVertex.
        Part<DisableRequestsTutorial>(cutTree).disableException = tree.GetComponent<LevelControlRequestSource>();
        Part<TapClickableVertexFinishCondition>(cutTree).clickableVertex = tree.GetComponent<ClickableVertex>();
        GameObject treeWork = Step(tut, "TreeWork", typeof(TaskStartedFinishCondition));
        // The next two steps watch the same tree request source. One finishes when its task
        // starts, the other when the task is done, with a 2D arrow at the quest board.
        Part<TaskStartedFinishCondition>(treeWork).rSource = tree.GetComponent<LevelControlRequestSource>();
        GameObject treeDone = Step(tut, "TreeDone", typeof(Arrow2DTutorial), typeof(FocusSpotGUITutorial), typeof(TaskDoneFinishCondition));
        Part<Arrow2DTutorial>(treeDone).element = Arrow2DTutorial.GUI_ELEMENT.QUEST_BOARD;
        Part<TaskDoneFinishCondition>(treeDone).rSource = tree.GetComponent<LevelControlRequestSource>();
        GameObject pick = Step(tut, "PickBerries", typeof(ArrowTutorial), typeof(ArrowResourceTutorial), typeof(DisableRequestsTutorial), typeof(DisableRequestsResourceTutorial), typeof(TapSpawnedResourceFinishCondition));
        // One berry spawn point is used by the arrow, the request exception and the tap condition.
        Part<ArrowResourceTutorial>(pick).spawnPoint = berries;
        Part<DisableRequestsResourceTutorial>(pick).disableException = berries;
        Part<TapSpawnedResourceFinishCondition>(pick).spawnPoint = berries;
        GameObject picking = Step(tut, "Picking", typeof(SpawnedResourceTaskStartedFinishCondition));
        Part<SpawnedResourceTaskStartedFinishCondition>(picking).spawnPoint = berries;
        GameObject regrow = Step(tut, "Regrow", typeof(ResourceSpawnedFinishCondition));
        Part<ResourceSpawnedFinishCondition>(regrow).spawnPoint = berries;
        GameObject food = Step(tut, "Food", typeof(HaveResourcesFinishCondition));
        // Finishes on food, with foodAmount 15.
        Part<HaveResourcesFinishCondition>(food).needFood = true;
        Part<HaveResourcesFinishCondition>(food).foodAmount = 15;
        GameObject hint = Step(tut, "Hint", typeof(ArrowGUITutorial), typeof(DisableOneClickableVertexTutorial), typeof(HintClickedFinishCondition));
        // The hint step disables the "Rock" child's ClickableVertex while it runs.
        Part<DisableOneClickableVertexTutorial>(hint).vertexToDisable = level.transform.Find("Rock").GetComponent<ClickableVertex>();
        GameObject workers = Step(tut, "Workers", typeof(HaveWorkersFinishCondition));
        // The remaining steps wait for 3 workers, then for the "Nugget" request source to become
        // reachable, then for a timed 2.
        Part<HaveWorkersFinishCondition>(workers).workersAmount = 3;
        GameObject way = Step(tut, "Way", typeof(LevelControlRequestSourceBecomeReachableFinishCondition));
        Part<LevelControlRequestSourceBecomeReachableFinishCondition>(way).rSource = level.transform.Find("Nugget").GetComponent<LevelControlRequestSource>();
        GameObject rest = Step(tut, "Rest", typeof(TimedFinishCondition));
        Part<TimedFinishCondition>(rest).time = 2f;
        // The twelve steps run in this listed order. The trigger below starts the chain at
        // "Welcome".
        Chain(welcome, cutTree, treeWork, treeDone, pick, picking, regrow, food, hint, workers, way, rest);
        Add<TapToPlayTutorialTrigger>(tut).firstTutorial = welcome;

        // triggers and scripted actions: a reward sounds "yes", the tree's first stroke shows a label for a while
        GlobalIngameTrigger reward = Add<GlobalIngameTrigger>(Obj("OnReward", level));
        reward.globalTriggerType = GLOBAL_INGAME_TRIGGER_TYPE.REWARD_GAINED;
        SAS_List sounds = Action<SAS_List>(reward.gameObject, "Sounds");
        SAS_PlaySound yes = Action<SAS_PlaySound>(sounds.gameObject, "Yes");
        yes.soundName = "yes";
        SAS_Debug log = Action<SAS_Debug>(sounds.gameObject, "Log");
        log.message = "reward gained";
        // shouldListen pairs with actions by index: true for the "yes" sound, false for the debug
        // log.
        sounds.actions = new Abstract_SAS_ScriptAction[] { yes, log };
        sounds.shouldListen = new[] { true, false };
        reward.action = sounds;
        LocalIngameTrigger chop = Add<LocalIngameTrigger>(tree.gameObject);
        chop.localTriggerType = LOCAL_INGAME_TRIGGER_TYPE.TASK_STARTED;
        SAS_EnableObjectForLimitedTime shout = Action<SAS_EnableObjectForLimitedTime>(tree.gameObject, "Shout");
        // The "Timber!" label is created under the tree and deactivated, so only the action shows
        // it, for a duration of 2.
        shout.objectToEnable = Label(tree.gameObject, "Timber", "Timber!").gameObject;
        shout.objectToEnable.SetActive(false);
        shout.duration = 2f;
        chop.action = shout;
        GlobalIngameTrigger won = Add<GlobalIngameTrigger>(Obj("OnWin", level));
        won.globalTriggerType = GLOBAL_INGAME_TRIGGER_TYPE.ALL_GOALS_DONE;
        Action<SAS_PlayMusic>(won.gameObject, "Music").musicName = "cinematicsMusic";
        // GetComponentInChildren finds the SAS_PlayMusic just added on the "Music" child, since
        // the "OnWin" object itself has none.
        won.action = won.GetComponentInChildren<SAS_PlayMusic>();
        SAS_Debug hello = Action<SAS_Debug>(level, "Hello");
        hello.message = "lvl5: the tutorial level";
        // SAS_Trigger_OnStart on the same "Hello" object runs the debug action.
        Add<SAS_Trigger_OnStart>(hello.gameObject).action = hello;
        GameObject help = Obj("HelpButton", level);
        Add<BoxCollider>(help);
        SAS_Trigger_NGUI_Interaction clicked = Add<SAS_Trigger_NGUI_Interaction>(help);
        SAS_EnableObjectForLimitedTime helpText = Action<SAS_EnableObjectForLimitedTime>(help, "HelpText");
        helpText.objectToEnable = Label(help, "Text", "Tap tasks; workers do them.").gameObject;
        helpText.objectToEnable.SetActive(false);
        // A click on the "HelpButton" collider enables the help label for a limited time. The
        // label starts deactivated, and no duration is set here.
        clicked.action = helpText;
    }

    /// "lvl4" with a bandit tutorial: once a bandit comes, only it may be tapped, until it is.
    private static void Lvl6() {
        // lvl6 reuses lvl4's layout through LevelFour. The bandit step waits for a bandit to
        // spawn, then the fight step runs until any bandit is clicked.
        GameObject level = LevelFour("lvl6");
        GameObject tut = Obj("Tutorial", level);
        GameObject comes = Step(tut, "BanditComes", typeof(BanditSpawnedFinishCondition));
        GameObject fight = Step(tut, "FightIt", typeof(ArrowTutorial), typeof(ArrowOneBanditTutorial), typeof(FocusSpotTutorial), typeof(FocusSpotOneBanditTutorial),
            typeof(DisableRequestsTutorial), typeof(DisableAllRequestsButOneBanditTutorial), typeof(AnyBanditClickedFinishCondition));
        Chain(comes, fight);
        Add<PlayLevelTutorialTrigger>(tut).firstTutorial = comes;
    }

    /// <summary>
    /// Expects these children on the map: "Salon" with a Collider, "Play" with a UIImageButton,
    /// "Right" with a UIButton, and "Levels/Level1".
    /// </summary>
    private static void MapTutorialAndCheats(GameObject map) {
        GameObject tut = Obj("MapTutorial", map);
        Add<MapTutorialTrigger>(tut);
        Add<MapNewGearTrigger>(tut);
        Add<MapUnrewardedGearTrigger>(tut);
        // new gear: a badge on the salon; gear not announced yet: a label for a while
        GlobalMapTrigger newGear = Add<GlobalMapTrigger>(Obj("OnNewGear", tut));
        newGear.globalTriggerType = GLOBAL_MAP_TRIGGER_TYPE.NEW_GEAR_AVAILABLE;
        SAS_EnableObject badge = Action<SAS_EnableObject>(newGear.gameObject, "Badge");
        // The badge is a sprite on a new "NewGear" child of the map's "Salon", kept inactive until
        // the trigger enables it.
        badge.objectToEnable = Sprite(Obj("NewGear", map.transform.Find("Salon").gameObject), "badgeNew");
        badge.objectToEnable.SetActive(false);
        newGear.action = badge;
        GlobalMapTrigger reward = Add<GlobalMapTrigger>(Obj("OnGearToReward", tut));
        reward.globalTriggerType = GLOBAL_MAP_TRIGGER_TYPE.GEAR_TO_REWARD;
        SAS_EnableObjectForLimitedTime announce = Action<SAS_EnableObjectForLimitedTime>(reward.gameObject, "Announce");
        announce.objectToEnable = Label(tut, "GearUnlocked", "New gear unlocked!").gameObject;
        announce.objectToEnable.SetActive(false);
        announce.duration = 3f;
        reward.action = announce;
        GlobalMapTrigger start = Add<GlobalMapTrigger>(tut);
        start.globalTriggerType = GLOBAL_MAP_TRIGGER_TYPE.MAP_TUTORIAL_STARTED;
        SAS_Queue show = Action<SAS_Queue>(tut, "ShowSalon");
        GameObject tip = Label(tut, "SalonTip", "New gear waits in the salon!").gameObject;
        tip.SetActive(false);
        GameObject salon = map.transform.Find("Salon").gameObject;
        Animation door = Add<Animation>(salon);
        SAS_EnableImageButton_NGUI playOff = Action<SAS_EnableImageButton_NGUI>(show.gameObject, "PlayOff");
        playOff.button = map.transform.Find("Play").GetComponent<UIImageButton>();
        playOff.shouldEnable = false;
        SAS_EnableButton_NGUI rightOff = Action<SAS_EnableButton_NGUI>(show.gameObject, "RightOff");
        rightOff.button = map.transform.Find("Right").GetComponent<UIButton>();
        rightOff.shouldEnable = false;
        SAS_EnableObject on = Action<SAS_EnableObject>(show.gameObject, "TipOn");
        on.objectToEnable = tip;
        SAS_List effects = Action<SAS_List>(show.gameObject, "Effects");
        SAS_PlaySound sound = Action<SAS_PlaySound>(effects.gameObject, "Sound");
        sound.soundName = "TutorialTableShown";
        SAS_SpawnParticles sparkles = Action<SAS_SpawnParticles>(effects.gameObject, "Sparkles");
        // The particle prefab is an empty asset object given a ParticleSystem, and the action
        // holds that component.
        sparkles.prefab = Add<ParticleSystem>(Prefab("SalonSparkles", go => {}));
        sparkles.parent = salon.transform;
        SAS_FireAnimation open = Action<SAS_FireAnimation>(effects.gameObject, "OpenDoor");
        open.animation = door;
        open.clip = Clip("open");
        open.wrapMode = WrapMode.Once;
        effects.actions = new Abstract_SAS_ScriptAction[] { sound, sparkles, open };
        // By index, only the sound is listened to, not the sparkles or the door animation.
        effects.shouldListen = new[] { true, false, false };
        SAS_EnableCollider enterable = Action<SAS_EnableCollider>(show.gameObject, "Enterable");
        enterable.colliderToEnable = salon.GetComponent<Collider>();
        // "Unconfetti" is created before "Confetti" so it can be set as confetti's destroyer. In
        // the queue it comes later, after the wait.
        SAS_DestroyObject unconfetti = Action<SAS_DestroyObject>(show.gameObject, "Unconfetti");
        SAS_InstantiateObject confetti = Action<SAS_InstantiateObject>(show.gameObject, "Confetti");
        confetti.prefab = Prefab("Confetti", go => {});
        confetti.parent = salon.transform;
        confetti.destroyer = unconfetti;
        SAS_DespawnObject unflag = Action<SAS_DespawnObject>(show.gameObject, "Unflag");
        SAS_SpawnObject flag = Action<SAS_SpawnObject>(show.gameObject, "Flag");
        flag.transformPrefab = Prefab("SalonFlag", go => Sprite(go, "flag")).transform;
        flag.despawner = unflag;
        SAS_Wait wait = Action<SAS_Wait>(show.gameObject, "Wait");
        wait.time = 3f;
        SAS_SendMessage refreshFlower = Action<SAS_SendMessage>(show.gameObject, "RefreshFlower");
        refreshFlower.target = map.transform.Find("Levels/Level1").gameObject;
        refreshFlower.methodName = "RefreshVisage";
        SAS_EnableObject off = Action<SAS_EnableObject>(show.gameObject, "TipOff");
        off.objectToEnable = tip;
        off.shouldEnable = false;
        SAS_EnableImageButton_NGUI playOn = Action<SAS_EnableImageButton_NGUI>(show.gameObject, "PlayOn");
        playOn.button = playOff.button;
        SAS_EnableButton_NGUI rightOn = Action<SAS_EnableButton_NGUI>(show.gameObject, "RightOn");
        rightOn.button = rightOff.button;
        // Queue order: disable Play and Right, show the tip, run the effects, make the salon's
        // collider enabled, add confetti and the flag, wait 3, remove both, refresh Level1 with
        // "RefreshVisage", hide the tip, then turn Play and Right back on. playOn and rightOn
        // leave shouldEnable at its default.
        show.queue = new Abstract_SAS_ScriptAction[] { playOff, rightOff, on, effects, enterable, confetti, flag, wait, unconfetti, unflag, refreshFlower, off, playOn, rightOn };
        start.action = show;

        GameObject cheats = Obj("Cheats", map);
        // The map's cheats use the gesture sequence up, down, up, down. Each cheat is set to its
        // own swipe direction.
        Add<GestureTrigger>(cheats).gestures = new[] { FingerGestures.SwipeDirection.Up, FingerGestures.SwipeDirection.Down, FingerGestures.SwipeDirection.Up, FingerGestures.SwipeDirection.Down };
        Add<UnlockAllLevelsCheat>(cheats).swipeDirection = FingerGestures.SwipeDirection.Right;
        Add<AddStarsCheat>(cheats).swipeDirection = FingerGestures.SwipeDirection.Up;
        Add<StartMapTutorialCheat>(cheats).swipeDirection = FingerGestures.SwipeDirection.Left;
    }

    private static void LevelCheats(GameObject gui) {
        GameObject cheats = Obj("Cheats", gui);
        // The level's "Cheats" use the same up, down, up, down sequence as the map. "MoreCheats"
        // below uses left, right, left, right.
        Add<GestureTrigger>(cheats).gestures = new[] { FingerGestures.SwipeDirection.Up, FingerGestures.SwipeDirection.Down, FingerGestures.SwipeDirection.Up, FingerGestures.SwipeDirection.Down };
        Add<AddResourcesCheat>(cheats).swipeDirection = FingerGestures.SwipeDirection.Right;
        Add<CompleteGoalsCheat>(cheats).swipeDirection = FingerGestures.SwipeDirection.Left;
        Add<RemoveTimeCheat>(cheats).swipeDirection = FingerGestures.SwipeDirection.Down;
        Add<InstantHintCheat>(cheats).swipeDirection = FingerGestures.SwipeDirection.Up;
        GameObject more = Obj("MoreCheats", gui);
        Add<GestureTrigger>(more).gestures = new[] { FingerGestures.SwipeDirection.Left, FingerGestures.SwipeDirection.Right, FingerGestures.SwipeDirection.Left, FingerGestures.SwipeDirection.Right };
        Add<NextIngameMusicCheat>(more).swipeDirection = FingerGestures.SwipeDirection.Right;
        Add<RefreshLocalizationCheat>(more).swipeDirection = FingerGestures.SwipeDirection.Left;
        Add<AAToggleCheat>(more).swipeDirection = FingerGestures.SwipeDirection.Up;
        Add<FPSToggleCheat>(more).swipeDirection = FingerGestures.SwipeDirection.Down;
        Add<ShowCheatInfo>(more);
        // The CheatInfo label on "MoreCheats" starts with the two-finger swipe note.
        Add<CheatInfo>(more).label = Label(more, "Info", "Cheats: swipe with two fingers");
        Add<AntialiasingAsPostEffect>(Obj("Antialiasing", gui));
        // The FPS graph component is added in the disabled state.
        Add<FPSGraphC>(Obj("FpsGraph", gui)).enabled = false;
    }
}
