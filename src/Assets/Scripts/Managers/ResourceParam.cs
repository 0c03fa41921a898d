/*
 * Holds inspector-editable settings keyed by a RESOURCE_TYPE: a reward flag, two on-done flags and
 * a pool name, each with a plain getter and setter. All three flags default to true and the pool
 * name to an empty string. ResourceConfigurator adds one of these for any type that is missing.
 */
using UnityEngine;

public class ResourceParam : MonoBehaviour {
	
	#region Type
	[SerializeField]
	private RESOURCE_TYPE type;
	public RESOURCE_TYPE Type{
		get{
			return type;
		}
		set{
			type=value;
		}
	}
	#endregion
	#region Reward
	[SerializeField]
	private bool rewardOnDone=true;
	public bool RewardOnDone{
		get{
			return rewardOnDone;
		}
		set{
			rewardOnDone=value;
		}
	}
	#endregion
	#region Despawn
	#region Despawn On Done
	[SerializeField]
	private bool despawnOnDone=true;
	public bool DespawnOnDone{
		get{
			return despawnOnDone;
		}
		set{
			despawnOnDone=value;
		}
	}
	#endregion
	#region Despawn Pool Name
	[SerializeField]
	private string despawnPoolName=string.Empty;
	public string DespawnPoolName{
		get{
			return despawnPoolName;
		}
		set{
			despawnPoolName=value;
		}
	}
	#endregion
	#region Destroy On Done
	[SerializeField]
	private bool destroyOnDone=true;
	public bool DestroyOnDone{
		get{
			return destroyOnDone;
		}
		set{
			destroyOnDone=value;
		}
	}
	#endregion
	#endregion
}
