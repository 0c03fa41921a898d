/*
 * Asks the audio controller to play the "ingameMusic" entry again.
 */
using UnityEngine;

public class NextIngameMusicCheat : AbstractCheat {

	protected override void ExecuteCheat() {
		AudioController.PlayMusic("ingameMusic");
	}
}
