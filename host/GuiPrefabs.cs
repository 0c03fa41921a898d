// The widgets the GUI and graph services spawn from their pools, and the tooltip windows.
using UnityEngine;

public static partial class Scenes {
    /// <summary>
    /// Adds a UISprite with the given sprite name and returns the same object, so the call can sit
    /// inside Add&lt;...&gt;() and Prefab builders, as in the lines below.
    /// </summary>
    private static GameObject Sprite(GameObject go, string spriteName) {
        Add<UISprite>(go).spriteName = spriteName;
        return go;
    }

    /// The GUI service and the graph service, registered by themselves when their scene starts.
    private static GUIServiceStandard GuiServices(GameObject gui, Camera camera, FocusSpot focusSpot) {
        // Everything the GUI service spawns hangs off this one component, and each prefab field
        // takes the prefab's Transform rather than its GameObject.
        GUIServiceStandard service = Add<GUIServiceStandard>(gui);
        service.guiCamera = camera;
        service.focusSpot = focusSpot;
        service.selectionRingPrefab = Prefab("SelectionRing", go => Add<SelectionRing>(Sprite(go, "ring"))).transform;
        // The progress prefab keeps InfoProgress on its root and puts the UISlider on a child
        // named Bar.
        service.infoProgressPrefab = Prefab("InfoProgress", go => { Add<InfoProgress>(go); Add<UISlider>(Obj("Bar", go)); }).transform;
        // The resource label carries its UILabel on the root and a sprite with an empty name on
        // its Icon child.
        service.resourceInfoLabelPrefab = Prefab("ResourceInfoLabel", go => { Add<ResourceInfoLabel>(go); Add<UILabel>(go); Sprite(Obj("Icon", go), ""); }).transform;
        service.workerIconGridPrefab = Prefab("WorkerIconGrid", go => {
            Add<UIGrid>(go);
            // The worker icon prefab is built inside the grid prefab's build. Prefab saves
            // Engine.AssetMode and restores it in finally, so this inner call finds it already
            // true and leaves it true for the rest of the outer build.
            Add<IconGrid>(go).iconPrefab = Prefab("WorkerIcon", icon => Add<WorkerIcon>(Sprite(icon, ""))).transform;
        }).transform;
        service.workIconPrefab = Prefab("WorkIcon", go => {
            // The icon keeps its own sprite, animation, two clips and two sprite names for its
            // enabled and disabled states. Both clips are also added to the Animation's list.
            WorkIcon icon = Add<WorkIcon>(go);
            icon.sprite = Add<UISprite>(go);
            icon.animation = Add<Animation>(go);
            icon.enabledClip = Clip("pulse");
            icon.disabledClip = Clip("still");
            icon.animation.clips.AddRange(new[] { icon.enabledClip, icon.disabledClip });
            icon.enabledSpriteName = "workIcon";
            icon.disabledSpriteName = "workIconDisabled";
        }).transform;
        // The queued and fight-queued icons are bare sprites with no script; of the three task
        // icons, only the rejected one adds TaskRejectedIcon.
        service.taskQueuedIconPrefab = Prefab("TaskQueuedIcon", go => Sprite(go, "taskQueued")).transform;
        service.fightTaskQueuedIconPrefab = Prefab("FightTaskQueuedIcon", go => Sprite(go, "fightQueued")).transform;
        service.taskRejectedIconPrefab = Prefab("TaskRejectedIcon", go => Add<TaskRejectedIcon>(Sprite(go, "taskRejected"))).transform;
        // The graph service goes on the same object as the GUI service but is not returned from
        // here.
        Add<GraphServiceStandard>(gui).pathMarkerPrefab = Prefab("PathMarker", go => Sprite(go, "pathDot")).transform;
        return service;
    }

    private static FocusSpot FocusSpot(GameObject gui) {
        GameObject go = Obj("FocusSpot", gui);
        FocusSpot spot = Add<FocusSpot>(go);
        spot.guiFollow = Add<GuiFollowTarget>(go);
        spot.focusRenderer = Add<MeshRenderer>(go);
        // Built inactive, so the spot and its wired follow and renderer components stay hidden
        // until the object is switched on.
        go.SetActive(false);
        return spot;
    }

    /// A tooltip window: a title and the labels and icons its type fills.
    private static Transform ToolTipWindowPrefab(ToolTipWindow.ToolTipType type) {
        // Each call builds a fresh prefab, so every tooltip type gets its own, and all of them are
        // named ToolTipWindow.
        return Prefab("ToolTipWindow", go => {
            ToolTipWindow window = Add<ToolTipWindow>(go);
            window.type = type;
            window.titleLabel = Label(go, "Title", "");
            window.needAmountLabel = Label(go, "Need", "");
            // Each amount label's icon sprite sits on the label's own object, not on a child.
            window.needSprite = Add<UISprite>(window.needAmountLabel.gameObject);
            window.need2AmountLabel = Label(go, "Need2", "");
            window.need2Sprite = Add<UISprite>(window.need2AmountLabel.gameObject);
            window.incomeAmountLabel = Label(go, "Income", "");
            window.incomeSprite = Add<UISprite>(window.incomeAmountLabel.gameObject);
            window.playersLabel = Label(go, "Player", "");
            window.playersTimeLabel = Label(go, "PlayerTime", "");
            window.developersLabel = Label(go, "Developer", "");
            window.developersTimeLabel = Label(go, "DeveloperTime", "");
            // Only the Beaten label starts with text; the other labels start empty.
            window.beatenLabel = Label(go, "Beaten", "Beaten!");
        }).transform;
    }
}
