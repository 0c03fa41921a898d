/*
 * GameUtils
 * 
 * This class contains often needed methods.
 */

using UnityEngine;

/// <summary>
/// Static helpers: device checks that each return false, and level-time formatting.
/// </summary>
public class GameUtils {
	
	// --- DEVICE-CHECKS
	
	public static bool IsOnIPhone {
		get { return false; }
	}
	
	public static bool IsOnIPad {
		get { return false; }
	}
	
	public static bool IsOnIPodTouch {
		get { return false; }
	}
	
	/// <summary>
	/// Is it a 3GS or 4?
	/// </summary>
	public static bool IsOldDevice{
		get { return false; }
	}
	
	/// <summary>
	/// Because every device check returns false, this always yields iDevice.
	/// </summary>
	public static string DeviceName {
		get {
			if(IsOnIPhone) 
				return "iPhone";
			
			if(IsOnIPad)
				return "iPad";
			
			if(IsOnIPodTouch)
				return "iPodTouch";
			
			return "iDevice";
		}
	}
	
	public static bool iOS {
		get { return false; }
	}

	// ------------------------------------------------------------------
	// LEVEL/PLAY/GAME-RELATED
	
	public static string LvlTimeToString(float totalSeconds) {
		// Rounds to tenths of a second: 12.34 becomes 123 and then 12.3, giving "12.3s". A whole
		// value prints without a decimal, so 5.0 gives "5s".
		int val = Mathf.RoundToInt(totalSeconds * 10.0f);
		float newSecVal = val / 10.0f;
		return (newSecVal + "s");
	}
}
