/*
 * Toggles the scene's `FPSGraphC`; the first use enables it, because `fpsEnabled` starts false.
 */
using UnityEngine;

public class FPSToggleCheat : AbstractCheat {

	private bool fpsEnabled;

	protected override void ExecuteCheat() {
		fpsEnabled = !fpsEnabled;
		FPSGraphC fps = (FPSGraphC)FindObjectOfType(typeof(FPSGraphC));
		fps.enabled = fpsEnabled;
	}
}
