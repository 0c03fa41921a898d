/*
 * Adds `amount` stars to the player on each use.
 */
using UnityEngine;

public class AddStarsCheat : AbstractCheat {
	
	public int amount = 5;
	
	protected override void ExecuteCheat() {
		Player.Instance.StarMoney += amount;
	}
}
