/*
 * Takes `amount` seconds off the level clock on each use.
 */
using UnityEngine;

public class RemoveTimeCheat : AbstractCheat {
	
	public int amount = 30;
	
	protected override void ExecuteCheat() {
		ObjectManager.GameClock.RemoveLvlTime(amount);
	}
}
