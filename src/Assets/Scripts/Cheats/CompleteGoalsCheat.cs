/*
 * Tells the goal manager to report every goal as done.
 */
using UnityEngine;

public class CompleteGoalsCheat : AbstractCheat {

	protected override void ExecuteCheat() {
		ObjectManager.GoalManager.SendAllGoalsDone();
	}
}
