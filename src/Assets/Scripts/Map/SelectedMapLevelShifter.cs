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
        bool enabled = directionForward ?
            MapManager.Instance.CanNextLevelBeSelected() :
            MapManager.Instance.CanPreviousLevelBeSelected();

        button.isEnabled = enabled;
    }
}
