/*
 * Holds one player's profile as a Unity component: name, preferences, salon gear choices, gear
 * used/rewarded flags and per-level results. Level results sit in an array indexed by level number
 * minus one, which grows by doubling on demand. Every write through SetLevelResult recomputes
 * StarMoney as the count of gold-star levels and posts a StarMoneyChanged notification. Instance
 * builds a new player on a fresh GameObject when PlayerManager holds none, and Start registers a
 * scene-placed player. MakeNewPlayer is the only code in this class that creates the GearUsed and
 * GearRewarded objects and marks the default gear.
 */
using UnityEngine;
using System;

public class Player : MonoBehaviour
{
	/// <summary>
	/// Upper bound on level numbers accepted by CheckLevelResultIndex; above it, an error is logged
	/// and the array is not grown.
	/// </summary>
	private const int maxLevelCount = 127;

	#region Fields

	[SerializeField]
	private string myName = string.Empty;

	[SerializeField]
	private string trait = string.Empty;

	[SerializeField]
	private bool relaxed = true;

	[SerializeField]
	private int speedIndex = 1;

	[SerializeField]
	private int starMoney;

	[SerializeField]
	private bool cinematicsSeen;

	[SerializeField]
	private bool salonTutorialSeen;

	/// <summary>
	/// Left at the enum's zero value, so MakeNewPlayer equips and marks whatever that zero value is
	/// as the default gremlin skin and run animation.
	/// </summary>
	private SALON_GREMLIN_SKIN defGremlinSkin;
	private SALON_GREMLIN_RUN_ANIM defGremlinRun;

	/// <summary>
	/// Troll weapon and skin defaults are set explicitly; MakeNewPlayer equips them and marks them
	/// used and rewarded for every new player.
	/// </summary>
	private SALON_TROLL_WEAPON defTrollWeapon = SALON_TROLL_WEAPON.WEAPON_LEAF;
	private SALON_TROLL_SKIN defTrollSkin = SALON_TROLL_SKIN.SKIN_C;

	// stores other salon gear used states
	[SerializeThis]
	private GearUsed usedGear;

	// stores other salon gear rewarded states
	[SerializeThis]
	private GearRewarded rewardedGear;

	private SALON_GREMLIN_HEAD salonGremlinHead;
	private SALON_GREMLIN_SHOULDERS salonGremlinShoulders;
	private SALON_GREMLIN_SKIN salonGremlinSkin;
	private SALON_GREMLIN_RUN_ANIM salonGremlinRunAnim;

	private SALON_TROLL_HEAD salonTrollHead;
	private SALON_TROLL_BACK salonTrollBack;
	private SALON_TROLL_WEAPON salonTrollWeapon;
	private SALON_TROLL_SKIN salonTrollSkin;

	private SALON_EQUIP_TYPE lastlyEquipped;

	/// <summary>
	/// Slot i holds level i + 1. The array starts with room for 8 levels, and a null slot means no
	/// result has been recorded yet.
	/// </summary>
	[SerializeThis]
	private LevelResult[] levelResults = new LevelResult[8];

	[SerializeField]
	private bool unlockedAll;
	#endregion

	// do not remove Singleton property!
	// this is used to get player when starting game from the game scenes
	public static Player Instance
	{
		get
		{
			// Creates a new GameObject carrying this component plus two helper components,
			// registers it, then initialises it as a fresh player named Dummy.
			if (PlayerManager.Instance.Player == null)
			{
				GameObject obj = new GameObject("Player");

				Player pl = obj.AddComponent<Player>();
				obj.AddComponent<DontDestroyOnLoad>();
				obj.AddComponent<StoreInformation>();

				// Registered before MakeNewPlayer runs, so later Instance calls return this same
				// object instead of building another.
				PlayerManager.Instance.Player = pl;
				pl.MakeNewPlayer("Dummy", "manual", true);
				
			}
			return PlayerManager.Instance.Player;
		}
	}

	void Start()
	{
		// A scene-placed player overwrites whatever PlayerManager held, including one built
		// earlier by Instance.
		PlayerManager.Instance.Player = this;
	}

	#region -- Attribute property --

	public string Name
	{
		get { return myName; }
		set { myName = value; }
	}

	public string Trait
	{
		get { return trait; }
		set { trait = value; }
	}

	public bool Relaxed
	{
		get { return relaxed; }
		set { relaxed = value; }
	}

	public int SpeedIndex
	{
		get { return speedIndex; }
		set { speedIndex = value; }
	}

	public int StarMoney
	{
		get { return starMoney; }
		set
		{
			starMoney = value;
			// Every assignment posts the notification, even when the value is unchanged; both
			// RecalculateStarMoney and MakeNewPlayer assign it.
			NotificationCenter.DefaultCenter.PostNotification(this.gameObject, "StarMoneyChanged");
		}
	}

	public bool CinematicsSeen
	{
		get { return cinematicsSeen; }
		set { cinematicsSeen = value; }
	}
	
	public bool SalonTutorialSeen
	{
		get { return salonTutorialSeen; }
		set { salonTutorialSeen = value; }
	}
	
	#endregion

	public GearUsed UsedGear
	{
		get { return usedGear; }
	}

	public GearRewarded RewardedGear
	{
		get { return rewardedGear; }
	}

	public SALON_GREMLIN_HEAD SalonGremlinHead
	{
		get { return salonGremlinHead; }
		set { salonGremlinHead = value; }
	}

	public SALON_GREMLIN_SHOULDERS SalonGremlinShoulders
	{
		get { return salonGremlinShoulders; }
		set { salonGremlinShoulders = value; }
	}

	public SALON_GREMLIN_SKIN SalonGremlinSkin
	{
		get { return salonGremlinSkin; }
		set { salonGremlinSkin = value; }
	}

	public SALON_GREMLIN_RUN_ANIM SalonGremlinRunAnim
	{
		get { return salonGremlinRunAnim; }
		set { salonGremlinRunAnim = value; }
	}

	public SALON_TROLL_HEAD SalonTrollHead
	{
		get { return salonTrollHead; }
		set { salonTrollHead = value; }
	}

	public SALON_TROLL_BACK SalonTrollBack
	{
		get { return salonTrollBack; }
		set { salonTrollBack = value; }
	}

	public SALON_TROLL_WEAPON SalonTrollWeapon
	{
		get { return salonTrollWeapon; }
		set { salonTrollWeapon = value; }
	}

	public SALON_TROLL_SKIN SalonTrollSkin
	{
		get { return salonTrollSkin; }
		set { salonTrollSkin = value; }
	}

	public SALON_EQUIP_TYPE LastlyEquipped
	{
		get { return lastlyEquipped; }
		set { lastlyEquipped = value; }
	}

	#region --Level states block--

	public LevelResult GetLevelResult(int levelIndex)
	{
		CheckLevelResultIndex(levelIndex);

		// A missing entry is filled with a NotPlayed result through SetLevelResult, so a plain
		// read can write into the array and re-post StarMoneyChanged.
		if (levelResults[LevelToArray(levelIndex)] == null)
		{
			SetLevelResult(levelIndex, LevelResult.NotPlayed());
		}

		return levelResults[LevelToArray(levelIndex)];
	}

	public void SetLevelResult(int levelIndex, LevelResult result)
	{
		CheckLevelResultIndex(levelIndex);

		this.levelResults[LevelToArray(levelIndex)] = result;
		// NotPlayed results carry 9999, so only real times pass this check. For example, 12.345
		// becomes 1234 after scaling by 100 and truncating to long; the value is only logged.
		if (result.TimeScore < 9999)
		{
			long timeScore = (long)(result.TimeScore * 100.0f); // generaly should move to seconds from miliseconds
			Debug.Log("Sending Score : " + timeScore + " " + "leaderboard : Level_" + levelIndex);
		}
		// Star money is derived rather than accumulated: it is overwritten with the current
		// gold-star count after every result write.
		RecalculateStarMoney();
	}

	private void CheckLevelResultIndex(int levelIndex)
	{
		if (levelIndex > maxLevelCount)
		{
			Debug.LogError("LevelIndex is too high. LevelIndex: " + levelIndex);
			return;
		}

		// Doubles until the slot fits. For example, level 9 with 8 slots grows the array to 16,
		// and level 20 with 16 slots grows it to 32; level 8 needs index 7 and triggers no resize.
		while (levelIndex > levelResults.Length)
		{
			Array.Resize(ref this.levelResults, this.levelResults.Length * 2);
		}
	}

	private void RecalculateStarMoney()
	{
		StarMoney = StarCount(LEVEL_STAR.GOLD);
	}

	/// <summary>
	/// Null slots are skipped, so levels never read count as having no star.
	/// </summary>
	private int StarCount(LEVEL_STAR star)
	{
		int count = 0;

		for (int i = 0; i < levelResults.Length; i++)
			if (levelResults[i] != null && levelResults[i].Star == star)
				count++;

		return count;
	}

	public void DumpLevelResults()
	{
		for (int i = 0; i < levelResults.Length; i++)
		{
			if (levelResults[i] == null)
				Debug.Log("LevelResult[" + i + "] - NULL");
			else
				Debug.Log("LevelResult[" + i + "] - Star:" + levelResults[i].Star + " Time:" + levelResults[i].TimeScore + " Played:" + levelResults[i].Played + " Finished:" + levelResults[i].Finished + " Unlocked:" + IsLevelUnlocked(ArrayToLevel(i)));
		}

		if (UsedGear != null)
			UsedGear.Dump();
		else
			Debug.Log("UsedGear is NULL");

		if (RewardedGear != null)
			RewardedGear.Dump();
		else
			Debug.Log("RewardedGear is NULL");
	}

	public int NextLevelIndex
	{
		get
		{
			for (int i = 0; i < this.levelResults.Length; i++)
			{
				// The first slot that is null or unfinished names the next level, and gaps count:
				// finishing levels 1, 2 and 4 gives 3.
				if (levelResults[i] == null || levelResults[i].Finished == false)
					return ArrayToLevel(i);
			}

			// When every slot is finished, the answer is one past capacity, for example 9 when all
			// 8 starting slots are done.
			return ArrayToLevel(levelResults.Length);
		}
	}

	public bool UnlockedAll
	{
		get { return unlockedAll; }
		set { unlockedAll = value; }
	}

	/// <summary>
	/// Return true if levelIndex level is unlocked (means it was played by player)
	/// </summary>
	public bool IsLevelUnlocked(int levelIndex)
	{
		// The next unfinished level itself counts as unlocked, and all levels do once unlockedAll
		// is set. With levels 1 and 2 finished, levels 1 to 3 are unlocked.
		return levelIndex <= NextLevelIndex || unlockedAll;
	}

	/// <summary>
	/// Return levelIndex from actual array position, because levels are indexed from 1,
	/// but array from zero.
	/// </summary>
	private int ArrayToLevel(int i)
	{
		return i + 1;
	}

	/// <summary>
	/// Return array index from level index, because levels are indexed from 1,
	/// but array from zero.
	/// </summary>
	private int LevelToArray(int i)
	{
		return i - 1;
	}
	#endregion

	/// <summary>
	/// Resets every stored value to a new-player state. usedGear and rewardedGear are replaced
	/// before the default gear is marked through their properties, so those calls act on the new
	/// objects.
	/// </summary>
	public void MakeNewPlayer(string name, string trait, bool relaxed)
	{
		Name = name;
		Trait = trait;
		Relaxed = relaxed;
		SpeedIndex = 1;

		CinematicsSeen = false;
		SalonTutorialSeen = false;

		// Back to 8 empty slots, dropping any growth from earlier play.
		levelResults = new LevelResult[8];

		usedGear = GearUsed.AllUnusedExceptNone();
		rewardedGear = GearRewarded.AllUnrewardedExceptNone();

		UnlockedAll = false;

		SalonGremlinHead = SALON_GREMLIN_HEAD.NONE;
		SalonGremlinShoulders = SALON_GREMLIN_SHOULDERS.NONE;
		SalonGremlinSkin = defGremlinSkin;
		SalonGremlinRunAnim = defGremlinRun;

		SalonTrollHead = SALON_TROLL_HEAD.NONE;
		SalonTrollBack = SALON_TROLL_BACK.NONE;
		SalonTrollWeapon = defTrollWeapon;
		SalonTrollSkin = defTrollSkin;

		// The factories already marked the NONE entries; these lines add the default gremlin skin,
		// run animation, troll weapon and troll skin.
		UsedGear.SetGearUsed(defGremlinSkin, true);
		UsedGear.SetGearUsed(defGremlinRun, true);
		UsedGear.SetGearUsed(defTrollWeapon, true);
		UsedGear.SetGearUsed(defTrollSkin, true);

		RewardedGear.SetGearRewarded(defGremlinSkin, true);
		RewardedGear.SetGearRewarded(defGremlinRun, true);
		RewardedGear.SetGearRewarded(defTrollWeapon, true);
		RewardedGear.SetGearRewarded(defTrollSkin, true);
		// Set last. RecalculateStarMoney would also give 0 with an empty level array, but this
		// assignment posts StarMoneyChanged too.
		StarMoney = 0;
	}
}
