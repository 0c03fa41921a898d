/*
 * Keeps one scene-wide set of ResourceParam components, one per RESOURCE_TYPE, reachable through
 * the static Instance. The set is built lazily on the first read of ResourceParameters. The
 * components on this object are gathered, and any missing type gets a new component with default
 * settings and a warning. The array is then read again so it includes the new components.
 */
using UnityEngine;

public class ResourceConfigurator : MonoBehaviour {
	
	#region Singleton
	static ResourceConfigurator instance;
	public static ResourceConfigurator Instance{
		get{
			return instance;
		}
	}
	#endregion
	#region ResourceParams
	ResourceParam[] resourceParameters;
	public ResourceParam[] ResourceParameters{
		get{
			if(resourceParameters==null){
				CheckParams();
			}
			return resourceParameters;
		}
	}
	#endregion
	
	#region UNITY METHODS
	void Awake() {
		// The first instance to wake keeps the slot; later ones only log a warning.
		if(instance==null){
			instance=this;
		}	
		else{
			Debug.LogWarning("Only one instance of ResourceConfigurator is acceptable!");
		}
	}
	void OnDestroy() {
		instance=null;
	}
	#endregion
	
	
	#region PARAMS SETTINGS
	void CheckParams() {
		resourceParameters=this.GetComponents<ResourceParam>();
		CheckParam(RESOURCE_TYPE.COLLECTABLE_ITEM);
		CheckParam(RESOURCE_TYPE.OBSTACLE);
		CheckParam(RESOURCE_TYPE.MINABLE_ITEM);
		CheckParam(RESOURCE_TYPE.BUILDABLE_ITEM);
		CheckParam(RESOURCE_TYPE.LUMBERABLE_ITEM);
		CheckParam(RESOURCE_TYPE.SPELL_CASTING_ITEM);
		CheckParam(RESOURCE_TYPE.FIGHTABLE_ITEM);
		CheckParam(RESOURCE_TYPE.NO_ACTION_REWARD_ON_DONE_ITEM);
		CheckParam(RESOURCE_TYPE.NO_ACTION_REWARD_ON_HOUSED_ITEM);
		CheckParam(RESOURCE_TYPE.ONE_TIME_COLLECTABLE_ITEM);

		
		resourceParameters=this.GetComponents<ResourceParam>();//reload in case any new param was made while checking
	}
	void CheckParam(RESOURCE_TYPE type) {
		if(!ParamExists(type)){
			CreateParam(type);
			Debug.LogWarning("New ResourceParam was created for: "+type.ToString());
		}
	}
	bool ParamExists(RESOURCE_TYPE type) {
		// Searches the array taken at the start of CheckParams, which is enough because each type
		// is checked only once.
		foreach(ResourceParam param in resourceParameters){
			if(param.Type==type){
				return true;
			}
		}
		return false;
	}
	void CreateParam(RESOURCE_TYPE type) {
		ResourceParam param=this.gameObject.AddComponent<ResourceParam>();
		param.Type=type;
	}
	#endregion


	/// <summary>
	/// Returns the first component of the type; since CheckParams fills every listed type, the null
	/// path is reached only by types outside that list.
	/// </summary>
	public ResourceParam GetResourceParamsOfType(RESOURCE_TYPE resourceType){
		foreach(ResourceParam param in ResourceParameters){
			if(param.Type==resourceType){
				return param;
			}
		}
		Debug.LogError("No ResourceParam was found for RESOURCE_TYPE: "+resourceType);
		return null;
	}
}
