/*
 * Script action that logs message to the Unity console at the chosen level, then calls Done at
 * once.
 */
using UnityEngine;
public class SAS_Debug : Abstract_SAS_ScriptAction
{
	public enum DEBUG_LEVEL {
		INFO,
		WARNING,
		ERROR,
	}

	public DEBUG_LEVEL level;
	public string message = "debug message";

	protected override void OnLaunch ()
	{
		switch (level)
		{
		case SAS_Debug.DEBUG_LEVEL.INFO:
			Debug.Log(message);
			break;
		case SAS_Debug.DEBUG_LEVEL.WARNING:
			Debug.LogWarning (message);
			break;
		case SAS_Debug.DEBUG_LEVEL.ERROR:
			Debug.LogError (message);
			break;
		// Reached only for a level value outside the three named ones, such as a cast integer.
		default:
			Debug.LogWarning ("Unknown DEBUG_LEVEL: " + level.ToString() + ". Message: " + message);
			break;
		}
		Done ();
	}
}
