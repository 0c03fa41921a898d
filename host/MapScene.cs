// The map of levels ("Map"): the 44 level buttons, the arrow with its guide and hunter, the camera,
// the selection shifters, chapter and star-money labels, the salon, the play button and the way back.
using UnityEngine;

public static partial class Scenes {
    /// <summary>
    /// Number of level buttons on the map; the static Scenes constructor also uses it as the upper
    /// bound for the lvl7 and later builders.
    /// </summary>
    public const int MapLevelCount = 44;

    private static void Map() {
        // kept from the first visit (DontDestroyOnLoad), as when they sit in a scene loaded once
        if (MapLoadingLevelInfo.Instance == null) Add<MapLoadingLevelInfo>(Obj("MapLoadingLevelInfo"));
        if (BookInfo.Instance == null) Add<BookInfo>(Obj("BookInfo"));
        GameObject map = Obj("Map");
        MapManager manager = Add<MapManager>(map);
        // The arrow is a bare object that starts a chain: the guide follows the arrow's transform,
        // and the hunter targets the guide.
        manager.mapLevelArrow = Obj("Arrow", map);
        MapGuideFollower guide = Add<MapGuideFollower>(Obj("Guide", map));
        guide.guideToFollow = manager.mapLevelArrow.transform;
        Add<MapHunter>(Obj("Hunter", map)).target = guide.transform;
        GameObject camera = Obj("Camera", map);
        // The map gets the GUI and graph services on its own object, with this camera and no focus
        // spot (null).
        GuiServices(map, Add<Camera>(camera), null);
        // One BEST_TIMES tooltip prefab, shared by all the level buttons built below.
        Transform bestTimes = ToolTipWindowPrefab(ToolTipWindow.ToolTipType.BEST_TIMES);
        Add<SmoothLookAtConstraint>(camera);
        Add<MapCameraRotation>(camera);

        // The shifter buttons send MoveLeft and MoveRight to the map object; only the left one
        // turns directionForward off.
        Add<SelectedMapLevelShifter>(Button(map, "Left", map, "MoveLeft").gameObject).directionForward = false;
        Add<SelectedMapLevelShifter>(Button(map, "Right", map, "MoveRight").gameObject);
        GameObject levels = Obj("Levels", map);
        // Levels run from 1 to MapLevelCount and stand one unit apart along x; for example, Level3
        // sits at (3, 0, 0).
        for (int i = 1; i <= MapLevelCount; i++) {
            GameObject button = Obj("Level" + i, levels);
            button.transform.position = new Vector3(i, 0f, 0f);
            // Clicks and taps reach the button through this collider. The levelName lvlN matches a
            // builder name, so StartScene routes it through LoadingLevel.
            Add<BoxCollider>(button);
            MapLevelButton level = Add<MapLevelButton>(button);
            level.levelName = "lvl" + i;
            level.levelIndex = i;
            MapLevelButtonVisage visage = Add<MapLevelButtonVisage>(button);
            visage.flower = Add<UISprite>(Obj("Flower", button));
            visage.goldSpriteName = "starGold";
            visage.silverSpriteName = "starSilver";
            visage.flowerOnNonPlayedLvls = false;
            Add<ToolTipSimple>(button).toolTipPrefab = bestTimes;
        }

        Add<MapChapterLabel>(Label(map, "Chapter", "").gameObject);
        Add<StarMoneyLabel>(Label(map, "StarMoney", "").gameObject);

        GameObject salon = Obj("Salon", map);
        manager.salonBuildingCollider = Add<BoxCollider>(salon);
        Add<TBTap>(salon);
        Add<SalonBuilding>(salon);
        Add<Snapper>(salon);

        // With no target, NGUI's UIButtonMessage messages its own object, so ShowAds goes to the
        // Play object, which also holds ShowUnityAdButton.
        UIButton play = Button<UIImageButton>(map, "Play", null, "ShowAds");
        Add<ShowUnityAdButton>(play.gameObject).MapManager = manager;
        // Each trigger's onClickAction is a scene-load action on its own sibling object.
        Add<SAS_Trigger_NGUI_Button>(Obj("ToMM", map)).onClickAction = Add<SAS_LoadMMScene>(Obj("LoadMM", map));
        Add<SAS_Trigger_NGUI_Button>(Obj("ToBook", map)).onClickAction = Add<SAS_LoadBookScene>(Obj("LoadBook", map));
        GameObject fps = Obj("Fps", map);
        Add<FpsController>(fps);
        GlobalMapTrigger lowFps = Add<GlobalMapTrigger>(fps);
        lowFps.globalTriggerType = GLOBAL_MAP_TRIGGER_TYPE.LOW_FPS;
        SAS_EnableObject tip = Action<SAS_EnableObject>(fps, "Tip");
        tip.objectToEnable = Label(fps, "LowFpsTip", "The game runs slowly: lower the quality in the options.").gameObject;
        // The low-fps tip starts hidden; the LOW_FPS trigger's action is the SAS_EnableObject that
        // points at it.
        tip.objectToEnable.SetActive(false);
        lowFps.action = tip;
        Add<iAd_Manager>(Obj("iAd", map));
        Add<SceneChecker_Map>(map);
        MapTutorialAndCheats(map);
    }
}
