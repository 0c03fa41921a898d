// The salon of outfits ("Salon"): the troll and the gremlin in their outfits, the camera and its
// three views, a gear button for each item, the exit, and the salon tutorial.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Scenes {
    /// An outfit's parts, named after its fields: an attachment point on the model for each
    /// "...AttachmentPoint", a part prefab for each "...Prefab", a material for each skin.
    private static void Outfit(Component outfit, GameObject model) {
        // A null outfit leaves the model untouched.
        if (outfit == null) return;
        // The wearer comes from the class name: SalonTrollOutfit gives "Troll", SalonGremlinOutfit
        // gives "Gremlin".
        string wearer = outfit.GetType().Name.Replace("Salon", "").Replace("Outfit", "");
        foreach (FieldInfo f in outfit.GetType().GetFields()) {
            string name = char.ToUpper(f.Name[0]) + f.Name.Substring(1);
            // The name test comes before the type tests, so an attachment point, even one of type
            // Transform, becomes a child on the model ("headAttachmentPoint" gives "Head") rather
            // than a prefab. Other Transforms are prefabs named wearer plus field name without
            // "Prefab" ("headPrefab" on the troll gives "TrollHead") and spawn into the "Workers"
            // pool. Fields of any other type are left as they are.
            if (name.EndsWith("AttachmentPoint")) f.SetValue(outfit, Obj(name.Replace("AttachmentPoint", ""), model).transform);
            else if (f.FieldType == typeof(Transform)) f.SetValue(outfit, Prefab(wearer + name.Replace("Prefab", ""), go => Add<SpawnedObject>(go).poolName = "Workers").transform);
            else if (f.FieldType == typeof(Material)) f.SetValue(outfit, new Material { name = wearer + name });
            else if (f.FieldType == typeof(SkinnedMeshRenderer)) f.SetValue(outfit, Add<SkinnedMeshRenderer>(model));
        }
    }

    /// A gear button for each value of the item's enum: locked, its collider takes the long press
    /// that shows the stars it needs; unlocked, its button takes the tap that puts it on.
    private static void GearButtons(GameObject gui, string gear, Type gearEnum, Transform unlockTip) {
        // gear must match two public fields of SalonGearButton: "gear" + gear, set to true, and
        // gear with a lowercase first letter, set to the enum value. "TrollHead" sets
        // gearTrollHead and trollHead. A name with no such field makes GetField return null, and
        // SetValue then throws.
        GameObject group = Obj(gear, gui);
        foreach (object value in Enum.GetValues(gearEnum)) {
            GameObject go = Obj(value.ToString(), group);
            SalonGearButtonVisual visual = Add<SalonGearButtonVisual>(go);
            visual.background = Sprite(Obj("Background", go), "gearSlot").GetComponent<UISprite>();
            visual.badgeNew = Sprite(Obj("New", go), "badgeNew").GetComponent<UISprite>();
            visual.selectedColor = Color.yellow;
            Add<BoxCollider>(go);
            Add<ToolTipSimple>(go).toolTipPrefab = unlockTip;
            Button(go, "Button", go, "OnTap");
            SalonGearButton button = Add<SalonGearButton>(go);
            typeof(SalonGearButton).GetField("gear" + gear).SetValue(button, true);
            typeof(SalonGearButton).GetField(char.ToLower(gear[0]) + gear.Substring(1)).SetValue(button, value);
        }
    }

    private static void Salon() {
        GameObject salon = Obj("Salon");
        GameObject camera = Obj("Camera", salon);
        // The "MainCamera" tag is what Camera.main looks for.
        Add<Camera>(camera).tag = "MainCamera";
        SalonCameraController views = Add<SalonCameraController>(camera);
        views.leftView = Obj("LeftView", salon).transform;
        // The left and right views stand 5 units either side on x.
        views.leftView.position = new Vector3(-5f, 0f, 0f);
        views.neutralView = Obj("NeutralView", salon).transform;
        views.rightView = Obj("RightView", salon).transform;
        views.rightView.position = new Vector3(5f, 0f, 0f);

        GameObject troll = Obj("Troll", salon);
        Outfit(Add<SalonTrollOutfit>(troll), Obj("Model", troll));
        GameObject gremlin = Obj("Gremlin", salon);
        GameObject model = Obj("Model", gremlin);
        WorkerAnimator animator = Add<WorkerAnimator>(gremlin);
        animator.workerAnim = Add<Animation>(model);
        Clips(animator);
        Clips(Add<GremlinWalkAnimator>(gremlin));
        Outfit(Add<SalonGremlinOutfit>(gremlin), model);
        Add<SalonWalkPreviewer>(gremlin).animator = animator;

        GameObject gui = Obj("GUI", salon);
        GuiServices(gui, Add<Camera>(Obj("GuiCamera", gui)), null);
        SalonGUIManager manager = Add<SalonGUIManager>(gui);
        manager.exitButton = Button(gui, "Exit", gui, "ExitTapped");
        // One unlock tip prefab is shared by every gear button.
        Transform unlockTip = Prefab("ToolTipWindowSalonUnlock", go => Add<ToolTipWindowSalonUnlock>(go).starsNeededLabel = Label(go, "StarsNeeded", "")).transform;
        GearButtons(gui, "GremlinHead", typeof(SALON_GREMLIN_HEAD), unlockTip);
        GearButtons(gui, "GremlinShoulders", typeof(SALON_GREMLIN_SHOULDERS), unlockTip);
        GearButtons(gui, "GremlinSkin", typeof(SALON_GREMLIN_SKIN), unlockTip);
        GearButtons(gui, "GremlinWalk", typeof(SALON_GREMLIN_RUN_ANIM), unlockTip);
        GearButtons(gui, "TrollHead", typeof(SALON_TROLL_HEAD), unlockTip);
        GearButtons(gui, "TrollBack", typeof(SALON_TROLL_BACK), unlockTip);
        GearButtons(gui, "TrollWeapon", typeof(SALON_TROLL_WEAPON), unlockTip);
        GearButtons(gui, "TrollSkin", typeof(SALON_TROLL_SKIN), unlockTip);

        // the tutorial, once for a player with new gear: look at the troll, then try on each new item
        GameObject tut = Obj("Tutorial", salon);
        GameObject look = Step(tut, "LookAtTheTroll", typeof(SalonExitDisableTutorial), typeof(SalonViewFinishCondition));
        Part<SalonExitDisableTutorial>(look).guiManager = manager;
        Part<SalonViewFinishCondition>(look).checkLeftView = true;
        Part<SalonViewFinishCondition>(look).checkViewEnter = true;
        GameObject tryOn = Step(tut, "TryTheNewGear", typeof(SalonExitDisableTutorial), typeof(DisableSalonCameraControllerTutorial), typeof(NoNewGearAvailableFinishCondition));
        Part<SalonExitDisableTutorial>(tryOn).guiManager = manager;
        Part<DisableSalonCameraControllerTutorial>(tryOn).cameraController = views;
        // Finishing the look step leads to the try-on step; the try-on step is last, so nothing
        // follows it.
        Chain(look, tryOn);
        Add<SalonTutorialTrigger>(tut).firstTutorial = look;
    }
}
