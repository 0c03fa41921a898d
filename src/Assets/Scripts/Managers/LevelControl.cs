/*
 * Decides whether tapped request sources are taken: a source must be interactive, on a reachable
 * vertex and within the resource and worker requirements, and taking it pays resources, marks a
 * worker planned and applies the worker requirements. RequestsDisabled blocks every source except
 * RequestsDisabledException, and switching it on cancels pending requests. Rewards add resources,
 * show a label for each positive amount and post a notification.
 */
using UnityEngine;

public class LevelControl : MonoBehaviour {

	/// <summary>
	/// LevelControl itself reads only GameObject, Vertex, IsInteractive and WorkerPlanned; the
	/// whole source is also passed to the resource and worker requirement checks.
	/// </summary>
	public interface ILevelControlRequestSource : IMicroActionTask {
		GameObject GameObject { get; }
		GraphVertex Vertex { get; }
		bool Requirements { get; }
		ResourceContainer RequirementsContainer { get; }
		WORKER_ACTION_TYPE ActionType { get; }
		bool Fightable { get; }
		Bandit Bandit { get; }
		WORKER_TYPE WorkerType { get; }
		bool Finished { get; }
		bool Valid { get; }
		bool IsInteractive();
		void WorkerPlanned();
		void WorkerAccepted(Worker worker);
		void RequestCancel(Worker worker);
	}

	private bool requestsDisabled;
	private ILevelControlRequestSource requestsDisabledException;

	public bool RequestsDisabled {
		get { return requestsDisabled; }
		set {
			// Cancelling happens only on the switch from enabled to disabled, not when true is set
			// again.
			if (value && !requestsDisabled) {
				CancelRequests();
			}
			requestsDisabled = value;
		}
	}

	public ILevelControlRequestSource RequestsDisabledException {
		get { return requestsDisabledException; }
		set { requestsDisabledException = value; }
	}

	// the request could be taken now if a worker were free: it is interactive, a worker can reach it and the resources suffice
	public bool CanRequestBeAcceptable(ILevelControlRequestSource source) {
		return source.IsInteractive() && source.Vertex.Reachable && ObjectManager.Resources.RequirementsMet(source);
	}

	public bool IsRequestAcceptable(ILevelControlRequestSource source) {
		// This check comes first, so while requests are disabled no other test runs for any other
		// source.
		if (RequestsDisabled && source != RequestsDisabledException) {
			return false;
		}
		return CanRequestBeAcceptable(source) && ObjectManager.Workers.RequirementsMet(source);
	}

	// a tapped request: taken when acceptable, its requirements paid and a worker sent or queued
	public bool HandleRequest(ILevelControlRequestSource source) {
		if (!IsRequestAcceptable(source)) {
			Services.GUI.ShowTaskRejectedIcon(source.GameObject.transform);
			return false;
		}
		// Resources are paid before WorkerPlanned and the worker step; RefundRequest passes the
		// same source to RefundRequirements to give them back.
		ObjectManager.Resources.ApplyRequirements(source);
		source.WorkerPlanned();
		ObjectManager.Workers.ApplyRequirements(source);
		return true;
	}

	public void RefundRequest(ILevelControlRequestSource source) {
		ObjectManager.Resources.RefundRequirements(source);
	}

	public void Reward(ResourceContainer reward, Transform at) {
		Reward(reward, at, Vector2.zero);
	}

	public void Reward(ResourceContainer reward, Transform at, Vector2 offset) {
		ObjectManager.Resources.ApplyResourceContainer(reward);
		ShowRewardLabel(INGAME_RESOURCE_TYPE.FOOD, reward.Food, at, offset);
		ShowRewardLabel(INGAME_RESOURCE_TYPE.WOOD, reward.Wood, at, offset);
		ShowRewardLabel(INGAME_RESOURCE_TYPE.GOLD, reward.Gold, at, offset);
		ShowRewardLabel(INGAME_RESOURCE_TYPE.MANA, reward.Mana, at, offset);
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "LevelControlReward", reward);
	}

	private void ShowRewardLabel(INGAME_RESOURCE_TYPE type, int amount, Transform at, Vector2 offset) {
		// Zero amounts get no label: a reward of 5 food and 0 wood shows only "+5" beside the food
		// icon.
		if (amount > 0) {
			Services.GUI.ShowResourceInfoLabelAtTransform(type, amount, at, "+", offset);
		}
	}

	// requests planned, or accepted by a worker not yet working, are cancelled and refunded; they may be planned again
	private void CancelRequests() {
		ObjectManager.Workers.RemoveAllRequests();
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "PlannedRequestsCancelled");
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "AcceptedNonWorkingRequestsCancelled");
	}
}
