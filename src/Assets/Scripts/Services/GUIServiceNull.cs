/*
 * An IGUIService that shows nothing: every Show method returns null or does nothing, and every
 * Hide method ignores its argument. The private constructor leaves Create as the only way to get
 * one.
 */
using UnityEngine;

public class GUIServiceNull : IGUIService {

    private GUIServiceNull() {}

    public static GUIServiceNull Create() {
        return new GUIServiceNull();
    }

    /// <summary>
    /// Callers receive null instead of a widget, so code using the returned value must allow for
    /// null.
    /// </summary>
    public Transform ShowToolTip(Transform prefab, Transform target, Vector2 offset) {
        return null;
    }

    public void HideToolTip(Transform toolTipWindow) {}

    public SelectionRing ShowSelectionRing(Transform parent) {
        return null;
    }

    /// <summary>
    /// The request source is not checked here, unlike the acceptability test in the standard
    /// service.
    /// </summary>
    public SelectionRing ShowSelectionRing(Transform parent, LevelControlRequestSource source) {
        return null;
    }

    public void HideSelectionRing(SelectionRing ring) {}

    public void ShowFocusSpot(Vector2 guiPosition, Vector3 scale) {}

    public void ShowFocusSpot(Transform target, Vector2 offset, Vector3 scale) {}

    public void HideFocusSpot() {}

    /// <summary>
    /// No progress widget is made, so no timer runs and the time service goes unused.
    /// </summary>
    public InfoProgress ShowInfoProgress(float time, Transform parent, ITimeService timeService) {
        return null;
    }

    public InfoProgress ShowInfoProgress(float time, Transform target, Vector2 offset, ITimeService timeService) {
        return null;
    }

    public void ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE type, int amount, Transform target) {}

    public void ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE type, int amount, Transform target, string prefix) {}

    public void ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE type, int amount, Transform target, string prefix, Vector2 offset) {}

    public IconGrid ShowWorkerIconGrid(Transform target, Vector2 offset) {
        return null;
    }

    public void HideWorkerIconGrid(IconGrid grid) {}

    public WorkIcon ShowWorkIcon(Transform target, Vector2 offset) {
        return null;
    }

    public void HideWorkIcon(Transform icon) {}

    public Transform ShowTaskQueuedIcon(Transform target, Vector2 offset, bool fightable) {
        return null;
    }

    public void HideTaskQueuedIcon(Transform icon) {}

    /// <summary>
    /// With this service in place, a request rejected in LevelControl.HandleRequest shows no icon.
    /// </summary>
    public void ShowTaskRejectedIcon(Transform target) {}

    public void HideTaskRejectedIcon(Transform icon) {}
}
