/*
 * Implements IGUIService with prefabs spawned from the pool named "GuiPool". ShowOver parents a
 * widget under this object and points a GuiFollowTarget at a target through guiCamera with an
 * offset; ShowAt parents a widget to a given transform at its origin; Hide hands spawned widgets
 * back to the pool. The component registers itself as the GUI service in Start and unregisters in
 * OnDestroy. The focus spot is one scene object switched on and off rather than pooled.
 */
using UnityEngine;

public class GUIServiceStandard : MonoBehaviour, IGUIService {

    public Camera guiCamera;
    public FocusSpot focusSpot;
    public Transform selectionRingPrefab;
    public Transform infoProgressPrefab;
    public Transform resourceInfoLabelPrefab;
    public Transform workerIconGridPrefab;
    public Transform workIconPrefab;
    public Transform taskQueuedIconPrefab;
    public Transform fightTaskQueuedIconPrefab;
    public Transform taskRejectedIconPrefab;
    public string acceptableRingSpriteName = "ringAcceptable";
    public string unacceptableRingSpriteName = "ringUnacceptable";
    /// <summary>
    /// Indexed by INGAME_RESOURCE_TYPE value, so the order must match: FOOD (0) gets "MeatIcon" and
    /// MANA (3) gets "ManaIcon"; a new resource type needs a name here.
    /// </summary>
    public string[] resourceIconNames = { "MeatIcon", "WoodIcon", "GoldIcon", "ManaIcon" };

    private SpawnPool Pool {
        // The pool is looked up by name on every access.
        get { return PoolManager.Pools["GuiPool"]; }
    }

    private void Start() {
        Services.RegisterGUIService(this);
    }

    private void OnDestroy() {
        // Clears the registration only if it still points here, so destroying a replaced service
        // leaves its successor registered.
        if (Services.GUI == (IGUIService) this) {
            Services.RegisterGUIService(null);
        }
    }

    // a widget from the pool on the GUI, over its target
    private Transform ShowOver(Transform prefab, Transform target, Vector2 offset) {
        Transform widget = Pool.Spawn(prefab);
        widget.parent = transform;
        GuiFollowTarget follow = widget.GetComponent<GuiFollowTarget>();
        // A pooled widget keeps the GuiFollowTarget added on an earlier spawn, so it is added only
        // once, while camera, offset and target are set every time.
        if (follow == null) {
            follow = widget.gameObject.AddComponent<GuiFollowTarget>();
        }
        follow.GUICamera = guiCamera;
        follow.Offset = offset;
        follow.Target = target;
        return widget;
    }

    private Transform ShowAt(Transform prefab, Transform parent) {
        Transform widget = Pool.Spawn(prefab);
        widget.parent = parent;
        widget.localPosition = Vector3.zero;
        return widget;
    }

    private void Hide(Transform widget) {
        // Null or already despawned widgets are skipped, so hiding the same widget twice despawns
        // it once.
        if (widget != null && Pool.IsSpawned(widget)) {
            // Moving the widget under the pool's group first means that destroying its old parent
            // later no longer destroys the pooled widget.
            widget.parent = Pool.group;
            Pool.Despawn(widget);
        }
    }

    public Transform ShowToolTip(Transform prefab, Transform target, Vector2 offset) {
        return ShowOver(prefab, target, offset);
    }

    public void HideToolTip(Transform toolTipWindow) {
        Hide(toolTipWindow);
    }

    public SelectionRing ShowSelectionRing(Transform parent) {
        return ShowAt(selectionRingPrefab, parent).GetComponent<SelectionRing>();
    }

    // the ring tells whether the request would be taken now
    public SelectionRing ShowSelectionRing(Transform parent, LevelControlRequestSource source) {
        SelectionRing ring = ShowSelectionRing(parent);
        // Acceptability is checked once when the ring is shown; the sprite stays the same if it
        // later changes.
        bool acceptable = ObjectManager.LevelControl.IsRequestAcceptable(source);
        ring.GetComponent<UISprite>().spriteName = acceptable ? acceptableRingSpriteName : unacceptableRingSpriteName;
        return ring;
    }

    public void HideSelectionRing(SelectionRing ring) {
        Hide(ring.transform);
    }

    public void ShowFocusSpot(Vector2 guiPosition, Vector3 scale) {
        focusSpot.gameObject.SetActive(true);
        // Any target from an earlier ShowFocusSpot call is cleared before the fixed position is
        // set.
        focusSpot.guiFollow.Target = null;
        focusSpot.transform.position = guiPosition;
        focusSpot.transform.localScale = scale;
    }

    public void ShowFocusSpot(Transform target, Vector2 offset, Vector3 scale) {
        focusSpot.gameObject.SetActive(true);
        focusSpot.guiFollow.GUICamera = guiCamera;
        focusSpot.guiFollow.Offset = offset;
        focusSpot.guiFollow.Target = target;
        focusSpot.transform.localScale = scale;
        focusSpot.ShowFocusSpot(target);
    }

    public void HideFocusSpot() {
        // The spot's own hide step runs before its GameObject is deactivated.
        focusSpot.HideFocusSpot();
        focusSpot.gameObject.SetActive(false);
    }

    public InfoProgress ShowInfoProgress(float time, Transform parent, ITimeService timeService) {
        return StartProgress(ShowAt(infoProgressPrefab, parent), time, timeService);
    }

    public InfoProgress ShowInfoProgress(float time, Transform target, Vector2 offset, ITimeService timeService) {
        return StartProgress(ShowOver(infoProgressPrefab, target, offset), time, timeService);
    }

    private InfoProgress StartProgress(Transform widget, float time, ITimeService timeService) {
        InfoProgress progress = widget.GetComponent<InfoProgress>();
        progress.TimeService = timeService;
        // Every progress widget is set to fill and given the caller's time service before its
        // timer starts.
        progress.Filling = true;
        progress.StartProgress(time);
        return progress;
    }

    public void ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE type, int amount, Transform target) {
        ShowResourceInfoLabelAtTransform(type, amount, target, "+");
    }

    public void ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE type, int amount, Transform target, string prefix) {
        ShowResourceInfoLabelAtTransform(type, amount, target, prefix, Vector2.zero);
    }

    public void ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE type, int amount, Transform target, string prefix, Vector2 offset) {
        Transform widget = ShowOver(resourceInfoLabelPrefab, target, offset);
        // For WOOD (value 1) and amount 5 with the default prefix, the first child sprite shows
        // "WoodIcon" and the label reads "+5".
        widget.GetComponentInChildren<UISprite>().spriteName = resourceIconNames[(int) type];
        ResourceInfoLabel label = widget.GetComponent<ResourceInfoLabel>();
        label.SetText(prefix + amount);
        label.StartTimer();
    }

    public IconGrid ShowWorkerIconGrid(Transform target, Vector2 offset) {
        return ShowOver(workerIconGridPrefab, target, offset).GetComponent<IconGrid>();
    }

    public void HideWorkerIconGrid(IconGrid grid) {
        Hide(grid.transform);
    }

    public WorkIcon ShowWorkIcon(Transform target, Vector2 offset) {
        return ShowOver(workIconPrefab, target, offset).GetComponent<WorkIcon>();
    }

    public void HideWorkIcon(Transform icon) {
        Hide(icon);
    }

    public Transform ShowTaskQueuedIcon(Transform target, Vector2 offset, bool fightable) {
        // Fightable tasks get their own queued icon prefab.
        return ShowOver(fightable ? fightTaskQueuedIconPrefab : taskQueuedIconPrefab, target, offset);
    }

    public void HideTaskQueuedIcon(Transform icon) {
        Hide(icon);
    }

    // it hides itself after a while (TaskRejectedIcon)
    public void ShowTaskRejectedIcon(Transform target) {
        // No reference to the spawned icon is kept here.
        ShowOver(taskRejectedIconPrefab, target, Vector2.zero);
    }

    public void HideTaskRejectedIcon(Transform icon) {
        Hide(icon);
    }
}
