/*
 * Tracks one "used" flag per gear item for the gremlin and troll salon options, all held in a
 * single flat 36-slot bool array. Each gear enum has a WasGearUsed/SetGearUsed overload pair. The
 * switch in each pair maps enum members to a fixed run of indices, so the eight enums share the
 * one array without overlapping. Instances come only from the two static factories, because the
 * constructor is private. Values a switch does not list are logged; reads treat them as used, and
 * writes drop them.
 */
using UnityEngine;

public class GearUsed
{
	/// <summary>
	/// Slot numbers into usedGear, grouped by enum in contiguous runs: gremlin head 0-4, shoulders
	/// 5-9, skin 10-13, run animation 14-17, troll head 18-22, back 23-27, weapon 28-31, skin
	/// 32-35. Only the flat array is marked for serialization, so these numbers fix what each saved
	/// slot means, and renumbering or inserting one shifts the meaning of arrays stored earlier.
	/// </summary>
	private const int indexGremlinHeadNone = 0;
	private const int indexGremlinHeadFlower = 1;
	private const int indexGremlinHeadLava = 2;
	private const int indexGremlinHeadLeaf = 3;
	private const int indexGremlinHeadPeon = 4;

	private const int indexGremlinShouldersNone = 5;
	private const int indexGremlinShouldersFlower = 6;
	private const int indexGremlinShouldersLava = 7;
	private const int indexGremlinShouldersLeaf = 8;
	private const int indexGremlinShouldersPeon = 9;

	private const int indexGremlinSkinA = 10;
	private const int indexGremlinSkinB = 11;
	private const int indexGremlinSkinC = 12;
	private const int indexGremlinSkinD = 13;

	private const int indexGremlinRunA = 14;
	private const int indexGremlinRunB = 15;
	private const int indexGremlinRunC = 16;
	private const int indexGremlinRunD = 17;

	private const int indexTrollHeadNone = 18;
	private const int indexTrollHeadFlower = 19;
	private const int indexTrollHeadLava = 20;
	private const int indexTrollHeadLeaf = 21;
	private const int indexTrollHeadPeon = 22;

	private const int indexTrollBackNone = 23;
	private const int indexTrollBackFlower = 24;
	private const int indexTrollBackLava = 25;
	private const int indexTrollBackLeaf = 26;
	private const int indexTrollBackPeon = 27;

	/// <summary>
	/// The weapon group has no NONE entry, unlike head and back, so it spans four slots rather than
	/// five.
	/// </summary>
	private const int indexTrollWeaponFlower = 28;
	private const int indexTrollWeaponLava = 29;
	private const int indexTrollWeaponLeaf = 30;
	private const int indexTrollWeaponPeon = 31;

	private const int indexTrollSkinA = 32;
	private const int indexTrollSkinB = 33;
	private const int indexTrollSkinC = 34;
	private const int indexTrollSkinD = 35;

	/// <summary>
	/// One flag per slot; its length must stay at the highest index constant plus one (36), or the
	/// highest-numbered getters and setters index past the end.
	/// </summary>
	[SerializeThis] private bool[] usedGear;

	private GearUsed()
	{
		// Sized by a literal rather than derived from the constants, so adding a gear slot means
		// raising this number too.
		usedGear = new bool[36];
		// Explicitly clears every slot, matching the false a new bool array already holds.
		for (int i = 0; i < usedGear.Length; i++)
			usedGear[i] = false;
	}

	/// <summary>
	/// Plain factory over the private constructor; every flag starts false, including the NONE
	/// entries.
	/// </summary>
	public static GearUsed AllUnused()
	{
		return new GearUsed();
	}

	/// <summary>
	/// Marks the four NONE choices (slots 0, 5, 18 and 23) as used on top of an all-false array, so
	/// WasGearUsed returns true for NONE in those four enums straight away. Skins, run animations
	/// and troll weapons have no NONE value and stay false.
	/// </summary>
	public static GearUsed AllUnusedExceptNone()
	{
		GearUsed result = AllUnused();
		result.SetGearUsed(SALON_GREMLIN_HEAD.NONE, true);
		result.SetGearUsed(SALON_GREMLIN_SHOULDERS.NONE, true);
		result.SetGearUsed(SALON_TROLL_HEAD.NONE, true);
		result.SetGearUsed(SALON_TROLL_BACK.NONE, true);
		return result;
	}

	public void Dump()
	{
		// Builds one character per slot in index order. For example, right after
		// AllUnusedExceptNone the 36-character string has '1' at positions 0, 5, 18 and 23 and '0'
		// everywhere else.
		string bools = string.Empty;
		for (int i = 0; i < usedGear.Length; i++)
			bools += usedGear[i] ? "1" : "0";

		UnityEngine.Debug.Log("UsedGear: " + bools);
	}

	public bool WasGearUsed(SALON_GREMLIN_HEAD gear)
	{
		// Each listed member returns its own slot. The switch has no default, so any other value,
		// such as an integer cast to the enum, falls through to the warning below.
		switch(gear)
		{
			case SALON_GREMLIN_HEAD.NONE: return usedGear[indexGremlinHeadNone];
			case SALON_GREMLIN_HEAD.HELM_FLOWER: return usedGear[indexGremlinHeadFlower];
			case SALON_GREMLIN_HEAD.HELM_LAVA: return usedGear[indexGremlinHeadLava];
			case SALON_GREMLIN_HEAD.HELM_LEAF: return usedGear[indexGremlinHeadLeaf];
			case SALON_GREMLIN_HEAD.HELM_PEON: return usedGear[indexGremlinHeadPeon];
		}
		// Unmapped values are logged and reported as already used rather than unused.
		UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
		return true;
	}

	public void SetGearUsed(SALON_GREMLIN_HEAD gear, bool used)
	{
		// Writes the chosen flag in place. Unmapped values only log a warning and leave the array
		// untouched, so the caller gets no error to handle.
		switch(gear)
		{
			case SALON_GREMLIN_HEAD.NONE: usedGear[indexGremlinHeadNone] = used; break;
			case SALON_GREMLIN_HEAD.HELM_FLOWER: usedGear[indexGremlinHeadFlower] = used; break;
			case SALON_GREMLIN_HEAD.HELM_LAVA: usedGear[indexGremlinHeadLava] = used; break;
			case SALON_GREMLIN_HEAD.HELM_LEAF: usedGear[indexGremlinHeadLeaf] = used; break;
			case SALON_GREMLIN_HEAD.HELM_PEON: usedGear[indexGremlinHeadPeon] = used; break;
			default: UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString()); break;
		}
	}

	public bool WasGearUsed(SALON_GREMLIN_SHOULDERS gear)
	{
		switch(gear)
		{
			case SALON_GREMLIN_SHOULDERS.NONE: return usedGear[indexGremlinShouldersNone];
			case SALON_GREMLIN_SHOULDERS.SHOULDERS_FLOWER: return usedGear[indexGremlinShouldersFlower];
			case SALON_GREMLIN_SHOULDERS.SHOULDERS_LAVA: return usedGear[indexGremlinShouldersLava];
			case SALON_GREMLIN_SHOULDERS.SHOULDERS_LEAF: return usedGear[indexGremlinShouldersLeaf];
			case SALON_GREMLIN_SHOULDERS.SHOULDERS_PEON: return usedGear[indexGremlinShouldersPeon];
		}
		UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
		return true;
	}

	public void SetGearUsed(SALON_GREMLIN_SHOULDERS gear, bool used)
	{
		switch(gear)
		{
			case SALON_GREMLIN_SHOULDERS.NONE: usedGear[indexGremlinShouldersNone] = used; break;
			case SALON_GREMLIN_SHOULDERS.SHOULDERS_FLOWER: usedGear[indexGremlinShouldersFlower] = used; break;
			case SALON_GREMLIN_SHOULDERS.SHOULDERS_LAVA: usedGear[indexGremlinShouldersLava] = used; break;
			case SALON_GREMLIN_SHOULDERS.SHOULDERS_LEAF: usedGear[indexGremlinShouldersLeaf] = used; break;
			case SALON_GREMLIN_SHOULDERS.SHOULDERS_PEON: usedGear[indexGremlinShouldersPeon] = used; break;
			default: UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString()); break;
		}
	}

	/// <summary>
	/// Skins have no NONE member, so all four mapped values are real options, in slots 10 through
	/// 13.
	/// </summary>
	public bool WasGearUsed(SALON_GREMLIN_SKIN gear)
	{
		switch(gear)
		{
			case SALON_GREMLIN_SKIN.SKIN_A: return usedGear[indexGremlinSkinA];
			case SALON_GREMLIN_SKIN.SKIN_B: return usedGear[indexGremlinSkinB];
			case SALON_GREMLIN_SKIN.SKIN_C: return usedGear[indexGremlinSkinC];
			case SALON_GREMLIN_SKIN.SKIN_D: return usedGear[indexGremlinSkinD];
		}
		UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
		return true;
	}

	public void SetGearUsed(SALON_GREMLIN_SKIN gear, bool used)
	{
		switch(gear)
		{
			case SALON_GREMLIN_SKIN.SKIN_A: usedGear[indexGremlinSkinA] = used; break;
			case SALON_GREMLIN_SKIN.SKIN_B: usedGear[indexGremlinSkinB] = used; break;
			case SALON_GREMLIN_SKIN.SKIN_C: usedGear[indexGremlinSkinC] = used; break;
			case SALON_GREMLIN_SKIN.SKIN_D: usedGear[indexGremlinSkinD] = used; break;
			default: UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString()); break;
		}
	}

	/// <summary>
	/// Run animations map to slots 14 through 17; unmapped values still read as used.
	/// </summary>
	public bool WasGearUsed(SALON_GREMLIN_RUN_ANIM gear)
	{
		switch(gear)
		{
			case SALON_GREMLIN_RUN_ANIM.ANIM_A: return usedGear[indexGremlinRunA];
			case SALON_GREMLIN_RUN_ANIM.ANIM_B: return usedGear[indexGremlinRunB];
			case SALON_GREMLIN_RUN_ANIM.ANIM_C: return usedGear[indexGremlinRunC];
			case SALON_GREMLIN_RUN_ANIM.ANIM_D: return usedGear[indexGremlinRunD];
		}
		UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
		return true;
	}

	public void SetGearUsed(SALON_GREMLIN_RUN_ANIM gear, bool used)
	{
		switch(gear)
		{
			case SALON_GREMLIN_RUN_ANIM.ANIM_A: usedGear[indexGremlinRunA] = used; break;
			case SALON_GREMLIN_RUN_ANIM.ANIM_B: usedGear[indexGremlinRunB] = used; break;
			case SALON_GREMLIN_RUN_ANIM.ANIM_C: usedGear[indexGremlinRunC] = used; break;
			case SALON_GREMLIN_RUN_ANIM.ANIM_D: usedGear[indexGremlinRunD] = used; break;
			default: UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString()); break;
		}
	}

	/// <summary>
	/// Troll slots start at 18, directly after the last gremlin slot, so the two characters never
	/// share a flag.
	/// </summary>
	public bool WasGearUsed(SALON_TROLL_HEAD gear)
	{
		switch(gear)
		{
			case SALON_TROLL_HEAD.NONE: return usedGear[indexTrollHeadNone];
			case SALON_TROLL_HEAD.HELM_FLOWER: return usedGear[indexTrollHeadFlower];
			case SALON_TROLL_HEAD.HELM_LAVA: return usedGear[indexTrollHeadLava];
			case SALON_TROLL_HEAD.HELM_LEAF: return usedGear[indexTrollHeadLeaf];
			case SALON_TROLL_HEAD.HELM_PEON: return usedGear[indexTrollHeadPeon];
		}
		UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
		return true;
	}

	public void SetGearUsed(SALON_TROLL_HEAD gear, bool used)
	{
		switch(gear)
		{
			case SALON_TROLL_HEAD.NONE: usedGear[indexTrollHeadNone] = used; break;
			case SALON_TROLL_HEAD.HELM_FLOWER: usedGear[indexTrollHeadFlower] = used; break;
			case SALON_TROLL_HEAD.HELM_LAVA: usedGear[indexTrollHeadLava] = used; break;
			case SALON_TROLL_HEAD.HELM_LEAF: usedGear[indexTrollHeadLeaf] = used; break;
			case SALON_TROLL_HEAD.HELM_PEON: usedGear[indexTrollHeadPeon] = used; break;
			default: UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString()); break;
		}
	}

	public bool WasGearUsed(SALON_TROLL_BACK gear)
	{
		switch(gear)
		{
			case SALON_TROLL_BACK.NONE: return usedGear[indexTrollBackNone];
			case SALON_TROLL_BACK.BACK_FLOWER: return usedGear[indexTrollBackFlower];
			case SALON_TROLL_BACK.BACK_LAVA: return usedGear[indexTrollBackLava];
			case SALON_TROLL_BACK.BACK_LEAF: return usedGear[indexTrollBackLeaf];
			case SALON_TROLL_BACK.BACK_PEON: return usedGear[indexTrollBackPeon];
		}
		UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
		return true;
	}

	public void SetGearUsed(SALON_TROLL_BACK gear, bool used)
	{
		switch(gear)
		{
			case SALON_TROLL_BACK.NONE: usedGear[indexTrollBackNone] = used; break;
			case SALON_TROLL_BACK.BACK_FLOWER: usedGear[indexTrollBackFlower] = used; break;
			case SALON_TROLL_BACK.BACK_LAVA: usedGear[indexTrollBackLava] = used; break;
			case SALON_TROLL_BACK.BACK_LEAF: usedGear[indexTrollBackLeaf] = used; break;
			case SALON_TROLL_BACK.BACK_PEON: usedGear[indexTrollBackPeon] = used; break;
			default: UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString()); break;
		}
	}

	/// <summary>
	/// Four weapons map to slots 28 through 31; any other value takes the warning path and reads as
	/// used.
	/// </summary>
	public bool WasGearUsed(SALON_TROLL_WEAPON gear)
	{
		switch(gear)
		{
			case SALON_TROLL_WEAPON.WEAPON_FLOWER: return usedGear[indexTrollWeaponFlower];
			case SALON_TROLL_WEAPON.WEAPON_LAVA: return usedGear[indexTrollWeaponLava];
			case SALON_TROLL_WEAPON.WEAPON_LEAF: return usedGear[indexTrollWeaponLeaf];
			case SALON_TROLL_WEAPON.WEAPON_PEON: return usedGear[indexTrollWeaponPeon];
		}
		UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
		return true;
	}

	public void SetGearUsed(SALON_TROLL_WEAPON gear, bool used)
	{
		switch(gear)
		{
			case SALON_TROLL_WEAPON.WEAPON_FLOWER: usedGear[indexTrollWeaponFlower] = used; break;
			case SALON_TROLL_WEAPON.WEAPON_LAVA: usedGear[indexTrollWeaponLava] = used; break;
			case SALON_TROLL_WEAPON.WEAPON_LEAF: usedGear[indexTrollWeaponLeaf] = used; break;
			case SALON_TROLL_WEAPON.WEAPON_PEON: usedGear[indexTrollWeaponPeon] = used; break;
			default: UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString()); break;
		}
	}

	/// <summary>
	/// The troll skins occupy the last four slots, 32 to 35, which is why the array holds 36 flags.
	/// </summary>
	public bool WasGearUsed(SALON_TROLL_SKIN gear)
	{
		switch(gear)
		{
			case SALON_TROLL_SKIN.SKIN_A: return usedGear[indexTrollSkinA];
			case SALON_TROLL_SKIN.SKIN_B: return usedGear[indexTrollSkinB];
			case SALON_TROLL_SKIN.SKIN_C: return usedGear[indexTrollSkinC];
			case SALON_TROLL_SKIN.SKIN_D: return usedGear[indexTrollSkinD];
		}
		UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
		return true;
	}

	public void SetGearUsed(SALON_TROLL_SKIN gear, bool used)
	{
		switch(gear)
		{
			case SALON_TROLL_SKIN.SKIN_A: usedGear[indexTrollSkinA] = used; break;
			case SALON_TROLL_SKIN.SKIN_B: usedGear[indexTrollSkinB] = used; break;
			case SALON_TROLL_SKIN.SKIN_C: usedGear[indexTrollSkinC] = used; break;
			case SALON_TROLL_SKIN.SKIN_D: usedGear[indexTrollSkinD] = used; break;
			default: UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString()); break;
		}
	}
}
