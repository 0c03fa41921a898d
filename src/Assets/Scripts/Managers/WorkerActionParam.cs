/*
 * Stores the duration and worker animation for one WORKER_ACTION_TYPE. Harvest types also follow
 * the fast-harvest spell notifications. When a spell starts, TimeToPerform becomes the value saved
 * in Start times the spell's timeMultiplier. When the spell ends, the saved value comes back.
 */
using UnityEngine;

public class WorkerActionParam : MonoBehaviour {
	
	#region Type
	[SerializeField]
	private WORKER_ACTION_TYPE type;
	public WORKER_ACTION_TYPE Type{
		get{
			return type;
		}
		set{
			type=value;
		}
	}
	#endregion
	#region Time to perform
	/// <summary>
	/// Snapshot of timeToPerform taken in Start; every spell start and end works from it, so
	/// repeated starts do not compound. Example: 2 with a multiplier of 0.5 gives 1 each time.
	/// </summary>
	private float originalTimeToPerform;
	[SerializeField]
	private float timeToPerform=0.1f;
	public float TimeToPerform{
		get{
			return timeToPerform;
		}
		set{
			timeToPerform=value;
		}
	}
	#endregion
	#region Worker animation type 
	[SerializeField]
	private WORKER_ANIMATION_TYPE workerAnimationType=WORKER_ANIMATION_TYPE.WALK;
	public WORKER_ANIMATION_TYPE WorkerAnimationType{
		get{
			return workerAnimationType;
		}
		set{
			workerAnimationType=value;
		}
	}
	#endregion
	
	#region UNITY METHODS
	void Start() {
		// A value set through TimeToPerform after this point is replaced by this snapshot on the
		// next spell end.
		originalTimeToPerform=TimeToPerform;
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "FastHarvestSpellStarted");
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "FastHarvestSpellEnded");
	}
	
	void OnEnable() {
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "FastHarvestSpellStarted");
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "FastHarvestSpellEnded");
	}
	
	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "FastHarvestSpellStarted");
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "FastHarvestSpellEnded");
	}
	#endregion
	
	bool IsHarvest() {
		return 
			type==WORKER_ACTION_TYPE.HARVEST_EASY  ||
			type==WORKER_ACTION_TYPE.HARVEST_MEDIUM||
			type==WORKER_ACTION_TYPE.HARVEST_HARD  ;
	}
	
	void FastHarvestSpellStarted(NotificationCenter.Notification n) {
		if(IsHarvest()){
			// The notification data must be a FastHarvestSpell, or the cast throws.
			float multiplier=((FastHarvestSpell)n.Data).timeMultiplier;
			TimeToPerform=originalTimeToPerform*multiplier;
		}
	}

	void FastHarvestSpellEnded(NotificationCenter.Notification n) {
		if(IsHarvest()){
			TimeToPerform=originalTimeToPerform;
		}
	}
}
