/*
 * Shows a selection ring on this object while the pointer hovers over it, provided the request
 * source reports it interactive and the scene is not exiting. The ring is rebuilt after a click,
 * on global selection requests and on resource or worker-idle notifications, so its look follows
 * current interactivity; global deselection and disabling remove it.
 */
using UnityEngine;
using System.Collections;

[RequireComponent( typeof(LevelControlRequestSource) )]
public class RingSelectable : MonoBehaviour 
{
	public Transform selectionRingParent;

	private SelectionRing ring;
	private LevelControlRequestSource rSource;
	private bool isMouseOver;

	private void Start()
	{
		// With no ring parent assigned, the ring attaches to this object's own transform.
		if( selectionRingParent == null )
		{
			selectionRingParent = transform;
		}
		rSource = GetComponent<LevelControlRequestSource>();
	}

	private void OnEnable()
	{
		NotificationCenter.DefaultCenter.AddObserver( gameObject, "GlobalSelectionRequested" );
		NotificationCenter.DefaultCenter.AddObserver( gameObject, "GlobalDeselectionRequested" );
		RegisterOnResourceChange();
	}
	
	private void OnDisable()
	{
		NotificationCenter.DefaultCenter.RemoveObserver( gameObject, "GlobalSelectionRequested" );
		NotificationCenter.DefaultCenter.RemoveObserver( gameObject, "GlobalDeselectionRequested" );
		UnregisterOnResourceChange();
		HideRing();
	}

	private void GlobalSelectionRequested()
	{
		HideRing();
		ShowRing();
	}

	private void GlobalDeselectionRequested()
	{
		HideRing();
	}

	private void OnMouseUp()
	{
		// A release counts only if the pointer is still over the object.
		if( isMouseOver )
		{
			RefreshRing();
		}
	}

	private void RefreshRing()
	{
		StartCoroutine( RefreshRingCoroutine() );
	}

	/// <summary>
	/// Waits 0.05 seconds, then rebuilds only when a ring is currently shown, so notifications
	/// redraw an existing ring and never create one.
	/// </summary>
	private IEnumerator RefreshRingCoroutine()
	{
		yield return new WaitForSeconds( 0.05f );

		if( ring != null )
		{
			HideRing();
			ShowRing();
		}
	}

	private void OnMouseEnter()
	{
		isMouseOver = true;
		HideRing();
		ShowRing();
	}

	private void OnMouseExit()
	{
		isMouseOver = false;
		HideRing();
	}

	/// <summary>
	/// Clearing the field marks that no ring is shown, which RefreshRingCoroutine and repeated
	/// HideRing calls rely on.
	/// </summary>
	private void HideRing()
	{
		if( ring != null )
		{
			Services.GUI.HideSelectionRing( ring );
			ring = null;
		}
	}

	private void ShowRing()
	{
		if( Services.Scene.SceneExitting )
		{
			return;
		}
		
		// When the source is not interactive no ring is created, so a Hide followed by Show leaves
		// the object without a ring.
		if( !rSource.IsInteractive() )
		{
			return;
		}

		ring = Services.GUI.ShowSelectionRing( selectionRingParent, rSource );
	}

	/// <summary>
	/// These observers stay registered for the whole time the component is enabled, not only while
	/// hovered.
	/// </summary>
	private void RegisterOnResourceChange()
	{
		NotificationCenter.DefaultCenter.AddObserver( this.gameObject, "FoodAmountChanged" );
		NotificationCenter.DefaultCenter.AddObserver( this.gameObject, "WoodAmountChanged" );
		NotificationCenter.DefaultCenter.AddObserver( this.gameObject, "GoldAmountChanged" );
		NotificationCenter.DefaultCenter.AddObserver( this.gameObject, "ManaAmountChanged" );
		NotificationCenter.DefaultCenter.AddObserver( this.gameObject, "WorkerIdle" );
		NotificationCenter.DefaultCenter.AddObserver( this.gameObject, "WorkerNonIdle" );
	}
	
	private void UnregisterOnResourceChange()
	{
		NotificationCenter.DefaultCenter.RemoveObserver( this.gameObject, "FoodAmountChanged" );
		NotificationCenter.DefaultCenter.RemoveObserver( this.gameObject, "WoodAmountChanged" );
		NotificationCenter.DefaultCenter.RemoveObserver( this.gameObject, "GoldAmountChanged" );
		NotificationCenter.DefaultCenter.RemoveObserver( this.gameObject, "ManaAmountChanged" );
		NotificationCenter.DefaultCenter.RemoveObserver( this.gameObject, "WorkerIdle" );
		NotificationCenter.DefaultCenter.RemoveObserver( this.gameObject, "WorkerNonIdle" );
	}
	
	private void FoodAmountChanged( NotificationCenter.Notification n )
	{
		RefreshRing();
	}
	
	private void WoodAmountChanged( NotificationCenter.Notification n )
	{
		RefreshRing();
	}
	
	private void GoldAmountChanged( NotificationCenter.Notification n )
	{
		RefreshRing();
	}
	
	private void ManaAmountChanged( NotificationCenter.Notification n )
	{
		RefreshRing();
	}
	
	private void WorkerIdle( NotificationCenter.Notification n )
	{
		RefreshRing();
	}
	
	private void WorkerNonIdle( NotificationCenter.Notification n )
	{
		RefreshRing();
	}
}
