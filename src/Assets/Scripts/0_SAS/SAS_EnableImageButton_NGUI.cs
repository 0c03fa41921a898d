/*
 * Sets the NGUI image button's isEnabled to shouldEnable and finishes at once.
 */
using UnityEngine;
public class SAS_EnableImageButton_NGUI : Abstract_SAS_ScriptAction
{
	public UIImageButton button;
	public bool shouldEnable = true;
	
	protected override void OnLaunch ()
	{
		button.isEnabled = shouldEnable;
		Done ();
	}
}
