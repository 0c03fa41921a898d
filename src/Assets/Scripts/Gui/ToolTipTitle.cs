/*
 * Shows a titled tool tip on long press and hides it on tap or any finger lift, filling it from
 * titleKey.
 */
using UnityEngine;

public class ToolTipTitle : MonoBehaviour 
{
	public ToolTipWindowTitle toolTipPrefab;
	private ToolTipWindowTitle toolTipWindow;

	public Vector2 offset;

	public string titleKey;

	private void OnDisable()
	{
		HideToolTip();
		
		FingerGestures.OnFingerUp -= HandleFingerGesturesOnFingerUp;
	}
	
	private void OnEnable()
	{
		FingerGestures.OnFingerUp += HandleFingerGesturesOnFingerUp;
	}
	
	private void OnLongPress()
	{
		ShowToolTip();
	}
	
	void HandleFingerGesturesOnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
	{
		HideToolTip();
	}
	
	private void OnTap()
	{
		HideToolTip();
	}
	
	private void ShowToolTip()
	{
		if( Services.Scene.SceneExitting )
		{
			return;
		}

		HideToolTip();
		// Refresh and hide both go through the window's ToolTipWindowTitle component; without it
		// the field is null and this component neither refreshes nor later hides the window.
		toolTipWindow = Services.GUI.ShowToolTip( toolTipPrefab.transform, transform, offset ).GetComponent<ToolTipWindowTitle>();
		RefreshToolTipWindow();
	}
	
	private void HideToolTip()
	{
		if( toolTipWindow != null )
		{
			Services.GUI.HideToolTip( toolTipWindow.transform );
			toolTipWindow = null;
		}
	}
	
	private void RefreshToolTipWindow()
	{
		if( toolTipWindow != null )
		{
			toolTipWindow.Refresh( titleKey );
		}
	}
}
