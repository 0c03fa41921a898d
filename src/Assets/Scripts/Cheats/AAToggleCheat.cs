/*
 * Turns the scene's `AntialiasingAsPostEffect` off and back on on alternate uses, starting from
 * enabled.
 */
using UnityEngine;

public class AAToggleCheat : AbstractCheat {

	private bool aaEnabled = true;

	protected override void ExecuteCheat() {
		aaEnabled = !aaEnabled;
		AntialiasingAsPostEffect aa = (AntialiasingAsPostEffect)FindObjectOfType(typeof(AntialiasingAsPostEffect));
		aa.enabled = aaEnabled;
	}
}
