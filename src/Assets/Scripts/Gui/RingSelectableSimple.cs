/*
 * Shows a selection ring while the pointer hovers, with no interactivity check, and removes it on
 * exit, release or tap.
 */
using UnityEngine;

public class RingSelectableSimple : MonoBehaviour 
{
	public Transform selectionRingParent;

	private SelectionRing ring;

	private void OnMouseUp()
	{
		HideRing();
	}

	private void OnTap()
	{
		HideRing();
	}

	private void OnMouseEnter()
	{
		HideRing();
		ShowRing();
	}

	private void OnMouseExit()
	{
		HideRing();
	}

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

		// The ring is parented to selectionRingParent exactly as assigned; no fallback transform
		// is chosen.
		ring = Services.GUI.ShowSelectionRing( selectionRingParent );
	}
}
