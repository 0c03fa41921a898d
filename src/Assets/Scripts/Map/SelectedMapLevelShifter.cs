/*
 * Each time a level is selected, enables or disables this UIButton, depending on whether a step in
 * the directionForward direction is allowed.
 */
using UnityEngine;

public class SelectedMapLevelShifter : MonoBehaviour
{
    private UIButton button;
    public bool directionForward = true;

    void Start()
    {
        button = GetComponent<UIButton>();

        NotificationCenter.DefaultCenter.AddObserver(
                gameObject, "MapLevelButtonSelected");
    }

    private void MapLevelButtonSelected()
    {
        bool canShift = directionForward ?
            MapManager.Instance.CanNextLevelBeSelected() :
            MapManager.Instance.CanPreviousLevelBeSelected();

        button.isEnabled = canShift;
    }
}
