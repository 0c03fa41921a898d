/*
 * Adds `amount` to each of food, wood, gold and mana every time the cheat runs.
 */
using UnityEngine;

public class AddResourcesCheat : AbstractCheat {
	
	public int amount = 20;
	
	protected override void ExecuteCheat() {
		ObjectManager.Resources.Food += amount;
		ObjectManager.Resources.Wood += amount;
		ObjectManager.Resources.Gold += amount;
		ObjectManager.Resources.Mana += amount;
	}
}
