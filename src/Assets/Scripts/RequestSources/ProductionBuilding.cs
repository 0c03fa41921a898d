/*
 * Adds fixed resource amounts on every DayElapsed notification for each of food, wood, gold and
 * mana whose flag is set, and shows a floating label for each amount at this object. Observing is
 * tied to OnEnable and OnDisable, so a disabled building produces nothing.
 */
using UnityEngine;

public class ProductionBuilding : MonoBehaviour {
	
	/// <summary>
	/// Only food is generated by default, and each amount defaults to 1.
	/// </summary>
	[SerializeField]private bool generateFood=true;
	[SerializeField]private int foodAmount=1;
	
	[SerializeField]private bool generateWood;
	[SerializeField]private int woodAmount=1;
	
	[SerializeField]private bool generateGold;
	[SerializeField]private int goldAmount=1;
	
	[SerializeField]private bool generateMana;
	[SerializeField]private int manaAmount=1;
	
	public bool GenerateFood
	{
		get {return generateFood;}
		set {generateFood=value;}
	}
	
	public int FoodAmount
	{
		get {return foodAmount;}
		set {foodAmount=value;}
	}

	public bool GenerateWood
	{
		get {return generateWood;}
		set {generateWood=value;}
	}

	public int WoodAmount
	{
		get {return woodAmount;}
		set {woodAmount=value;}
	}

	public bool GenerateGold
	{
		get {return generateGold;}
		set {generateGold=value;}
	}

	public int GoldAmount
	{
		get {return goldAmount;}
		set {goldAmount=value;}
	}
    
    public bool GenerateMana
    {
		get {return generateMana;}
		set {generateMana=value;}
    }
	
    public int ManaAmount
    {
		get {return manaAmount;}
		set {manaAmount=value;}
    }

	void OnEnable () {
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "DayElapsed");
	}
	
	void OnDisable () {
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "DayElapsed");
	}

	private void DayElapsed()
	{
		GenerateResources();
	}

	//Apply Resource Generation
	private void GenerateResources()
	{
			
		// Each resource is handled on its own. A building with food and gold on and amounts 1 and
		// 3 adds 1 food and 3 gold per day and shows two labels.
		if(GenerateFood) {
			ObjectManager.Resources.Food+=FoodAmount;
			Services.GUI.ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE.FOOD,FoodAmount,transform);
		}
		if(GenerateWood) {
			ObjectManager.Resources.Wood+=WoodAmount;
			Services.GUI.ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE.WOOD,WoodAmount,transform);
		}
		if(GenerateGold) {
			ObjectManager.Resources.Gold+=GoldAmount;
			Services.GUI.ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE.GOLD,GoldAmount,transform);
		}
		if(GenerateMana) {
			ObjectManager.Resources.Mana+=ManaAmount;
			Services.GUI.ShowResourceInfoLabelAtTransform(INGAME_RESOURCE_TYPE.MANA,ManaAmount,transform);
		}
	}
}
