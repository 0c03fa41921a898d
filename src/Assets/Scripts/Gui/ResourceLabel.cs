/*
 * Keeps a label showing the current amount of one resource chosen by type. While enabled it
 * listens only for that resource's change notification, plus "ContentLoaded" for the initial
 * value; each handler rewrites the text from ObjectManager.Resources.
 */
using UnityEngine;

public class ResourceLabel : MonoBehaviour 
{
	private UILabel lbl;

	/// <summary>
	/// OnDisable picks the notification from the value at that moment, so changing type while
	/// enabled leaves the earlier observer registered.
	/// </summary>
	public INGAME_RESOURCE_TYPE type;

	private void Awake()
	{
		lbl = GetComponent<UILabel>();
	}

	private void OnEnable()
	{
		if( type == INGAME_RESOURCE_TYPE.FOOD )
			NotificationCenter.DefaultCenter.AddObserver( this.gameObject, "FoodAmountChanged" );
		else if( type == INGAME_RESOURCE_TYPE.WOOD )
			NotificationCenter.DefaultCenter.AddObserver( this.gameObject, "WoodAmountChanged" );
		else if( type == INGAME_RESOURCE_TYPE.GOLD )
			NotificationCenter.DefaultCenter.AddObserver( this.gameObject, "GoldAmountChanged" );
		else if( type == INGAME_RESOURCE_TYPE.MANA )
			NotificationCenter.DefaultCenter.AddObserver( this.gameObject, "ManaAmountChanged" );

		NotificationCenter.DefaultCenter.AddObserver( this.gameObject, "ContentLoaded" );			
	}
	
	/// <summary>
	/// Mirrors OnEnable branch for branch so every observer added there is removed again.
	/// </summary>
	private void OnDisable()
	{
		if( type == INGAME_RESOURCE_TYPE.FOOD )
			NotificationCenter.DefaultCenter.RemoveObserver( this.gameObject, "FoodAmountChanged" );
		else if( type == INGAME_RESOURCE_TYPE.WOOD )
			NotificationCenter.DefaultCenter.RemoveObserver( this.gameObject, "WoodAmountChanged" );
		else if( type == INGAME_RESOURCE_TYPE.GOLD )
			NotificationCenter.DefaultCenter.RemoveObserver( this.gameObject, "GoldAmountChanged" );
		else if( type == INGAME_RESOURCE_TYPE.MANA )
			NotificationCenter.DefaultCenter.RemoveObserver( this.gameObject, "ManaAmountChanged" );

		NotificationCenter.DefaultCenter.RemoveObserver( this.gameObject, "ContentLoaded" );
	}

	private void ContentLoaded( NotificationCenter.Notification n )
	{
		if( type == INGAME_RESOURCE_TYPE.FOOD )
			lbl.text = string.Empty + ObjectManager.Resources.Food;
		else if( type == INGAME_RESOURCE_TYPE.WOOD )
			lbl.text = string.Empty + ObjectManager.Resources.Wood;
		else if( type == INGAME_RESOURCE_TYPE.GOLD )
			lbl.text = string.Empty + ObjectManager.Resources.Gold;
		else if( type == INGAME_RESOURCE_TYPE.MANA )
			lbl.text = string.Empty + ObjectManager.Resources.Mana;
	}

	/// <summary>
	/// Each change handler reads the amount fresh from ObjectManager.Resources rather than from the
	/// notification.
	/// </summary>
	private void FoodAmountChanged( NotificationCenter.Notification n )
	{
		lbl.text = string.Empty + ObjectManager.Resources.Food;
	}
	
	private void WoodAmountChanged( NotificationCenter.Notification n )
	{
		lbl.text = string.Empty + ObjectManager.Resources.Wood;
	}
	
	private void GoldAmountChanged( NotificationCenter.Notification n )
	{
		lbl.text = string.Empty + ObjectManager.Resources.Gold;
	}
	
	private void ManaAmountChanged( NotificationCenter.Notification n )
	{
		lbl.text = string.Empty + ObjectManager.Resources.Mana;
	}
}
