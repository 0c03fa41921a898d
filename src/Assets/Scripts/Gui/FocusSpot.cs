/*
 * Holds a GUI follow component and a renderer for a focus spot, with show and hide entry points.
 */
using UnityEngine;

public class FocusSpot : MonoBehaviour
{
    public GuiFollowTarget guiFollow;
    public Renderer focusRenderer;

    public void ShowFocusSpot(Transform target)
    {
    }


    public void HideFocusSpot()
    {
    }
}
