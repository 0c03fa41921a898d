/*
 * Shows a requirements tool tip for the object's request source on long press and hides it when a
 * finger lifts. While shown it listens for resource amount changes and rebuilds the window, using
 * gradual requirements when that component exists and the plain requirement and reward containers
 * otherwise. A tap hides it after a short delay if the source is no longer tool-tip interactive.
 */
using UnityEngine;
using System.Collections;

public class ToolTip : MonoBehaviour 
{
	private LevelControlRequestSource rSource;
	private GradualResourceRequirements gRR;

	public LevelControlRequestSource RSource
	{
		get
		{
			if( rSource == null )
			{
				rSource = GetComponent<LevelControlRequestSource>();
			}
			return rSource;
		}
	}
	
	/// <summary>
	/// A missing component leaves the field null, so the lookup repeats on every access and
	/// RefreshToolTipWindow falls back to the containers.
	/// </summary>
	public GradualResourceRequirements GRR
	{
		get
		{
			if( gRR == null )
			{
				gRR = RSource.GetComponent<GradualResourceRequirements>();
			}
			return gRR;
		}
	}

	public Transform toolTipPrefab;
	private Transform toolTipWindow;

	public string toolTipTitleKey;

	public Vector2 offset;

	private void OnDisable()
	{
		HideToolTip();
		UnregisterOnResourceChange();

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

	/// <summary>
	/// Any finger lifting hides the tool tip, since the handler ignores its arguments.
	/// </summary>
	void HandleFingerGesturesOnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
	{
		HideToolTip();
	}

	private void OnTap()
	{
		StartCoroutine( OnTapCoroutine() );
	}

	private IEnumerator OnTapCoroutine()
	{
		// Interactivity is read 0.05 seconds after the tap, not at the tap itself.
		yield return new WaitForSeconds( 0.05f );

		if( !RSource.IsToolTipInteractive() )
		{
			HideToolTip();
		}
	}

	private void ShowToolTip()
	{
		if( Services.Scene.SceneExitting )
		{
			return;
		}

		if( RSource.IsToolTipInteractive() )
		{
			// Any previous window is hidden first so this component owns at most one window.
			HideToolTip();
			toolTipWindow = Services.GUI.ShowToolTip( toolTipPrefab, transform, offset );
			RefreshToolTipWindow();
			// Registration happens on each show; observers are removed only in OnDisable, and
			// after a hide the handlers do nothing because the window field is null.
			RegisterOnResourceChange();
		}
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
		if( toolTipWindow != null )
		{
			ToolTipWindow ttW = toolTipWindow.GetComponent<ToolTipWindow>();
			
			if( ttW != null )
			{
				if( GRR != null )
				{
					ttW.Refresh( GRR, toolTipTitleKey );
				}
				else
				{
					ttW.Refresh( RSource.RequirementsContainer, RSource.RewardContainer, toolTipTitleKey );
				}
			}
		}
	}

	private void RegisterOnResourceChange()
	{
		NotificationCenter.DefaultCenter.AddObserver( this.gameObject, "FoodAmountChanged" );
		NotificationCenter.DefaultCenter.AddObserver( this.gameObject, "WoodAmountChanged" );
		NotificationCenter.DefaultCenter.AddObserver( this.gameObject, "GoldAmountChanged" );
		NotificationCenter.DefaultCenter.AddObserver( this.gameObject, "ManaAmountChanged" );
	}
	
	private void UnregisterOnResourceChange()
	{
		NotificationCenter.DefaultCenter.RemoveObserver( this.gameObject, "FoodAmountChanged" );
		NotificationCenter.DefaultCenter.RemoveObserver( this.gameObject, "WoodAmountChanged" );
		NotificationCenter.DefaultCenter.RemoveObserver( this.gameObject, "GoldAmountChanged" );
		NotificationCenter.DefaultCenter.RemoveObserver( this.gameObject, "ManaAmountChanged" );
	}
	
	private void FoodAmountChanged( NotificationCenter.Notification n )
	{
		RefreshToolTipWindow();
	}

	private void WoodAmountChanged( NotificationCenter.Notification n )
	{
		RefreshToolTipWindow();
	}
	
	private void GoldAmountChanged( NotificationCenter.Notification n )
	{
		RefreshToolTipWindow();
	}
	
	private void ManaAmountChanged( NotificationCenter.Notification n )
	{
		RefreshToolTipWindow();
	}
}
