/*
 * Fills a tooltip's labels and sprites according to the type set on the component. Refresh with
 * need and income containers picks the matching per-kind method by type. Those methods write each
 * amount and icon through CheckNeedIncome, which colours the amount by whether the player holds
 * enough. The gradual-requirement and best-times entry points check the type first, and on a
 * mismatch they log an error and return.
 */
using UnityEngine;

public class ToolTipWindow : MonoBehaviour
{
	
	public enum ToolTipType
	{
		INCOME,
		NEED,
		NEED_INCOME,
		NEED_NEED,
		BEST_TIMES
	}
	
	public ToolTipWindow.ToolTipType type;
		
	/// <summary>
	/// Contains title of this ToolTip
	/// </summary>
	public UILabel titleLabel;
	
	/// <summary>
	/// They are inside the NeedPanel, when using e.g. NEED_NEED type, you have to move them using Translate Tool (E)
	/// </summary>
	public UILabel needAmountLabel, incomeAmountLabel, need2AmountLabel;
	
	/// <summary>
	/// They are inside the NeedPanel
	/// </summary>
	public UISprite needSprite, incomeSprite, need2Sprite;
	
	public string foodIconName = "MeatIcon";
	public string woodIconName = "WoodIcon";
	public string goldIconName = "GoldIcon";
	public string manaIconName = "ManaIcon";
	
	public UILabel playersLabel, playersTimeLabel;
	public UILabel developersLabel, developersTimeLabel;
	public UILabel beatenLabel;
	
	private void RefreshNeed(ResourceContainer rCont)
	{
		// Exactly one non-zero resource is expected. Otherwise only a warning is logged and the
		// refresh still goes on.
		if (rCont.NonZeroResources != 1)
		{
			Debug.LogWarning("ResourceContainer does NOT match ToolTip");
		}
		// Every non-zero resource writes into the same label and sprite, in the order food, wood,
		// gold, mana, so the last non-zero one checked is what stays shown.
		CheckNeedIncome(needAmountLabel, needSprite, rCont.Food, ObjectManager.Resources.Food, foodIconName);
		CheckNeedIncome(needAmountLabel, needSprite, rCont.Wood, ObjectManager.Resources.Wood, woodIconName);
				CheckNeedIncome(needAmountLabel, needSprite, rCont.Gold, ObjectManager.Resources.Gold, goldIconName);
				CheckNeedIncome(needAmountLabel, needSprite, rCont.Mana, ObjectManager.Resources.Mana, manaIconName);
	}
	
	private void RefreshIncome(ResourceContainer rCont)
	{
		// A null income container leaves the income label and sprite as they were.
		if (rCont == null)
		{
			return;
		}
		if (rCont.NonZeroResources != 1)
		{
			Debug.LogWarning("ResourceContainer does NOT match ToolTip");
		}
		// Passing 9999 as the held amount makes any income up to 9999 show in the black colour
		// tag.
		CheckNeedIncome(incomeAmountLabel, incomeSprite, rCont.Food, 9999, foodIconName);
		CheckNeedIncome(incomeAmountLabel, incomeSprite, rCont.Wood, 9999, woodIconName);
		CheckNeedIncome(incomeAmountLabel, incomeSprite, rCont.Gold, 9999, goldIconName);
		CheckNeedIncome(incomeAmountLabel, incomeSprite, rCont.Mana, 9999, manaIconName);
	}
	
	private void RefreshNeed2(ResourceContainer rCont)
	{
		if (rCont.NonZeroResources != 2)
		{
			Debug.LogWarning("ResourceContainer does NOT match ToolTip");
		}
		
		// showSecond turns true after the first non-zero resource is written, so the next non-zero
		// one goes to the second label and sprite. For food 0, wood 30 and gold 10, wood fills the
		// first slot and gold the second.
		bool showSecond = false;
		
		UILabel aL = showSecond ? need2AmountLabel : needAmountLabel;
		UISprite aS = showSecond ? need2Sprite : needSprite;
		if (CheckNeedIncome(aL, aS, rCont.Food, ObjectManager.Resources.Food, foodIconName)){
			showSecond = true;
		}
		aL = showSecond ? need2AmountLabel : needAmountLabel;
		aS = showSecond ? need2Sprite : needSprite;
		if (CheckNeedIncome(aL, aS, rCont.Wood, ObjectManager.Resources.Wood, woodIconName)){
			showSecond = true;
		}
		aL = showSecond ? need2AmountLabel : needAmountLabel;
		aS = showSecond ? need2Sprite : needSprite;
		if (CheckNeedIncome(aL, aS, rCont.Gold, ObjectManager.Resources.Gold, goldIconName)){
			showSecond = true;
		}
		aL = showSecond ? need2AmountLabel : needAmountLabel;
		aS = showSecond ? need2Sprite : needSprite;
		if (CheckNeedIncome(aL, aS, rCont.Mana, ObjectManager.Resources.Mana, manaIconName)){
			showSecond = true;
		}
		
	}
	
	/// <summary>
	/// Returns false and writes nothing when amountNecessary is zero or negative. Otherwise it
	/// prefixes the amount with the NGUI black tag if amountHave covers it and the red tag if not,
	/// sets the icon, and returns true. For example, needing 50 while holding 40 shows 50 in red.
	/// </summary>
	private bool CheckNeedIncome(UILabel label, UISprite sprite, int amountNecessary, int amountHave, string iconName)
	{
		if (amountNecessary > 0)
		{
			string stringColor = (amountHave >= amountNecessary) ? "[000000]" : "[FF0000]";
		    label.text = stringColor + amountNecessary;
		    sprite.spriteName = iconName;
		    return true;
		}
		return false;
	}
	
	private void RefreshTitle(string titleKey)
	{
		Languages.Instance.SimpleLocalization(titleLabel, titleKey);
	}
	
	
	public void Refresh(ResourceContainer needContainer, ResourceContainer incomeContainer, string titleKey)
	{
		RefreshTitle(titleKey);
		
		// BEST_TIMES has no case here and reaches the default branch, which logs an error.
		switch(type)
		{
		case ToolTipType.NEED:
			RefreshNeed(needContainer);
			break;
		case ToolTipType.INCOME:
			RefreshIncome(incomeContainer);
			break;
		case ToolTipType.NEED_INCOME:
			RefreshNeed(needContainer);
			RefreshIncome(incomeContainer);
			break;
		case ToolTipType.NEED_NEED:
			RefreshNeed2(needContainer);
			break;
		default:
			Debug.LogError("Unknown ToolTipType: " + type);
			break;
		}

	}
	
	#region Gradual Requirements
	public void Refresh(GradualResourceRequirements gRR, string titleKey)
	{
		if (type != ToolTipType.NEED)
		{
			Debug.LogError("Unsupported ToolTipType: " + type + ". GradualResourceRequirements support only NEED type.");
			return;
		}
		RefreshTitle(titleKey);
		RefreshGradualNeed(gRR);
	}
	
	private void RefreshGradualNeed(GradualResourceRequirements gRR)
	{
		// Shows only the amount still required, without the colour tags that CheckNeedIncome adds.
		needAmountLabel.text = ""+gRR.RemainingAmount;
		needSprite.spriteName = GetIcon(gRR.type);
	}
	
	private string GetIcon(INGAME_RESOURCE_TYPE type)
	{
		switch(type)
		{
		case INGAME_RESOURCE_TYPE.FOOD:
			return foodIconName;
		case INGAME_RESOURCE_TYPE.WOOD:
			return woodIconName;
		case INGAME_RESOURCE_TYPE.GOLD:
			return goldIconName;
		case INGAME_RESOURCE_TYPE.MANA:
			return manaIconName;
		default:
			Debug.LogError("Unknown INGAME_RESOURCE_TYPE: " + type);
			// An unknown resource type logs an error and falls back to the food icon.
			return foodIconName;
		}
	}
	#endregion
	
	
	public void RefreshBestTimes(string title, string playersName, string playersTime,
		string developersName, string developersTime, bool showBeaten)
	{
		if (type != ToolTipType.BEST_TIMES)
		{
			Debug.LogError("Unsupported ToolTipType: " + type + ". BestTimes support only BEST_TIMES.");
			return;
		}
		
		titleLabel.text = title;
		playersLabel.text = playersName+":";
		playersTimeLabel.text = playersTime;
		developersLabel.text = developersName+":";
		developersTimeLabel.text = developersTime;
		beatenLabel.enabled = showBeaten;
	}
	
}
