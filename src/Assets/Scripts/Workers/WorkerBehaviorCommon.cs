using UnityEngine;

public class WorkerBehaviorCommon : WorkerBehavior {

	public override void IdleWaitAndGoHome(float delay) {
		// Clearing the source means RequestCancel ignores this worker while it idles and goes
		// home.
		actualSource = null;
		
		IWorkerAction action = Services.WorkerActions.CreateIdleGoHomeAction(delay, ObjectManager.LevelManager.BonusTypeLvl);
		SetCurrentAction(action);
	}

	public override void GoHomeAndReward(ResourceContainer reward) {
		actualSource = null;	// we don't want to cancel the action if a worker is cancelled while going home

		IWorkerAction action = Services.WorkerActions.CreateGoHomeAndRewardAction(reward);
		SetCurrentAction(action);
	}	
}
