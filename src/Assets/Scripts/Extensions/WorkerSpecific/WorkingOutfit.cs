using UnityEngine;

/// <summary>
/// Working outfit.
/// Outfit that hides and shows different parts depending on the resource the dude is carrying.
/// </summary>
public class WorkingOutfit : MonoBehaviour {
	public GameObject bag;
	public GameObject food;
	public GameObject wood;
	public GameObject gold;
	public GameObject mana;
	
	/// <summary>
	/// Hides everything so a new worker carries nothing. All five objects must be assigned, or
	/// SetActive fails.
	/// </summary>
	void Start()
	{
		ShowNone();
	}

	/// <summary>
	/// Shows none.
	/// </summary>
	public void ShowNone() {
		// Mana is handled apart from the bag; ShowFood, ShowWood and ShowGold leave it as it is.
		HideBag();
		HideMana();
	}

	/// <summary>
	/// Bag and contents are set together, so each public method shows at most one of food, wood and
	/// gold.
	/// </summary>
	private void ShowBag(bool showBag, bool showFood, bool showWood, bool showGold)
	{
		bag.SetActive(showBag);
		food.SetActive(showFood);
		wood.SetActive(showWood);
		gold.SetActive(showGold);	
	}
	
	private void ShowEmptyBag()
	{
		ShowBag(true, false, false, false);		
	}

	/// <summary>
	/// Shows the food.
	/// </summary>
	public void ShowFood()
	{
		ShowBag(true, true, false, false);
	}
	
	/// <summary>
	/// Shows the wood.
	/// </summary>
	public void ShowWood()
	{
		ShowBag(true, false, true, false);
	}

	/// <summary>
	/// Shows the gold.
	/// </summary>
	public void ShowGold()
	{
		ShowBag(true, false, false, true);
	}

	private void HideBag()
	{
		ShowBag(false, false, false, false);
	}
	
	/// <summary>
	/// Shows the mana.
	/// </summary>
	public void ShowMana()
	{
		mana.SetActive(true);
	}	
	
	private void HideMana()
	{
		mana.SetActive(false);
	}
}
