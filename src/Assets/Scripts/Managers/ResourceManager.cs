/*
 * Stores the player's food, wood, gold and mana. Whenever one of them takes a new value, this
 * object posts the matching AmountChanged notification. Request sources are checked against their
 * requirement container with RequirementsMet, charged with ApplyRequirements and paid back with
 * RefundRequirements. Reward containers are added through ApplyResourceContainer.
 */
using UnityEngine;

public class ResourceManager:MonoBehaviour {
	private int food;
	public int Food{
		get{
			return food;
		}
		set{
			// Assigning the same value posts nothing, so listeners hear only of real changes.
			if(food!=value){
				food=value;
				NotificationCenter.DefaultCenter.PostNotification (this.gameObject, "FoodAmountChanged");
	
			}

		}
	}
	private int wood;
	public int Wood{
		get{
			return wood;
		}
		set{
			if(wood!=value){
				wood=value;
				NotificationCenter.DefaultCenter.PostNotification (this.gameObject, "WoodAmountChanged");
	
			}
		}
	}
	private int gold;
	public int Gold{
		get{
			return gold;
		}
		set{
			if(gold!=value){
				gold=value;
				NotificationCenter.DefaultCenter.PostNotification (this.gameObject, "GoldAmountChanged");
	
			}
		}
	}
	private int mana;
	public int Mana{
		get{
			return mana;
		}
		set{
			if(mana!=value){
				mana=value;
				NotificationCenter.DefaultCenter.PostNotification (this.gameObject, "ManaAmountChanged");
	
			}

		}
	}

	#region GET/SET RESOURCE
	public int GetResource(INGAME_RESOURCE_TYPE type){
		switch(type){
		case INGAME_RESOURCE_TYPE.FOOD:
			return Food;
		case INGAME_RESOURCE_TYPE.WOOD:
			return Wood;
		case INGAME_RESOURCE_TYPE.GOLD:
			return Gold;
		case INGAME_RESOURCE_TYPE.MANA:
			return Mana;
		// Types outside the four handled ones give 0 with an error.
		default:
			Debug.LogError("Unknown INGAME_RESOURCE_TYPE: "+type);
			return 0;
		}
	}
	public void SetResource(INGAME_RESOURCE_TYPE type,int amount){
		switch(type){
		case INGAME_RESOURCE_TYPE.FOOD:
			Food=amount;
			break;
		case INGAME_RESOURCE_TYPE.WOOD:
			Wood=amount;
			break;
		case INGAME_RESOURCE_TYPE.GOLD:
			Gold=amount;
			break;
		case INGAME_RESOURCE_TYPE.MANA:
			Mana=amount;
			break;
		default:
			Debug.LogError("Unknown INGAME_RESOURCE_TYPE: "+type);
			break;
		}
	}
	#endregion
	
	public bool RequirementsMet(LevelControl.ILevelControlRequestSource source){
		if(!source.Requirements){
			return true;
		}
		
		// Each amount must cover its own requirement; for example, Food 5 against a requirement of
		// 6 fails even when the other three are met.
		return Food>=source.RequirementsContainer.Food &&
			Wood>=source.RequirementsContainer.Wood &&
			Gold>=source.RequirementsContainer.Gold &&
			Mana>=source.RequirementsContainer.Mana;
	}
	public void ApplyRequirements(LevelControl.ILevelControlRequestSource source){
		if(source.Requirements){
			// Whether this subtracts depends on the container's own ResourceType, not on this
			// method.
			ApplyResourceContainer(source.RequirementsContainer);
		}
	}
	public void RefundRequirements(LevelControl.ILevelControlRequestSource source){
		if(source.Requirements){
			// Each += goes through a setter, so up to four notifications fire, one per amount that
			// changes.
			Food+=source.RequirementsContainer.Food;
			Wood+=source.RequirementsContainer.Wood;
			Gold+=source.RequirementsContainer.Gold;
			Mana+=source.RequirementsContainer.Mana;
		}
	}

	public void ApplyResourceContainer(ResourceContainer rContainer){
		// Nothing here keeps amounts from going below zero; RequirementsMet is the check for that.
		// Example: Food 10 with a requirement of 3 leaves 7.
		if(rContainer.ResourceType==ResourceContainer.RESOURCE_CONTAINER_TYPE.REQUIREMENT){//Applying resource requirements
			Food-=rContainer.Food;
			Wood-=rContainer.Wood;
			Gold-=rContainer.Gold;
			Mana-=rContainer.Mana;
		}else{//Rewarding
			Food+=rContainer.Food;
			Wood+=rContainer.Wood;
			Gold+=rContainer.Gold;
			Mana+=rContainer.Mana;
		}
	}

	public ResourceParam GetResourceParamsOfType(RESOURCE_TYPE resourceType){
		return ResourceConfigurator.Instance.GetResourceParamsOfType(resourceType);
	}
}
