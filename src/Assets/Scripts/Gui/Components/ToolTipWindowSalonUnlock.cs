/*
 * Writes the required star count as text into one label.
 */
using UnityEngine;

public class ToolTipWindowSalonUnlock : MonoBehaviour
{
	public UILabel starsNeededLabel;

	public void Refresh(int starsNeeded)
	{
		starsNeededLabel.text = ""+starsNeeded;
	}
}
