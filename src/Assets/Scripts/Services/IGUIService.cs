/*
 * Shows and hides in-game GUI pieces: tooltips, selection rings, a focus spot, progress displays,
 * resource labels, and worker and task icons. Tooltips, selection rings, worker icon grids and
 * task-queued icons come back from their Show call as the object that their Hide call takes.
 * HideFocusSpot takes no argument.
 */
using UnityEngine;

public interface IGUIService {

    Transform ShowToolTip(Transform prefab, Transform target, Vector2 offset);

    void HideToolTip(Transform toolTipWindow);

    SelectionRing ShowSelectionRing(Transform parent);

    SelectionRing ShowSelectionRing(Transform parent, LevelControlRequestSource source);

    void HideSelectionRing(SelectionRing ring);

    void ShowFocusSpot(Vector2 guiPosition, Vector3 scale);

    void ShowFocusSpot(Transform target, Vector2 offset, Vector3 scale);

    void HideFocusSpot();

    InfoProgress ShowInfoProgress(float time, Transform parent, ITimeService timeService);

    InfoProgress ShowInfoProgress(float time, Transform target, Vector2 offset, ITimeService timeService);

    void ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE type, int amount, Transform target);

    /// <summary>
    /// Each further overload adds to the one before it, first a prefix for the label and then an
    /// offset from the target.
    /// </summary>
    void ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE type, int amount, Transform target, string prefix);

    void ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE type, int amount, Transform target, string prefix, Vector2 offset);

    IconGrid ShowWorkerIconGrid(Transform target, Vector2 offset);

    void HideWorkerIconGrid(IconGrid grid);

    WorkIcon ShowWorkIcon(Transform target, Vector2 offset);

    void HideWorkIcon(Transform icon);

    Transform ShowTaskQueuedIcon(Transform target, Vector2 offset, bool fightable);

    void HideTaskQueuedIcon(Transform icon);

    void ShowTaskRejectedIcon(Transform target);

    void HideTaskRejectedIcon(Transform icon);
}
