using UnityEngine;

public class HaveResourcesFinishCondition : AbstractTutorialFinishCondition 
{
	/// <summary>
	/// Should we check food?
	/// </summary>
	public bool needFood;
	
	/// <summary>
	/// Should we check wood?
	/// </summary>
	public bool needWood;
	
	/// <summary>
	/// Should we check gold?
	/// </summary>
	public bool needGold;
	
	/// <summary>
	/// Should we check mana?
	/// </summary>
	public bool needMana;
	
	/// <summary>
	/// The food amount we are waiting for.
	/// </summary>
	public int foodAmount;
	
	/// <summary>
	/// The wood amount we are waiting for.
	/// </summary>
	public int woodAmount;
	
	/// <summary>
	/// The gold amount we are waiting for.
	/// </summary>
	public int goldAmount;
	
	/// <summary>
	/// The mana amount we are waiting for.
	/// </summary>
	public int manaAmount;

	/// <summary>
	/// Register for changes in the resources.
	/// </summary>
	public void OnShow()
	{
		// If the amounts are already reached, this check unregisters and finishes right away.
		Register();
		// Also check for the condition beforehand
		CheckCondition();
	}

	/// <summary>
	/// These handlers are called by name through NotificationCenter. The notification argument is
	/// unused.
	/// </summary>
	private void FoodAmountChanged(NotificationCenter.Notification n)
	{
		CheckCondition();
	}
	
	private void WoodAmountChanged(NotificationCenter.Notification n)
	{
		CheckCondition();
	}
	
	private void GoldAmountChanged(NotificationCenter.Notification n)
	{
		CheckCondition();
	}
	
	private void ManaAmountChanged(NotificationCenter.Notification n)
	{
		CheckCondition();
	}
	
	private void CheckCondition()
	{
		if (IsConditionMet())
		{
			Unregister();
			TriggerConditionFinished();
		}
	}
	
	private bool IsConditionMet()
	{
		// With no need flag set, the result stays true and the tutorial finishes on show. Example:
		// needWood with woodAmount 50 and Wood 49 gives false.
		bool result = true;
		
		if (needFood)
		{
			result = result && (ObjectManager.Resources.Food >= foodAmount);
		}
		if (needWood)
		{
			result = result && (ObjectManager.Resources.Wood >= woodAmount);
		}
		if (needGold)
		{
			result = result && (ObjectManager.Resources.Gold >= goldAmount);
		}
		if (needMana)
		{
			result = result && (ObjectManager.Resources.Mana >= manaAmount);
		}
		
		return result;
	}
	
	/// <summary>
	/// Only the checked resources are observed. Unregister uses the same flags, so they must not
	/// change between show and finish.
	/// </summary>
	private void Register()
	{
		if (needFood)
		{
			NotificationCenter.DefaultCenter.AddObserver(gameObject, "FoodAmountChanged");
		}
		if (needWood)
		{
			NotificationCenter.DefaultCenter.AddObserver(gameObject, "WoodAmountChanged");
		}
		if (needGold)
		{
			NotificationCenter.DefaultCenter.AddObserver(gameObject, "GoldAmountChanged");
		}
		if (needMana)
		{
			NotificationCenter.DefaultCenter.AddObserver(gameObject, "ManaAmountChanged");
		}
	}
	
	private void Unregister()
	{
		if (needFood)
		{
			NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "FoodAmountChanged", keepAsLast: true);
		}
		if (needWood)
		{
			NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "WoodAmountChanged", keepAsLast: true);
		}
		if (needGold)
		{
			NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "GoldAmountChanged", keepAsLast: true);
		}
		if (needMana)
		{
			NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "ManaAmountChanged", keepAsLast: true);
		}
	}
}
