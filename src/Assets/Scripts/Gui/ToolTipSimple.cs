/*
 * Shows a tool tip window on long press and hides it on tap or any finger lift; its contents are
 * filled by whatever delegate is assigned to toolTipWindowRefresher.
 */
using UnityEngine;

public class ToolTipSimple : MonoBehaviour 
{
	public Transform toolTipPrefab;
	private Transform toolTipWindow;

	public delegate void OnRefreshToolTip( Transform ttW );
	public OnRefreshToolTip toolTipWindowRefresher;

	public Vector2 offset;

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

		// Hiding first ensures only one window belongs to this component.
		HideToolTip();
		toolTipWindow = Services.GUI.ShowToolTip( toolTipPrefab, transform, offset );
		RefreshToolTipWindow();
	}
	
	private void HideToolTip()
	{
		if( toolTipWindow != null )
		{
			Services.GUI.HideToolTip( toolTipWindow );
			toolTipWindow = null;
		}
	}
	
	private void RefreshToolTipWindow()
	{
		// Without a refresher the window keeps the prefab's contents unchanged.
		if( toolTipWindow != null && toolTipWindowRefresher != null )
		{
			toolTipWindowRefresher( toolTipWindow );
		}
	}
}
