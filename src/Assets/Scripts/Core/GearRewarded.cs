/*
 * Tracks, for each piece of gear, whether it has been rewarded, as 36 boolean flags in one array.
 * Each gear category has its own enum and its own WasGearRewarded/SetGearRewarded overload pair.
 * Both methods in a pair map the enum member through a switch to a fixed index constant, then read
 * or write that slot. Instances come only from the two static factories: both start with every
 * flag false, and one of them then marks the four NONE entries true. When no switch case matches a
 * value, a warning is logged; a lookup then reports true and a write changes nothing.
 */
using UnityEngine;

public class GearRewarded
{
	/// <summary>
	/// Index layout: gremlin head 0–4, gremlin shoulders 5–9, gremlin skins 10–13, gremlin run
	/// animations 14–17, troll head 18–22, troll back 23–27, troll weapon 28–31, troll skins 32–35.
	/// The ranges are contiguous and do not overlap, and the highest index (35) must stay below the
	/// array length set in the constructor.
	/// </summary>
	const uint indexGremlinHeadNone   = 0;
    const uint indexGremlinHeadFlower = 1;
    const uint indexGremlinHeadLava   = 2;
    const uint indexGremlinHeadLeaf   = 3;
    const uint indexGremlinHeadPeon   = 4;

    /// <summary>
    /// Shoulders start right after the five head slots, again with NONE first.
    /// </summary>
    const uint indexGremlinShouldersNone   = 5;
    const uint indexGremlinShouldersFlower = 6;
    const uint indexGremlinShouldersLava   = 7;
    const uint indexGremlinShouldersLeaf   = 8;
    const uint indexGremlinShouldersPeon   = 9;

    const uint indexGremlinSkinA = 10;
    const uint indexGremlinSkinB = 11;
    const uint indexGremlinSkinC = 12;
    const uint indexGremlinSkinD = 13;

    const uint indexGremlinRunA = 14;
    const uint indexGremlinRunB = 15;
    const uint indexGremlinRunC = 16;
    const uint indexGremlinRunD = 17;

    /// <summary>
    /// Troll entries start where the gremlin ones end (17), so the two creatures never share a
    /// flag.
    /// </summary>
    const uint indexTrollHeadNone   = 18;
    const uint indexTrollHeadFlower = 19;
    const uint indexTrollHeadLava   = 20;
    const uint indexTrollHeadLeaf   = 21;
    const uint indexTrollHeadPeon   = 22;

    const uint indexTrollBackNone   = 23;
    const uint indexTrollBackFlower = 24;
    const uint indexTrollBackLava   = 25;
    const uint indexTrollBackLeaf   = 26;
    const uint indexTrollBackPeon   = 27;

    /// <summary>
    /// Weapons have no NONE member, so this group takes only four slots, 28–31.
    /// </summary>
    const uint indexTrollWeaponFlower = 28;
    const uint indexTrollWeaponLava   = 29;
    const uint indexTrollWeaponLeaf   = 30;
    const uint indexTrollWeaponPeon   = 31;

    const uint indexTrollSkinA = 32;
    const uint indexTrollSkinB = 33;
    const uint indexTrollSkinC = 34;
    const uint indexTrollSkinD = 35;

    /// <summary>
    /// This is the only instance state. Each gear's flag lives at the index constant named in its
    /// switch case, so renumbering a constant changes which flag that gear reads and writes.
    /// </summary>
    [SerializeThis]
    private bool[] rewardedGear;

    /// <summary>
    /// Private, so instances come only from AllUnrewarded or AllUnrewardedExceptNone.
    /// </summary>
    private GearRewarded()
    {
        // Length 36 equals indexTrollSkinD + 1. Adding gear needs a new constant past 35 and a
        // larger length here, or the new case throws IndexOutOfRangeException.
        rewardedGear = new bool[36];

        for (int i = 0; i < rewardedGear.Length; ++i)
        {
            rewardedGear[i] = false;
        }
    }

    /// <summary>
    /// Every flag is false, including the NONE entries.
    /// </summary>
    public static GearRewarded AllUnrewarded()
    {
        return new GearRewarded();
    }

    /// <summary>
    /// Starts from AllUnrewarded and marks as rewarded the NONE option of each of the four
    /// categories that have one, setting indexes 0, 5, 18 and 23. Skins, run animations and weapons
    /// have no NONE member and stay false.
    /// </summary>
    public static GearRewarded AllUnrewardedExceptNone()
    {
        GearRewarded gearRewarded = AllUnrewarded();
        gearRewarded.SetGearRewarded(SALON_GREMLIN_HEAD.NONE, true);
        gearRewarded.SetGearRewarded(SALON_GREMLIN_SHOULDERS.NONE, true);
        gearRewarded.SetGearRewarded(SALON_TROLL_HEAD.NONE, true);
        gearRewarded.SetGearRewarded(SALON_TROLL_BACK.NONE, true);
        return gearRewarded;
    }

    /// <summary>
    /// Writes the flags as one 36-character string in index order, with 1 for rewarded. Right after
    /// AllUnrewardedExceptNone it logs 100001000000000000100001000000000000.
    /// </summary>
    public void Dump()
    {
        string log = string.Empty;
        for (int i = 0; i < rewardedGear.Length; ++i)
        {
            log += rewardedGear[i] ? "1" : "0";
        }
        Debug.Log("RewardedGear: " + log);
    }

    /// <summary>
    /// Maps each head member to its slot; for example, HELM_LAVA reads index 2.
    /// </summary>
    public bool WasGearRewarded(SALON_GREMLIN_HEAD gear)
    {
        switch (gear)
        {
            case SALON_GREMLIN_HEAD.NONE:
                return rewardedGear[indexGremlinHeadNone];
            case SALON_GREMLIN_HEAD.HELM_FLOWER:
                return rewardedGear[indexGremlinHeadFlower];
            case SALON_GREMLIN_HEAD.HELM_LAVA:
                return rewardedGear[indexGremlinHeadLava];
            case SALON_GREMLIN_HEAD.HELM_LEAF:
                return rewardedGear[indexGremlinHeadLeaf];
            case SALON_GREMLIN_HEAD.HELM_PEON:
                return rewardedGear[indexGremlinHeadPeon];
        }
        // Reached only when no case matched, such as a value cast from an integer outside the
        // enum. Returning true makes such gear read as already rewarded.
        Debug.LogWarning("Unknown gear: " + gear.ToString());
        return true;
    }
    /// <summary>
    /// Uses the same mapping as the getter above; an unmatched value is logged and no flag changes.
    /// </summary>
    public void SetGearRewarded(SALON_GREMLIN_HEAD gear, bool rewarded)
    {
        switch (gear)
        {
            case SALON_GREMLIN_HEAD.NONE:
                rewardedGear[indexGremlinHeadNone] = rewarded;
                break;
            case SALON_GREMLIN_HEAD.HELM_FLOWER:
                rewardedGear[indexGremlinHeadFlower] = rewarded;
                break;
            case SALON_GREMLIN_HEAD.HELM_LAVA:
                rewardedGear[indexGremlinHeadLava] = rewarded;
                break;
            case SALON_GREMLIN_HEAD.HELM_LEAF:
                rewardedGear[indexGremlinHeadLeaf] = rewarded;
                break;
            case SALON_GREMLIN_HEAD.HELM_PEON:
                rewardedGear[indexGremlinHeadPeon] = rewarded;
                break;
            default:
                Debug.LogWarning("Unknown gear: " + gear.ToString());
                break;
        }
    }

    /// <summary>
    /// Shoulder members map to 5–9 in the same order as the head members, so SHOULDERS_LEAF reads
    /// index 8.
    /// </summary>
    public bool WasGearRewarded(SALON_GREMLIN_SHOULDERS gear)
    {
        switch (gear)
        {
            case SALON_GREMLIN_SHOULDERS.NONE:
                return rewardedGear[indexGremlinShouldersNone];
            case SALON_GREMLIN_SHOULDERS.SHOULDERS_FLOWER:
                return rewardedGear[indexGremlinShouldersFlower];
            case SALON_GREMLIN_SHOULDERS.SHOULDERS_LAVA:
                return rewardedGear[indexGremlinShouldersLava];
            case SALON_GREMLIN_SHOULDERS.SHOULDERS_LEAF:
                return rewardedGear[indexGremlinShouldersLeaf];
            case SALON_GREMLIN_SHOULDERS.SHOULDERS_PEON:
                return rewardedGear[indexGremlinShouldersPeon];
        }
        // Unmatched values fall through to the same warning-and-true result as the head lookup.
        Debug.LogWarning("Unknown gear: " + gear.ToString());
        return true;
    }
    /// <summary>
    /// Writes the slot that the matching getter reads. Keep the two switches in step when adding a
    /// member, or a flag that is set would never be seen.
    /// </summary>
    public void SetGearRewarded(SALON_GREMLIN_SHOULDERS gear, bool rewarded)
    {
        switch (gear)
        {
            case SALON_GREMLIN_SHOULDERS.NONE:
                rewardedGear[indexGremlinShouldersNone] = rewarded;
                break;
            case SALON_GREMLIN_SHOULDERS.SHOULDERS_FLOWER:
                rewardedGear[indexGremlinShouldersFlower] = rewarded;
                break;
            case SALON_GREMLIN_SHOULDERS.SHOULDERS_LAVA:
                rewardedGear[indexGremlinShouldersLava] = rewarded;
                break;
            case SALON_GREMLIN_SHOULDERS.SHOULDERS_LEAF:
                rewardedGear[indexGremlinShouldersLeaf] = rewarded;
                break;
            case SALON_GREMLIN_SHOULDERS.SHOULDERS_PEON:
                rewardedGear[indexGremlinShouldersPeon] = rewarded;
                break;
            default:
                Debug.LogWarning("Unknown gear: " + gear.ToString());
                break;
        }
    }

    /// <summary>
    /// Skins have no NONE member, so SKIN_A is index 10 and SKIN_D is index 13.
    /// </summary>
    public bool WasGearRewarded(SALON_GREMLIN_SKIN gear)
    {
        switch (gear)
        {
            case SALON_GREMLIN_SKIN.SKIN_A:
                return rewardedGear[indexGremlinSkinA];
            case SALON_GREMLIN_SKIN.SKIN_B:
                return rewardedGear[indexGremlinSkinB];
            case SALON_GREMLIN_SKIN.SKIN_C:
                return rewardedGear[indexGremlinSkinC];
            case SALON_GREMLIN_SKIN.SKIN_D:
                return rewardedGear[indexGremlinSkinD];
        }
        Debug.LogWarning("Unknown gear: " + gear.ToString());
        return true;
    }
    /// <summary>
    /// Unlike head and shoulders, no factory sets any skin flag, so all four start false.
    /// </summary>
    public void SetGearRewarded(SALON_GREMLIN_SKIN gear, bool rewarded)
    {
        switch (gear)
        {
            case SALON_GREMLIN_SKIN.SKIN_A:
                rewardedGear[indexGremlinSkinA] = rewarded;
                break;
            case SALON_GREMLIN_SKIN.SKIN_B:
                rewardedGear[indexGremlinSkinB] = rewarded;
                break;
            case SALON_GREMLIN_SKIN.SKIN_C:
                rewardedGear[indexGremlinSkinC] = rewarded;
                break;
            case SALON_GREMLIN_SKIN.SKIN_D:
                rewardedGear[indexGremlinSkinD] = rewarded;
                break;
            default:
                Debug.LogWarning("Unknown gear: " + gear.ToString());
                break;
        }
    }

    /// <summary>
    /// Run animations use 14–17; ANIM_C, for example, reads index 16.
    /// </summary>
    public bool WasGearRewarded(SALON_GREMLIN_RUN_ANIM gear)
    {
        switch (gear)
        {
            case SALON_GREMLIN_RUN_ANIM.ANIM_A:
                return rewardedGear[indexGremlinRunA];
            case SALON_GREMLIN_RUN_ANIM.ANIM_B:
                return rewardedGear[indexGremlinRunB];
            case SALON_GREMLIN_RUN_ANIM.ANIM_C:
                return rewardedGear[indexGremlinRunC];
            case SALON_GREMLIN_RUN_ANIM.ANIM_D:
                return rewardedGear[indexGremlinRunD];
        }
        Debug.LogWarning("Unknown gear: " + gear.ToString());
        return true;
    }
    /// <summary>
    /// An unmatched animation value only logs; the array is left as it was.
    /// </summary>
    public void SetGearRewarded(SALON_GREMLIN_RUN_ANIM gear, bool rewarded)
    {
        switch (gear)
        {
            case SALON_GREMLIN_RUN_ANIM.ANIM_A:
                rewardedGear[indexGremlinRunA] = rewarded;
                break;
            case SALON_GREMLIN_RUN_ANIM.ANIM_B:
                rewardedGear[indexGremlinRunB] = rewarded;
                break;
            case SALON_GREMLIN_RUN_ANIM.ANIM_C:
                rewardedGear[indexGremlinRunC] = rewarded;
                break;
            case SALON_GREMLIN_RUN_ANIM.ANIM_D:
                rewardedGear[indexGremlinRunD] = rewarded;
                break;
            default:
                Debug.LogWarning("Unknown gear: " + gear.ToString());
                break;
        }
    }

    /// <summary>
    /// The troll head mirrors the gremlin head layout shifted by 18, so HELM_FLOWER reads 19 rather
    /// than 1.
    /// </summary>
    public bool WasGearRewarded(SALON_TROLL_HEAD gear)
    {
        switch (gear)
        {
            case SALON_TROLL_HEAD.NONE:
                return rewardedGear[indexTrollHeadNone];
            case SALON_TROLL_HEAD.HELM_FLOWER:
                return rewardedGear[indexTrollHeadFlower];
            case SALON_TROLL_HEAD.HELM_LAVA:
                return rewardedGear[indexTrollHeadLava];
            case SALON_TROLL_HEAD.HELM_LEAF:
                return rewardedGear[indexTrollHeadLeaf];
            case SALON_TROLL_HEAD.HELM_PEON:
                return rewardedGear[indexTrollHeadPeon];
        }
        Debug.LogWarning("Unknown gear: " + gear.ToString());
        return true;
    }
    /// <summary>
    /// The NONE slot (18) written here is the one AllUnrewardedExceptNone sets true.
    /// </summary>
    public void SetGearRewarded(SALON_TROLL_HEAD gear, bool rewarded)
    {
        switch (gear)
        {
            case SALON_TROLL_HEAD.NONE:
                rewardedGear[indexTrollHeadNone] = rewarded;
                break;
            case SALON_TROLL_HEAD.HELM_FLOWER:
                rewardedGear[indexTrollHeadFlower] = rewarded;
                break;
            case SALON_TROLL_HEAD.HELM_LAVA:
                rewardedGear[indexTrollHeadLava] = rewarded;
                break;
            case SALON_TROLL_HEAD.HELM_LEAF:
                rewardedGear[indexTrollHeadLeaf] = rewarded;
                break;
            case SALON_TROLL_HEAD.HELM_PEON:
                rewardedGear[indexTrollHeadPeon] = rewarded;
                break;
            default:
                Debug.LogWarning("Unknown gear: " + gear.ToString());
                break;
        }
    }

    /// <summary>
    /// Back slots are 23–27; BACK_PEON reads 27.
    /// </summary>
    public bool WasGearRewarded(SALON_TROLL_BACK gear)
    {
        switch (gear)
        {
            case SALON_TROLL_BACK.NONE:
                return rewardedGear[indexTrollBackNone];
            case SALON_TROLL_BACK.BACK_FLOWER:
                return rewardedGear[indexTrollBackFlower];
            case SALON_TROLL_BACK.BACK_LAVA:
                return rewardedGear[indexTrollBackLava];
            case SALON_TROLL_BACK.BACK_LEAF:
                return rewardedGear[indexTrollBackLeaf];
            case SALON_TROLL_BACK.BACK_PEON:
                return rewardedGear[indexTrollBackPeon];
        }
        Debug.LogWarning("Unknown gear: " + gear.ToString());
        return true;
    }
    /// <summary>
    /// NONE here is index 23, the last of the four NONE flags set by AllUnrewardedExceptNone.
    /// </summary>
    public void SetGearRewarded(SALON_TROLL_BACK gear, bool rewarded)
    {
        switch (gear)
        {
            case SALON_TROLL_BACK.NONE:
                rewardedGear[indexTrollBackNone] = rewarded;
                break;
            case SALON_TROLL_BACK.BACK_FLOWER:
                rewardedGear[indexTrollBackFlower] = rewarded;
                break;
            case SALON_TROLL_BACK.BACK_LAVA:
                rewardedGear[indexTrollBackLava] = rewarded;
                break;
            case SALON_TROLL_BACK.BACK_LEAF:
                rewardedGear[indexTrollBackLeaf] = rewarded;
                break;
            case SALON_TROLL_BACK.BACK_PEON:
                rewardedGear[indexTrollBackPeon] = rewarded;
                break;
            default:
                Debug.LogWarning("Unknown gear: " + gear.ToString());
                break;
        }
    }

    /// <summary>
    /// Weapon lookups read 28–31. There is no NONE case, so any value outside these four hits the
    /// warning and returns true.
    /// </summary>
    public bool WasGearRewarded(SALON_TROLL_WEAPON gear)
    {
        switch (gear)
        {
            case SALON_TROLL_WEAPON.WEAPON_FLOWER:
                return rewardedGear[indexTrollWeaponFlower];
            case SALON_TROLL_WEAPON.WEAPON_LAVA:
                return rewardedGear[indexTrollWeaponLava];
            case SALON_TROLL_WEAPON.WEAPON_LEAF:
                return rewardedGear[indexTrollWeaponLeaf];
            case SALON_TROLL_WEAPON.WEAPON_PEON:
                return rewardedGear[indexTrollWeaponPeon];
        }
        Debug.LogWarning("Unknown gear: " + gear.ToString());
        return true;
    }
    /// <summary>
    /// Setter for 28–31, with the same log-only default.
    /// </summary>
    public void SetGearRewarded(SALON_TROLL_WEAPON gear, bool rewarded)
    {
        switch (gear)
        {
            case SALON_TROLL_WEAPON.WEAPON_FLOWER:
                rewardedGear[indexTrollWeaponFlower] = rewarded;
                break;
            case SALON_TROLL_WEAPON.WEAPON_LAVA:
                rewardedGear[indexTrollWeaponLava] = rewarded;
                break;
            case SALON_TROLL_WEAPON.WEAPON_LEAF:
                rewardedGear[indexTrollWeaponLeaf] = rewarded;
                break;
            case SALON_TROLL_WEAPON.WEAPON_PEON:
                rewardedGear[indexTrollWeaponPeon] = rewarded;
                break;
            default:
                Debug.LogWarning("Unknown gear: " + gear.ToString());
                break;
        }
    }

    /// <summary>
    /// Troll skins occupy the last four slots, 32–35; SKIN_D reads index 35, the highest in the
    /// array.
    /// </summary>
    public bool WasGearRewarded(SALON_TROLL_SKIN gear)
    {
        switch (gear)
        {
            case SALON_TROLL_SKIN.SKIN_A:
                return rewardedGear[indexTrollSkinA];
            case SALON_TROLL_SKIN.SKIN_B:
                return rewardedGear[indexTrollSkinB];
            case SALON_TROLL_SKIN.SKIN_C:
                return rewardedGear[indexTrollSkinC];
            case SALON_TROLL_SKIN.SKIN_D:
                return rewardedGear[indexTrollSkinD];
        }
        Debug.LogWarning("Unknown gear: " + gear.ToString());
        return true;
    }
    /// <summary>
    /// Writes into the last four slots; SKIN_D at index 35 is why the array length is 36.
    /// </summary>
    public void SetGearRewarded(SALON_TROLL_SKIN gear, bool rewarded)
    {
        switch (gear)
        {
            case SALON_TROLL_SKIN.SKIN_A:
                rewardedGear[indexTrollSkinA] = rewarded;
                break;
            case SALON_TROLL_SKIN.SKIN_B:
                rewardedGear[indexTrollSkinB] = rewarded;
                break;
            case SALON_TROLL_SKIN.SKIN_C:
                rewardedGear[indexTrollSkinC] = rewarded;
                break;
            case SALON_TROLL_SKIN.SKIN_D:
                rewardedGear[indexTrollSkinD] = rewarded;
                break;
            default:
                Debug.LogWarning("Unknown gear: " + gear.ToString());
                break;
        }
    }
}
