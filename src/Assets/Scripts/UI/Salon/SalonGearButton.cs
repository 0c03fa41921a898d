/*
 * Runs one salon gear button. The inspector flags pick which gremlin or troll slot it serves, and
 * the matching enum field picks the item; the first set flag wins, in the same order in every
 * method. Star money is compared with the item's unlock cost to lock or unlock the button, and to
 * show a new badge on unlocked items that were never used. Tapping equips the item on the player,
 * marks it used and posts a change notification, which every enabled button hears so it can
 * recolor itself as selected or not. Observers are added in OnEnable and removed in OnDisable, and
 * Start does the first refresh.
 */
using UnityEngine;

[RequireComponent (typeof(SalonGearButtonVisual))]
public class SalonGearButton : MonoBehaviour
{
	/// <summary>
	/// Slot flags, of which exactly one should be set. If several are set, the earliest in this
	/// list is used everywhere; if none is set, the methods below log a warning and fall back.
	/// </summary>
	public bool gearGremlinHead;
	public bool gearGremlinShoulders;
	public bool gearGremlinSkin;
	public bool gearGremlinWalk;
	public bool gearTrollHead;
	public bool gearTrollBack;
	public bool gearTrollWeapon;
	public bool gearTrollSkin;
	
	/// <summary>
	/// Item chosen for the slot; only the field matching the set flag is ever read.
	/// </summary>
	public SALON_GREMLIN_HEAD gremlinHead;
	public SALON_GREMLIN_SHOULDERS gremlinShoulders;
	public SALON_GREMLIN_SKIN gremlinSkin;
	public SALON_GREMLIN_RUN_ANIM gremlinWalk;
	public SALON_TROLL_HEAD trollHead;
	public SALON_TROLL_BACK trollBack;
	public SALON_TROLL_WEAPON trollWeapon;
	public SALON_TROLL_SKIN trollSkin;

	/// <summary>
	/// Cached component lookups, filled on first access. RequireComponent makes sure the visual
	/// exists, while the UIButton is searched for in children and the collider on this object.
	/// </summary>
	private SalonGearButtonVisual visual;
	private SalonGearButtonVisual Visual
	{
		get
		{
			if(visual == null)
			{
				visual = GetComponent<SalonGearButtonVisual>();
			}
			
			return visual;
		}
	}

	UIButton button;
	private UIButton Button
	{
		get
		{
			if(button == null)
			{
				button = GetComponentInChildren<UIButton>();
			}
			
			return button;
		}
	}

	BoxCollider bCollider;
	private BoxCollider BCollider
	{
		get
		{
			if(bCollider == null)
			{
				bCollider = GetComponent<BoxCollider>();
			}
			
			return bCollider;
		}
	}
	// Use this for initialization
	void Start () 
	{
		// Initial sync of selection, lock state and badge, since notifications only report later
		// changes.
		UpdateSelected ();
		CheckForUnlock();
		CheckForBadgeNew();

		// The tooltip, if present, pulls the unlock cost from this button each time it refreshes
		// its window.
		ToolTipSimple tts = GetComponent<ToolTipSimple>();
		if(tts != null)
		{
			tts.toolTipWindowRefresher = this.RefresTootTipWindow;
		}

	}

	/// <summary>
	/// The handler methods below are named after these notifications.
	/// </summary>
	void Register()
	{
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "StarMoneyChanged");
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "SalonGremlinGearChanged");
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "SalonTrollGearChanged");
	}
	public void Unregister()
	{
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "StarMoneyChanged");
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "SalonGremlinGearChanged");
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "SalonTrollGearChanged");
	}

	/// <summary>
	/// Paired with OnDisable so that a disabled or destroyed button stops receiving notifications.
	/// </summary>
	void OnEnable()
	{
		Register();
	}
	
	void OnDisable()
	{
		Unregister();
	}
	/// <summary>
	/// Both the lock state and the badge depend on star money, so both are re-evaluated; selection
	/// is unaffected.
	/// </summary>
	void StarMoneyChanged()
	{
		CheckForUnlock();
		
		CheckForBadgeNew();
	}
	/// <summary>
	/// Posted by the equip of any gremlin button, including this one; each button compares the
	/// player's current item with its own.
	/// </summary>
	void SalonGremlinGearChanged()
	{
		UpdateSelected();
	}
	void SalonTrollGearChanged()
	{
		UpdateSelected();
	}
	void CheckForUnlock()
	{
		// Unlocked once star money reaches the cost: with a cost of 50, 49 locks and 50 unlocks. A
		// button with no flag gets a cost of -1, so it is unlocked whenever star money is -1 or
		// more.
		if(Player.Instance.StarMoney >= GearUnlocks())
		{
			Unlock ();
		}
		else
		{
			Lock ();
		}
	}
	/// <summary>
	/// When unlocked, the UIButton takes input and this object's BoxCollider is turned off; Lock
	/// reverses both.
	/// </summary>
	void Unlock()
	{
		Visual.Unlock();
		Button.isEnabled = true;
		BCollider.enabled = false;
	}
	void Lock()
	{
		Visual.Lock();
		Button.isEnabled = false;
		BCollider.enabled = true;
	}
	public bool IsGearNew()
	{
		// New means unlocked but never equipped; a button with no flag counts as used, so it never
		// shows the badge.
		return Player.Instance.StarMoney >= GearUnlocks() && !WasGearUsed();
	}
	void CheckForBadgeNew()
	{
		if(IsGearNew())
		{
			ShowBadgeNew();
		}
		else
		{
			HideBadgeNew();
		}
	}
	void ShowBadgeNew()
	{
		Visual.ShowBadgeNew();
	}
	void HideBadgeNew()
	{
		Visual.HideBadgeNew();
	}
	void OnTap()
	{
		EquipGear();
	}
	void EquipGear()
	{
		// Each branch stores the item on the player, records it as used so IsGearNew turns false,
		// and sets LastlyEquipped to the slot. It then hides the badge at once and posts the
		// gremlin or troll notification so all buttons refresh their selection.
		if(gearGremlinHead)
		{
			Player.Instance.SalonGremlinHead = gremlinHead;
			Player.Instance.UsedGear.SetGearUsed(gremlinHead, true);
			Player.Instance.LastlyEquipped = SALON_EQUIP_TYPE.GREMLIN_HEAD;
			
			HideBadgeNew();
			NotificationCenter.DefaultCenter.PostNotification(this.gameObject, "SalonGremlinGearChanged", this);
		}
		else if(gearGremlinShoulders)
		{
			Player.Instance.SalonGremlinShoulders = gremlinShoulders;
			Player.Instance.UsedGear.SetGearUsed(gremlinShoulders, true);
			Player.Instance.LastlyEquipped = SALON_EQUIP_TYPE.GREMLIN_SHOULDERS;
			
			HideBadgeNew();
			NotificationCenter.DefaultCenter.PostNotification(this.gameObject, "SalonGremlinGearChanged", this);
		}
		else if(gearGremlinSkin)
		{
			Player.Instance.SalonGremlinSkin = gremlinSkin;
			Player.Instance.UsedGear.SetGearUsed(gremlinSkin, true);
			Player.Instance.LastlyEquipped = SALON_EQUIP_TYPE.GREMLIN_SKIN;
			
			HideBadgeNew();
			NotificationCenter.DefaultCenter.PostNotification(this.gameObject, "SalonGremlinGearChanged", this);
		}
		else if(gearGremlinWalk)
		{
			Player.Instance.SalonGremlinRunAnim = gremlinWalk;
			Player.Instance.UsedGear.SetGearUsed(gremlinWalk, true);
			Player.Instance.LastlyEquipped = SALON_EQUIP_TYPE.GREMLIN_RUN;
			
			HideBadgeNew();
			NotificationCenter.DefaultCenter.PostNotification(this.gameObject, "SalonGremlinGearChanged", this);
		}
		else if(gearTrollHead)
		{
			Player.Instance.SalonTrollHead = trollHead;
			Player.Instance.UsedGear.SetGearUsed(trollHead, true);
			Player.Instance.LastlyEquipped = SALON_EQUIP_TYPE.TROLL_HEAD;
			
			HideBadgeNew();
			NotificationCenter.DefaultCenter.PostNotification(this.gameObject, "SalonTrollGearChanged", this);
		}
		else if(gearTrollBack)
		{
			Player.Instance.SalonTrollBack = trollBack;
			Player.Instance.UsedGear.SetGearUsed(trollBack, true);
			Player.Instance.LastlyEquipped = SALON_EQUIP_TYPE.TROLL_BACK;
			
			HideBadgeNew();
			NotificationCenter.DefaultCenter.PostNotification(this.gameObject, "SalonTrollGearChanged", this);
		}
		else if(gearTrollWeapon)
		{
			Player.Instance.SalonTrollWeapon = trollWeapon;
			Player.Instance.UsedGear.SetGearUsed(trollWeapon, true);
			Player.Instance.LastlyEquipped = SALON_EQUIP_TYPE.TROLL_WEAPON;
			
			HideBadgeNew();
			NotificationCenter.DefaultCenter.PostNotification(this.gameObject, "SalonTrollGearChanged", this);
		}
		else if(gearTrollSkin)
		{
			Player.Instance.SalonTrollSkin = trollSkin;
			Player.Instance.UsedGear.SetGearUsed(trollSkin, true);
			Player.Instance.LastlyEquipped = SALON_EQUIP_TYPE.TROLL_SKIN;
			
			HideBadgeNew();
			NotificationCenter.DefaultCenter.PostNotification(this.gameObject, "SalonTrollGearChanged", this);
		}
		else
		{
			// No flag set: nothing is equipped and LastlyEquipped is cleared to NONE.
			Player.Instance.LastlyEquipped = SALON_EQUIP_TYPE.NONE;
			Debug.LogWarning("GearButton equipped nothing!");
		}
	}
	bool WasGearUsed()
	{
		if(gearGremlinHead)
		{
			return Player.Instance.UsedGear.WasGearUsed(gremlinHead);
		}
		else if(gearGremlinShoulders)
		{
			return Player.Instance.UsedGear.WasGearUsed(gremlinShoulders);
		}
		else if(gearGremlinSkin)
		{
			return Player.Instance.UsedGear.WasGearUsed(gremlinSkin);
		}
		else if(gearGremlinWalk)
		{
			return Player.Instance.UsedGear.WasGearUsed(gremlinWalk);
		}
		else if(gearTrollHead)
		{
			return Player.Instance.UsedGear.WasGearUsed(trollHead);
		}
		else if(gearTrollBack)
		{
			return Player.Instance.UsedGear.WasGearUsed(trollBack);
		}
		else if(gearTrollWeapon)
		{
			return Player.Instance.UsedGear.WasGearUsed(trollWeapon);
		}
		else if(gearTrollSkin)
		{
			return Player.Instance.UsedGear.WasGearUsed(trollSkin);
		}
		
		// Reached only when no flag is set; returning true keeps such a button from showing the
		// new badge.
		Debug.LogWarning("Wrongly defined GearButton!");
		
		return true;
	}
	int GearUnlocks()
	{
		if(gearGremlinHead)
		{
			return SalonGearUnlocks.GearUnlocks(gremlinHead);
		}
		else if(gearGremlinShoulders)
		{
			return SalonGearUnlocks.GearUnlocks(gremlinShoulders);
		}
		else if(gearGremlinSkin)
		{
			return SalonGearUnlocks.GearUnlocks(gremlinSkin);
		}
		else if(gearGremlinWalk)
		{
			return SalonGearUnlocks.GearUnlocks(gremlinWalk);
		}
		else if(gearTrollHead)
		{
			return SalonGearUnlocks.GearUnlocks(trollHead);
		}
		else if(gearTrollBack)
		{
			return SalonGearUnlocks.GearUnlocks(trollBack);
		}
		else if(gearTrollWeapon)
		{
			return SalonGearUnlocks.GearUnlocks(trollWeapon);
		}
		else if(gearTrollSkin)
		{
			return SalonGearUnlocks.GearUnlocks(trollSkin);
		}
		
		// Fallback cost of -1; see CheckForUnlock for its effect.
		Debug.LogWarning("Wrongly defined GearButton!");
		
		return -1;
	}
	/// <summary>
	/// Tooltip refresher that hands the item's unlock cost to the ToolTipWindowSalonUnlock on the
	/// passed window transform. With no flag set, only a warning is logged and the window is left
	/// as it is.
	/// </summary>
	void RefresTootTipWindow(Transform tTW)
	{
		if(gearGremlinHead)
		{
			tTW.GetComponent<ToolTipWindowSalonUnlock>().Refresh(SalonGearUnlocks.GearUnlocks(gremlinHead));
			return;
		}
		else if(gearGremlinShoulders)
		{
			tTW.GetComponent<ToolTipWindowSalonUnlock>().Refresh(SalonGearUnlocks.GearUnlocks(gremlinShoulders));
			return;
		}
		else if(gearGremlinSkin)
		{
			tTW.GetComponent<ToolTipWindowSalonUnlock>().Refresh(SalonGearUnlocks.GearUnlocks(gremlinSkin));
			return;
		}
		else if(gearGremlinWalk)
		{
			tTW.GetComponent<ToolTipWindowSalonUnlock>().Refresh(SalonGearUnlocks.GearUnlocks(gremlinWalk));
			return;
		}
		else if(gearTrollHead)
		{
			tTW.GetComponent<ToolTipWindowSalonUnlock>().Refresh(SalonGearUnlocks.GearUnlocks(trollHead));
			return;
		}
		else if(gearTrollBack)
		{
			tTW.GetComponent<ToolTipWindowSalonUnlock>().Refresh(SalonGearUnlocks.GearUnlocks(trollBack));
			return;
		}
		else if(gearTrollWeapon)
		{
			tTW.GetComponent<ToolTipWindowSalonUnlock>().Refresh(SalonGearUnlocks.GearUnlocks(trollWeapon));
			return;
		}
		else if(gearTrollSkin)
		{
			tTW.GetComponent<ToolTipWindowSalonUnlock>().Refresh(SalonGearUnlocks.GearUnlocks(trollSkin));
			return;
		}
		
		Debug.LogWarning("Wrongly defined GearButton!");
	}
	/// <summary>
	/// Compares the player's current item in this button's slot with this button's item; with no
	/// flag set it logs an error and reports not selected.
	/// </summary>
	bool IsCurrentlyEquipped()
	{
		if(gearGremlinHead)
		{
			return Player.Instance.SalonGremlinHead == gremlinHead;
		}
		else if(gearGremlinShoulders)
		{
			return Player.Instance.SalonGremlinShoulders == gremlinShoulders;
		}
		else if(gearGremlinSkin)
		{
			return Player.Instance.SalonGremlinSkin == gremlinSkin;
		}
		else if(gearGremlinWalk)
		{
			return Player.Instance.SalonGremlinRunAnim == gremlinWalk;
		}
		else if(gearTrollHead)
		{
			return Player.Instance.SalonTrollHead == trollHead;
		}
		else if(gearTrollBack)
		{
			return Player.Instance.SalonTrollBack == trollBack;
		}
		else if(gearTrollWeapon)
		{
			return Player.Instance.SalonTrollWeapon == trollWeapon;
		}
		else if(gearTrollSkin)
		{
			return Player.Instance.SalonTrollSkin == trollSkin;
		}
		
		Debug.LogError("Wrongly defined gear button.");
		return false;
	}
	void UpdateSelected()
	{
		UpdateSelected(IsCurrentlyEquipped());
	}
	/// <summary>
	/// Selected tints the background with the visual's selectedColor; deselected resets it to
	/// white.
	/// </summary>
	void UpdateSelected(bool selected)
	{
		if(selected)
		{
			Visual.Selected();
		}
		else
		{
			Visual.Deselected();
		}
	}

}
