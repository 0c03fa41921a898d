/*
 * Sets the NGUI button's isEnabled to shouldEnable and finishes at once.
 */
using UnityEngine;
public class SAS_EnableButton_NGUI : Abstract_SAS_ScriptAction
{
	public UIButton button;
	public bool shouldEnable = true;
	
	protected override void OnLaunch ()
	{
		button.isEnabled = shouldEnable;
		Done ();
	}
}
