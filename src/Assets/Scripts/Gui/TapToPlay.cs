/*
 * Holds the level on a tap-to-play screen once "DialogIsOver" arrives: pauses the clock, blocks
 * level control requests, enables the panel and listens for gestures. A first-finger tap or any
 * swipe undoes this, destroys the panel and posts "TapToPlayTapped".
 */
using UnityEngine;

public class TapToPlay : MonoBehaviour 
{
	public UIPanel panelToDisable;

	private bool shown;

	private void OnEnable()
	{
		NotificationCenter.DefaultCenter.AddObserver( gameObject, "DialogIsOver" );
	}

	private void DialogIsOver()
	{
		// The observer is removed on first delivery, so the screen appears at most once per
		// enable.
		NotificationCenter.DefaultCenter.RemoveObserver( gameObject, "DialogIsOver", true );
		Show();
	}

	private void Show()
	{
		// The shown flag keeps Show and Hide from running twice in a row.
		if( shown )
		{
			return;
		}

		RegisterTap();
		ObjectManager.LevelControl.RequestsDisabled = true;
		Services.Clock.Pause = true;
		panelToDisable.enabled = true;

		shown = true;
	}

	private void Hide()
	{
		if( !shown )
		{
			return;
		}

		UnregisterTap();
		ObjectManager.LevelControl.RequestsDisabled = false;
		Services.Clock.Pause = false;
		if( panelToDisable != null && panelToDisable.gameObject != null )
		{
			Destroy( panelToDisable.gameObject );
		}
		shown = false;
	}

	void HandleFingerGesturesOnFingerTap(int fingerIndex, Vector2 fingerPos)
	{
		if (fingerIndex == 0)
		{
			Hide();
			NotificationCenter.DefaultCenter.PostNotification( NotificationCenter.Notification.Create( gameObject, "TapToPlayTapped" ) );
		}
	}

	void HandleFingerGesturesOnSwipe(Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
	{
		Hide();
		NotificationCenter.DefaultCenter.PostNotification( NotificationCenter.Notification.Create( gameObject, "TapToPlayTapped" ) );
	}

	private void OnDestroy()
	{
		// Removing C# event handlers that were never added has no effect, so this works even when
		// Show never ran.
		UnregisterTap();
	}

	void RegisterTap()
	{
		FingerGestures.OnSwipe += new FingerGestures.SwipeEventHandler(HandleFingerGesturesOnSwipe);
		FingerGestures.OnFingerTap += HandleFingerGesturesOnFingerTap;
	}
	
	void UnregisterTap()
	{
		FingerGestures.OnSwipe -= HandleFingerGesturesOnSwipe;
		FingerGestures.OnFingerTap -= HandleFingerGesturesOnFingerTap;
	}
}
