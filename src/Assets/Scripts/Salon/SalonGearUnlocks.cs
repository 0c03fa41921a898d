/*
 * Maps every salon gear option for the gremlin and the troll to a fixed star threshold and to a
 * sprite name. It then works out, from a Player's StarMoney and the player's used and rewarded
 * records, which options count as newly unlocked and which still wait for the reward sequence.
 * Each gear enum gets its own overload of GearUnlocks, IsGearNew, IsGearToReward and
 * GetSpriteName. The aggregate methods walk the enum values in a fixed slot order through those
 * overloads. The checks build on each other: GearUnlocks feeds IsGearNew, and IsGearToReward
 * narrows that by RewardedGear. The class holds no state of its own, so every answer is computed
 * from the constants and the Player passed in.
 */
using System;

public class SalonGearUnlocks
{
    // conscient decision to keep the cost numbers here.  We don't want a data editor for
    // these becuase they might change between builds. 

    private const int unlockGremlinHeadNone = 0;
    /// <summary>
    /// Star thresholds for the gremlin head slot, read only by the SALON_GREMLIN_HEAD overload of
    /// GearUnlocks. A cost of 0 makes an option pass the StarMoney test at any balance of 0 or
    /// more. For example, at StarMoney 10 the options costing 2 and 3 pass, while those costing 18
    /// and 26 do not.
    /// </summary>
    private const int unlockGremlinHeadFlower = 2;
    private const int unlockGremlinHeadLava = 26;
    private const int unlockGremlinHeadLeaf = 3;
    private const int unlockGremlinHeadPeon = 18;

    /// <summary>
    /// Gremlin shoulder thresholds. Flower and Leaf share the cost 3, so they cross the threshold
    /// at the same StarMoney and can appear together in one reward list.
    /// </summary>
    private const int unlockGremlinShouldersNone = 0;
    private const int unlockGremlinShouldersFlower = 3;
    private const int unlockGremlinShouldersLava = 18;
    private const int unlockGremlinShouldersLeaf = 3;
    private const int unlockGremlinShouldersPeon = 35;

    /// <summary>
    /// Gremlin skin thresholds. This slot has no NONE option, and A at 0 is the one open from the
    /// start. Costs do not rise with the letter: D at 26 is reached before C at 35.
    /// </summary>
    private const int unlockGremlinSkinA = 0;
    private const int unlockGremlinSkinB = 6;
    private const int unlockGremlinSkinC = 35;
    private const int unlockGremlinSkinD = 26;

    /// <summary>
    /// Gremlin run-animation thresholds. As with skins, A is free and there is no NONE option. Here
    /// B, C and D do rise in cost in letter order.
    /// </summary>
    private const int unlockGremlinRunA = 0;
    private const int unlockGremlinRunB = 9;
    private const int unlockGremlinRunC = 22;
    private const int unlockGremlinRunD = 30;

    /// <summary>
    /// Troll head thresholds. Leaf and Peon both cost 4, so at StarMoney 4 both become new
    /// together, while Flower waits until 26 and Lava until 40.
    /// </summary>
    private const int unlockTrollHeadNone = 0;
    private const int unlockTrollHeadFlower = 26;
    private const int unlockTrollHeadLava = 40;
    private const int unlockTrollHeadLeaf = 4;
    private const int unlockTrollHeadPeon = 4;

    /// <summary>
    /// Troll back thresholds, with NONE free and the four named options at 4, 6, 14 and 30 stars.
    /// </summary>
    private const int unlockTrollBackNone = 0;
    private const int unlockTrollBackFlower = 4;
    private const int unlockTrollBackLava = 30;
    private const int unlockTrollBackLeaf = 14;
    private const int unlockTrollBackPeon = 6;

    /// <summary>
    /// Troll weapon thresholds. This slot has no NONE constant or case anywhere in the class, and
    /// Leaf at 0 is its free option.
    /// </summary>
    private const int unlockTrollWeaponFlower = 22;
    private const int unlockTrollWeaponLava = 14;
    private const int unlockTrollWeaponLeaf = 0;
    private const int unlockTrollWeaponPeon = 30;

    /// <summary>
    /// Troll skin thresholds. Here it is C, not A, that costs 0, so the free troll skin sits in the
    /// third case of its switch.
    /// </summary>
    private const int unlockTrollSkinA = 9;
    private const int unlockTrollSkinB = 35;
    private const int unlockTrollSkinC = 0;
    private const int unlockTrollSkinD = 6;

    /// <summary>
    /// Sprite names returned verbatim by GetSpriteName for the reward sequence, so editing a value
    /// changes exactly what that sequence receives. Only named options have a sprite constant; NONE
    /// entries have none, which matches the entries GetGearToRewardSpriteNames collects.
    /// </summary>
    private const string spriteNameGremlinHeadFlower = "troll_helm_peon";
    private const string spriteNameGremlinHeadLava = "helm_gremlin_lava";
    private const string spriteNameGremlinHeadLeaf = "helm_gremlin_floweer2";
    private const string spriteNameGremlinHeadPeon = "helm_gremlin_peon";

    private const string spriteNameGremlinShouldersFlower = "Shoulder_gremlin_flower";
    private const string spriteNameGremlinShouldersLava = "Shoulder_gremlin_lava";
    private const string spriteNameGremlinShouldersLeaf = "Shoulder_gremlin_leaf";
    private const string spriteNameGremlinShouldersPeon = "Shoulder_gremlin_peon";

    private const string spriteNameGremlinSkinA = "skin_gremlin_peon";
    private const string spriteNameGremlinSkinB = "skin_gremlin_leaf";
    private const string spriteNameGremlinSkinC = "skin_gremlin_lava";
    private const string spriteNameGremlinSkinD = "skin_gremlin_flower";

    /// <summary>
    /// Run-animation sprites, paired with ANIM_A to ANIM_D through GetSpriteName in the same letter
    /// order as the cost constants.
    /// </summary>
    private const string spriteNameGremlinRunA = "walk_ico";
    private const string spriteNameGremlinRunB = "run_ico";
    private const string spriteNameGremlinRunC = "crawl_ico";
    private const string spriteNameGremlinRunD = "leap_ico";

    private const string spriteNameTrollHeadFlower = "helm_flower2";
    private const string spriteNameTrollHeadLava = "helm_lava2";
    private const string spriteNameTrollHeadLeaf = "helm_leaf2";
    private const string spriteNameTrollHeadPeon = "helm_peon2";

    private const string spriteNameTrollBackFlower = "troll_back_flower2";
    private const string spriteNameTrollBackLava = "troll_back_lava2";
    private const string spriteNameTrollBackLeaf = "troll_back_leaf2";
    private const string spriteNameTrollBackPeon = "troll_back_peon2";

    private const string spriteNameTrollWeaponFlower = "troll_weapon_flower2";
    private const string spriteNameTrollWeaponLava = "troll_weapon_lava2";
    private const string spriteNameTrollWeaponLeaf = "troll_weapon_leaf2";
    private const string spriteNameTrollWeaponPeon = "troll_weapon_peon2";

    /// <summary>
    /// Troll skin sprites, paired with SKIN_A to SKIN_D by GetSpriteName.
    /// </summary>
    private const string spriteNameTrollSkinA = "troll_skin_flower2";
    private const string spriteNameTrollSkinB = "troll_skin_leaf";
    private const string spriteNameTrollSkinC = "troll_skin_leaf2";
    private const string spriteNameTrollSkinD = "troll_skin_peon2";

    /// <summary>Static functions for getting the star cost for a given item. </summary>

    public static int GearUnlocks(SALON_GREMLIN_HEAD gear)
    {
        // Each listed enum value maps straight to its constant. The default branch is reached only
        // by a value outside the listed cases, such as an integer cast to the enum. In that case
        // it logs a Unity warning naming the value and returns -1.
        switch (gear)
        {
            case SALON_GREMLIN_HEAD.NONE:
                return unlockGremlinHeadNone;
            case SALON_GREMLIN_HEAD.HELM_FLOWER:
                return unlockGremlinHeadFlower;
            case SALON_GREMLIN_HEAD.HELM_LAVA:
                return unlockGremlinHeadLava;
            case SALON_GREMLIN_HEAD.HELM_LEAF:
                return unlockGremlinHeadLeaf;
            case SALON_GREMLIN_HEAD.HELM_PEON:
                return unlockGremlinHeadPeon;
            default:
                UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
                // -1 cannot come from a listed option, since every cost constant is 0 or more.
                // Note that IsGearNew compares StarMoney >= -1 for such a value, and that holds
                // for any StarMoney of -1 or above.
                return -1;
        }
    }

    /// <summary>
    /// Gremlin shoulders follow the same pattern. NONE returns 0, the four named options return
    /// their constants, and any other value warns and yields -1.
    /// </summary>
    public static int GearUnlocks(SALON_GREMLIN_SHOULDERS gear)
    {
        switch (gear)
        {
            case SALON_GREMLIN_SHOULDERS.NONE:
                return unlockGremlinShouldersNone;
            case SALON_GREMLIN_SHOULDERS.SHOULDERS_FLOWER:
                return unlockGremlinShouldersFlower;
            case SALON_GREMLIN_SHOULDERS.SHOULDERS_LAVA:
                return unlockGremlinShouldersLava;
            case SALON_GREMLIN_SHOULDERS.SHOULDERS_LEAF:
                return unlockGremlinShouldersLeaf;
            case SALON_GREMLIN_SHOULDERS.SHOULDERS_PEON:
                return unlockGremlinShouldersPeon;
            default:
                UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
                return -1;
        }
    }

    /// <summary>
    /// Gremlin skins list only the four lettered options, so every value other than SKIN_A to
    /// SKIN_D takes the warning branch.
    /// </summary>
    public static int GearUnlocks(SALON_GREMLIN_SKIN gear)
    {
        switch (gear)
        {
            case SALON_GREMLIN_SKIN.SKIN_A:
                return unlockGremlinSkinA;
            case SALON_GREMLIN_SKIN.SKIN_B:
                return unlockGremlinSkinB;
            case SALON_GREMLIN_SKIN.SKIN_C:
                return unlockGremlinSkinC;
            case SALON_GREMLIN_SKIN.SKIN_D:
                return unlockGremlinSkinD;
            default:
                UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
                return -1;
        }
    }

    /// <summary>
    /// Run animations map ANIM_A to ANIM_D to their thresholds. Anything else warns and returns -1.
    /// </summary>
    public static int GearUnlocks(SALON_GREMLIN_RUN_ANIM gear)
    {
        switch (gear)
        {
            case SALON_GREMLIN_RUN_ANIM.ANIM_A:
                return unlockGremlinRunA;
            case SALON_GREMLIN_RUN_ANIM.ANIM_B:
                return unlockGremlinRunB;
            case SALON_GREMLIN_RUN_ANIM.ANIM_C:
                return unlockGremlinRunC;
            case SALON_GREMLIN_RUN_ANIM.ANIM_D:
                return unlockGremlinRunD;
            default:
                UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
                return -1;
        }
    }

    /// <summary>
    /// Troll heads include a NONE case returning 0, like the gremlin head and shoulder slots.
    /// </summary>
    public static int GearUnlocks(SALON_TROLL_HEAD gear)
    {
        switch (gear)
        {
            case SALON_TROLL_HEAD.NONE:
                return unlockTrollHeadNone;
            case SALON_TROLL_HEAD.HELM_FLOWER:
                return unlockTrollHeadFlower;
            case SALON_TROLL_HEAD.HELM_LAVA:
                return unlockTrollHeadLava;
            case SALON_TROLL_HEAD.HELM_LEAF:
                return unlockTrollHeadLeaf;
            case SALON_TROLL_HEAD.HELM_PEON:
                return unlockTrollHeadPeon;
            default:
                UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
                return -1;
        }
    }

    /// <summary>
    /// Troll backs include NONE at 0 plus the four named options. Unknown values warn and return
    /// -1.
    /// </summary>
    public static int GearUnlocks(SALON_TROLL_BACK gear)
    {
        switch (gear)
        {
            case SALON_TROLL_BACK.NONE:
                return unlockTrollBackNone;
            case SALON_TROLL_BACK.BACK_FLOWER:
                return unlockTrollBackFlower;
            case SALON_TROLL_BACK.BACK_LAVA:
                return unlockTrollBackLava;
            case SALON_TROLL_BACK.BACK_LEAF:
                return unlockTrollBackLeaf;
            case SALON_TROLL_BACK.BACK_PEON:
                return unlockTrollBackPeon;
            default:
                UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
                return -1;
        }
    }

    /// <summary>
    /// Troll weapons have only four cases and no NONE, so a NONE-free enum is the only kind this
    /// switch expects. Anything unlisted logs and yields -1.
    /// </summary>
    public static int GearUnlocks(SALON_TROLL_WEAPON gear)
    {
        switch (gear)
        {
            case SALON_TROLL_WEAPON.WEAPON_FLOWER:
                return unlockTrollWeaponFlower;
            case SALON_TROLL_WEAPON.WEAPON_LAVA:
                return unlockTrollWeaponLava;
            case SALON_TROLL_WEAPON.WEAPON_LEAF:
                return unlockTrollWeaponLeaf;
            case SALON_TROLL_WEAPON.WEAPON_PEON:
                return unlockTrollWeaponPeon;
            default:
                UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
                return -1;
        }
    }

    /// <summary>
    /// Troll skins map the four lettered options. SKIN_C returns 0, so it passes the StarMoney test
    /// at any non-negative balance.
    /// </summary>
    public static int GearUnlocks(SALON_TROLL_SKIN gear)
    {
        switch (gear)
        {
            case SALON_TROLL_SKIN.SKIN_A:
                return unlockTrollSkinA;
            case SALON_TROLL_SKIN.SKIN_B:
                return unlockTrollSkinB;
            case SALON_TROLL_SKIN.SKIN_C:
                return unlockTrollSkinC;
            case SALON_TROLL_SKIN.SKIN_D:
                return unlockTrollSkinD;
            default:
                UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
                return -1;
        }
    }

    /// <summary>Static functions to know if a piece of gear was just unlocked.</summary>

    public static bool IsGearNew(SALON_GREMLIN_HEAD gear, Player player)
    {
        // An option is new when StarMoney has reached its threshold and UsedGear has no record of
        // it being used. Nothing here deducts StarMoney, so the cost works as a level to reach,
        // not a price paid. For example, StarMoney 20 with HELM_PEON (18) unused gives true; once
        // it is recorded as used, the result is false whatever the balance.
        return player.StarMoney >= GearUnlocks(gear) && !player.UsedGear.WasGearUsed(gear);
    }
    /// <summary>
    /// Same test for gremlin shoulders. At StarMoney 3, both Flower and Leaf can be new at once if
    /// neither has been used.
    /// </summary>
    public static bool IsGearNew(SALON_GREMLIN_SHOULDERS gear, Player player)
    {
        return player.StarMoney >= GearUnlocks(gear) && !player.UsedGear.WasGearUsed(gear);
    }

    /// <summary>
    /// Zero-cost skins such as SKIN_A read as new from the start until UsedGear records them.
    /// </summary>
    public static bool IsGearNew(SALON_GREMLIN_SKIN gear, Player player)
    {
        return player.StarMoney >= GearUnlocks(gear) && !player.UsedGear.WasGearUsed(gear);
    }

    /// <summary>
    /// Run animations use the same two-part test. ANIM_D needs StarMoney 30 or more, as well as no
    /// used record.
    /// </summary>
    public static bool IsGearNew(SALON_GREMLIN_RUN_ANIM gear, Player player)
    {
        return player.StarMoney >= GearUnlocks(gear) && !player.UsedGear.WasGearUsed(gear);
    }

    /// <summary>
    /// Troll heads: StarMoney 4 is enough for both HELM_LEAF and HELM_PEON.
    /// </summary>
    public static bool IsGearNew(SALON_TROLL_HEAD gear, Player player)
    {
        return player.StarMoney >= GearUnlocks(gear) && !player.UsedGear.WasGearUsed(gear);
    }

    /// <summary>
    /// Troll backs: the StarMoney comparison runs first, and the &amp;&amp; short-circuits. So
    /// UsedGear is consulted only once the threshold is met.
    /// </summary>
    public static bool IsGearNew(SALON_TROLL_BACK gear, Player player)
    {
        return player.StarMoney >= GearUnlocks(gear) && !player.UsedGear.WasGearUsed(gear);
    }

    /// <summary>
    /// WEAPON_LEAF costs 0, so while it is unused it reads as new at any StarMoney of 0 or more.
    /// </summary>
    public static bool IsGearNew(SALON_TROLL_WEAPON gear, Player player)
    {
        return player.StarMoney >= GearUnlocks(gear) && !player.UsedGear.WasGearUsed(gear);
    }

    /// <summary>
    /// Troll skins: SKIN_C is free, and SKIN_B needs 35 stars.
    /// </summary>
    public static bool IsGearNew(SALON_TROLL_SKIN gear, Player player)
    {
        return player.StarMoney >= GearUnlocks(gear) && !player.UsedGear.WasGearUsed(gear);
    }

    /// <summary>
    /// Walks every case of every gear enum, NONE entries included, in slot order, and returns at
    /// the first new option. The work done therefore depends on how early a match appears. A value
    /// added to one of the enums needs its own check here, or it can never make this return true.
    /// </summary>
    public static bool IsAnyGearNew(Player player)
    {
        // NONE entries cost 0, so an unused NONE entry on its own is enough to make the whole
        // result true.
        if (IsGearNew(SALON_GREMLIN_HEAD.NONE, player))
        {
            return true;
        }

        if (IsGearNew(SALON_GREMLIN_HEAD.HELM_FLOWER, player))
        {
            return true;
        }

        if (IsGearNew(SALON_GREMLIN_HEAD.HELM_LAVA, player))
        {
            return true;
        }

        if (IsGearNew(SALON_GREMLIN_HEAD.HELM_LEAF, player))
        {
            return true;
        }

        if (IsGearNew(SALON_GREMLIN_HEAD.HELM_PEON, player))
        {
            return true;
        }

        if (IsGearNew(SALON_GREMLIN_SHOULDERS.NONE, player))
        {
            return true;
        }

        if (IsGearNew(SALON_GREMLIN_SHOULDERS.SHOULDERS_FLOWER, player))
        {
            return true;
        }

        if (IsGearNew(SALON_GREMLIN_SHOULDERS.SHOULDERS_LAVA, player))
        {
            return true;
        }

        if (IsGearNew(SALON_GREMLIN_SHOULDERS.SHOULDERS_LEAF, player))
        {
            return true;
        }

        if (IsGearNew(SALON_GREMLIN_SHOULDERS.SHOULDERS_PEON, player))
        {
            return true;
        }

        // Skins and run animations have no NONE entry, so their checks start at the A option.
        if (IsGearNew(SALON_GREMLIN_SKIN.SKIN_A, player))
        {
            return true;
        }

        if (IsGearNew(SALON_GREMLIN_SKIN.SKIN_B, player))
        {
            return true;
        }

        if (IsGearNew(SALON_GREMLIN_SKIN.SKIN_C, player))
        {
            return true;
        }

        if (IsGearNew(SALON_GREMLIN_SKIN.SKIN_D, player))
        {
            return true;
        }

        if (IsGearNew(SALON_GREMLIN_RUN_ANIM.ANIM_A, player))
        {
            return true;
        }

        if (IsGearNew(SALON_GREMLIN_RUN_ANIM.ANIM_B, player))
        {
            return true;
        }

        if (IsGearNew(SALON_GREMLIN_RUN_ANIM.ANIM_C, player))
        {
            return true;
        }

        if (IsGearNew(SALON_GREMLIN_RUN_ANIM.ANIM_D, player))
        {
            return true;
        }

        // Troll checks begin here, and are reached only if none of the gremlin options was new.
        if (IsGearNew(SALON_TROLL_HEAD.NONE, player))
        {
            return true;
        }

        if (IsGearNew(SALON_TROLL_HEAD.HELM_FLOWER, player))
        {
            return true;
        }

        if (IsGearNew(SALON_TROLL_HEAD.HELM_LAVA, player))
        {
            return true;
        }

        if (IsGearNew(SALON_TROLL_HEAD.HELM_LEAF, player))
        {
            return true;
        }

        if (IsGearNew(SALON_TROLL_HEAD.HELM_PEON, player))
        {
            return true;
        }

        if (IsGearNew(SALON_TROLL_BACK.NONE, player))
        {
            return true;
        }

        if (IsGearNew(SALON_TROLL_BACK.BACK_FLOWER, player))
        {
            return true;
        }

        if (IsGearNew(SALON_TROLL_BACK.BACK_LAVA, player))
        {
            return true;
        }

        if (IsGearNew(SALON_TROLL_BACK.BACK_LEAF, player))
        {
            return true;
        }

        if (IsGearNew(SALON_TROLL_BACK.BACK_PEON, player))
        {
            return true;
        }

        // Troll weapons have no NONE entry, so only the four named weapons are checked.
        if (IsGearNew(SALON_TROLL_WEAPON.WEAPON_FLOWER, player))
        {
            return true;
        }

        if (IsGearNew(SALON_TROLL_WEAPON.WEAPON_LAVA, player))
        {
            return true;
        }

        if (IsGearNew(SALON_TROLL_WEAPON.WEAPON_LEAF, player))
        {
            return true;
        }

        if (IsGearNew(SALON_TROLL_WEAPON.WEAPON_PEON, player))
        {
            return true;
        }

        if (IsGearNew(SALON_TROLL_SKIN.SKIN_A, player))
        {
            return true;
        }

        if (IsGearNew(SALON_TROLL_SKIN.SKIN_B, player))
        {
            return true;
        }

        if (IsGearNew(SALON_TROLL_SKIN.SKIN_C, player))
        {
            return true;
        }

        if (IsGearNew(SALON_TROLL_SKIN.SKIN_D, player))
        {
            return true;
        }

        // Reached only when no option in any slot passed IsGearNew.
        return false;
    }

    /// <summary>Static functions to know if a piece of gear is new and not rewarded yet.</summary>

    public static bool IsGearToReward(SALON_GREMLIN_HEAD gear, Player player)
    {
        // Narrows IsGearNew further: the option must also be absent from RewardedGear. The &&
        // short-circuits, so RewardedGear is asked only about options that are already new. An
        // option not yet at its threshold, or already used, is never to be rewarded.
        return IsGearNew(gear, player) && !player.RewardedGear.WasGearRewarded(gear);
    }
    /// <summary>
    /// Gremlin shoulders: new and not yet rewarded.
    /// </summary>
    public static bool IsGearToReward(SALON_GREMLIN_SHOULDERS gear, Player player)
    {
        return IsGearNew(gear, player) && !player.RewardedGear.WasGearRewarded(gear);
    }

    /// <summary>
    /// Gremlin skins: a free skin such as SKIN_A qualifies until it is either used or marked
    /// rewarded.
    /// </summary>
    public static bool IsGearToReward(SALON_GREMLIN_SKIN gear, Player player)
    {
        return IsGearNew(gear, player) && !player.RewardedGear.WasGearRewarded(gear);
    }

    /// <summary>
    /// Run animations, with the same two conditions.
    /// </summary>
    public static bool IsGearToReward(SALON_GREMLIN_RUN_ANIM gear, Player player)
    {
        return IsGearNew(gear, player) && !player.RewardedGear.WasGearRewarded(gear);
    }

    /// <summary>
    /// Troll heads, with the same two conditions.
    /// </summary>
    public static bool IsGearToReward(SALON_TROLL_HEAD gear, Player player)
    {
        return IsGearNew(gear, player) && !player.RewardedGear.WasGearRewarded(gear);
    }

    /// <summary>
    /// Troll backs, with the same two conditions.
    /// </summary>
    public static bool IsGearToReward(SALON_TROLL_BACK gear, Player player)
    {
        return IsGearNew(gear, player) && !player.RewardedGear.WasGearRewarded(gear);
    }

    /// <summary>
    /// Troll weapons: WEAPON_LEAF can qualify at zero stars, since its threshold is 0.
    /// </summary>
    public static bool IsGearToReward(SALON_TROLL_WEAPON gear, Player player)
    {
        return IsGearNew(gear, player) && !player.RewardedGear.WasGearRewarded(gear);
    }

    /// <summary>
    /// Troll skins, with the same two conditions.
    /// </summary>
    public static bool IsGearToReward(SALON_TROLL_SKIN gear, Player player)
    {
        return IsGearNew(gear, player) && !player.RewardedGear.WasGearRewarded(gear);
    }

    /// <summary>
    /// Uses the same early-exit walk as IsAnyGearNew, but through IsGearToReward. It checks the
    /// NONE entries as well, while GetGearToRewardSpriteNames and SetAllGearsToRewardAsRewarded
    /// skip them. So a true result here can come from a NONE entry that produces no sprite.
    /// </summary>
    public static bool IsAnyGearToReward(Player player)
    {
        // A NONE entry at cost 0 qualifies whenever it is unused and unrewarded.
        if (IsGearToReward(SALON_GREMLIN_HEAD.NONE, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_HEAD.HELM_FLOWER, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_HEAD.HELM_LAVA, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_HEAD.HELM_LEAF, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_HEAD.HELM_PEON, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_SHOULDERS.NONE, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_SHOULDERS.SHOULDERS_FLOWER, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_SHOULDERS.SHOULDERS_LAVA, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_SHOULDERS.SHOULDERS_LEAF, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_SHOULDERS.SHOULDERS_PEON, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_SKIN.SKIN_A, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_SKIN.SKIN_B, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_SKIN.SKIN_C, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_SKIN.SKIN_D, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_RUN_ANIM.ANIM_A, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_RUN_ANIM.ANIM_B, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_RUN_ANIM.ANIM_C, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_GREMLIN_RUN_ANIM.ANIM_D, player))
        {
            return true;
        }

        // Troll entries are reached only after all gremlin entries came back false.
        if (IsGearToReward(SALON_TROLL_HEAD.NONE, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_TROLL_HEAD.HELM_FLOWER, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_TROLL_HEAD.HELM_LAVA, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_TROLL_HEAD.HELM_LEAF, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_TROLL_HEAD.HELM_PEON, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_TROLL_BACK.NONE, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_TROLL_BACK.BACK_FLOWER, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_TROLL_BACK.BACK_LAVA, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_TROLL_BACK.BACK_LEAF, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_TROLL_BACK.BACK_PEON, player))
        {
            return true;
        }

        // Weapon checks cover the four named weapons only, since that slot has no NONE entry.
        if (IsGearToReward(SALON_TROLL_WEAPON.WEAPON_FLOWER, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_TROLL_WEAPON.WEAPON_LAVA, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_TROLL_WEAPON.WEAPON_LEAF, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_TROLL_WEAPON.WEAPON_PEON, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_TROLL_SKIN.SKIN_A, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_TROLL_SKIN.SKIN_B, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_TROLL_SKIN.SKIN_C, player))
        {
            return true;
        }

        if (IsGearToReward(SALON_TROLL_SKIN.SKIN_D, player))
        {
            return true;
        }

        // Reached only when no option in any slot is both new and unrewarded.
        return false;
    }

    /// <summary>Static functions for getting the sprite to apply to a unlocked gear for the reward sequence.</summary>

    public static string GetSpriteName(SALON_GREMLIN_HEAD gear)
    {
        // NONE has no case, so it falls to the default branch, which logs and returns an empty
        // string. The aggregate methods never pass NONE, so from inside this class only named
        // options reach these switches.
        switch (gear)
        {
            case SALON_GREMLIN_HEAD.HELM_FLOWER:
                return spriteNameGremlinHeadFlower;
            case SALON_GREMLIN_HEAD.HELM_LAVA:
                return spriteNameGremlinHeadLava;
            case SALON_GREMLIN_HEAD.HELM_LEAF:
                return spriteNameGremlinHeadLeaf;
            case SALON_GREMLIN_HEAD.HELM_PEON:
                return spriteNameGremlinHeadPeon;
            default:
                UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
                return string.Empty;
        }
    }

    /// <summary>
    /// Gremlin shoulder sprites. NONE and unknown values take the warning branch.
    /// </summary>
    public static string GetSpriteName(SALON_GREMLIN_SHOULDERS gear)
    {
        switch (gear)
        {
            case SALON_GREMLIN_SHOULDERS.SHOULDERS_FLOWER:
                return spriteNameGremlinShouldersFlower;
            case SALON_GREMLIN_SHOULDERS.SHOULDERS_LAVA:
                return spriteNameGremlinShouldersLava;
            case SALON_GREMLIN_SHOULDERS.SHOULDERS_LEAF:
                return spriteNameGremlinShouldersLeaf;
            case SALON_GREMLIN_SHOULDERS.SHOULDERS_PEON:
                return spriteNameGremlinShouldersPeon;
            default:
                UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
                return string.Empty;
        }
    }

    /// <summary>
    /// Gremlin skin sprites, one per lettered option.
    /// </summary>
    public static string GetSpriteName(SALON_GREMLIN_SKIN gear)
    {
        switch (gear)
        {
            case SALON_GREMLIN_SKIN.SKIN_A:
                return spriteNameGremlinSkinA;
            case SALON_GREMLIN_SKIN.SKIN_B:
                return spriteNameGremlinSkinB;
            case SALON_GREMLIN_SKIN.SKIN_C:
                return spriteNameGremlinSkinC;
            case SALON_GREMLIN_SKIN.SKIN_D:
                return spriteNameGremlinSkinD;
            default:
                UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
                return string.Empty;
        }
    }

    /// <summary>
    /// Run-animation sprites, one per animation option.
    /// </summary>
    public static string GetSpriteName(SALON_GREMLIN_RUN_ANIM gear)
    {
        switch (gear)
        {
            case SALON_GREMLIN_RUN_ANIM.ANIM_A:
                return spriteNameGremlinRunA;
            case SALON_GREMLIN_RUN_ANIM.ANIM_B:
                return spriteNameGremlinRunB;
            case SALON_GREMLIN_RUN_ANIM.ANIM_C:
                return spriteNameGremlinRunC;
            case SALON_GREMLIN_RUN_ANIM.ANIM_D:
                return spriteNameGremlinRunD;
            default:
                UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
                return string.Empty;
        }
    }

    /// <summary>
    /// Troll head sprites. NONE is left to the default branch, as for the gremlin head.
    /// </summary>
    public static string GetSpriteName(SALON_TROLL_HEAD gear)
    {
        switch (gear)
        {
            case SALON_TROLL_HEAD.HELM_FLOWER:
                return spriteNameTrollHeadFlower;
            case SALON_TROLL_HEAD.HELM_LAVA:
                return spriteNameTrollHeadLava;
            case SALON_TROLL_HEAD.HELM_LEAF:
                return spriteNameTrollHeadLeaf;
            case SALON_TROLL_HEAD.HELM_PEON:
                return spriteNameTrollHeadPeon;
            default:
                UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
                return string.Empty;
        }
    }

    /// <summary>
    /// Troll back sprites. NONE is left to the default branch.
    /// </summary>
    public static string GetSpriteName(SALON_TROLL_BACK gear)
    {
        switch (gear)
        {
            case SALON_TROLL_BACK.BACK_FLOWER:
                return spriteNameTrollBackFlower;
            case SALON_TROLL_BACK.BACK_LAVA:
                return spriteNameTrollBackLava;
            case SALON_TROLL_BACK.BACK_LEAF:
                return spriteNameTrollBackLeaf;
            case SALON_TROLL_BACK.BACK_PEON:
                return spriteNameTrollBackPeon;
            default:
                UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
                return string.Empty;
        }
    }

    /// <summary>
    /// Troll weapon sprites, one per weapon option.
    /// </summary>
    public static string GetSpriteName(SALON_TROLL_WEAPON gear)
    {
        switch (gear)
        {
            case SALON_TROLL_WEAPON.WEAPON_FLOWER:
                return spriteNameTrollWeaponFlower;
            case SALON_TROLL_WEAPON.WEAPON_LAVA:
                return spriteNameTrollWeaponLava;
            case SALON_TROLL_WEAPON.WEAPON_LEAF:
                return spriteNameTrollWeaponLeaf;
            case SALON_TROLL_WEAPON.WEAPON_PEON:
                return spriteNameTrollWeaponPeon;
            default:
                UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
                return string.Empty;
        }
    }

    /// <summary>
    /// Troll skin sprites, one per lettered option.
    /// </summary>
    public static string GetSpriteName(SALON_TROLL_SKIN gear)
    {
        switch (gear)
        {
            case SALON_TROLL_SKIN.SKIN_A:
                return spriteNameTrollSkinA;
            case SALON_TROLL_SKIN.SKIN_B:
                return spriteNameTrollSkinB;
            case SALON_TROLL_SKIN.SKIN_C:
                return spriteNameTrollSkinC;
            case SALON_TROLL_SKIN.SKIN_D:
                return spriteNameTrollSkinD;
            default:
                UnityEngine.Debug.LogWarning("Unknown gear: " + gear.ToString());
                return string.Empty;
        }
    }

    /// <summary>
    /// Gets the sprite names for all gear the player needs to be shown the star rewards for.
    /// </summary>
    public static string[] GetGearToRewardSpriteNames(Player player)
    {
        // 32 slots is exactly one per option checked below: 16 gremlin and 16 troll, with no NONE
        // entries. So i can never run past the end. An extra option added below would need this
        // size raised as well.
        string[] gearToRewardSprites = new string[32];
        // i is both the next write position and the count of matches so far.
        int i = 0;

        // The checks follow the same slot order as IsAnyGearToReward, minus the NONE entries, and
        // that order is the order of names in the result.
        if (IsGearToReward(SALON_GREMLIN_HEAD.HELM_FLOWER, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_GREMLIN_HEAD.HELM_FLOWER);
            i++;
        }

        if (IsGearToReward(SALON_GREMLIN_HEAD.HELM_LAVA, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_GREMLIN_HEAD.HELM_LAVA);
            i++;
        }

        if (IsGearToReward(SALON_GREMLIN_HEAD.HELM_LEAF, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_GREMLIN_HEAD.HELM_LEAF);
            i++;
        }

        if (IsGearToReward(SALON_GREMLIN_HEAD.HELM_PEON, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_GREMLIN_HEAD.HELM_PEON);
            i++;
        }

        // Shoulder names follow straight after any head names, with no gaps, because i advances
        // only on a match.
        if (IsGearToReward(SALON_GREMLIN_SHOULDERS.SHOULDERS_FLOWER, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_GREMLIN_SHOULDERS.SHOULDERS_FLOWER);
            i++;
        }

        if (IsGearToReward(SALON_GREMLIN_SHOULDERS.SHOULDERS_LAVA, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_GREMLIN_SHOULDERS.SHOULDERS_LAVA);
            i++;
        }

        if (IsGearToReward(SALON_GREMLIN_SHOULDERS.SHOULDERS_LEAF, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_GREMLIN_SHOULDERS.SHOULDERS_LEAF);
            i++;
        }

        if (IsGearToReward(SALON_GREMLIN_SHOULDERS.SHOULDERS_PEON, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_GREMLIN_SHOULDERS.SHOULDERS_PEON);
            i++;
        }

        // Skins come after heads and shoulders. At this point i is between 0 and 8, depending on
        // how many of the eight earlier checks matched.
        if (IsGearToReward(SALON_GREMLIN_SKIN.SKIN_A, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_GREMLIN_SKIN.SKIN_A);
            i++;
        }

        if (IsGearToReward(SALON_GREMLIN_SKIN.SKIN_B, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_GREMLIN_SKIN.SKIN_B);
            i++;
        }

        if (IsGearToReward(SALON_GREMLIN_SKIN.SKIN_C, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_GREMLIN_SKIN.SKIN_C);
            i++;
        }

        if (IsGearToReward(SALON_GREMLIN_SKIN.SKIN_D, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_GREMLIN_SKIN.SKIN_D);
            i++;
        }

        // Run-animation checks; ANIM_A is free, so it matches whenever it is unused and
        // unrewarded.
        if (IsGearToReward(SALON_GREMLIN_RUN_ANIM.ANIM_A, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_GREMLIN_RUN_ANIM.ANIM_A);
            i++;
        }

        if (IsGearToReward(SALON_GREMLIN_RUN_ANIM.ANIM_B, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_GREMLIN_RUN_ANIM.ANIM_B);
            i++;
        }

        if (IsGearToReward(SALON_GREMLIN_RUN_ANIM.ANIM_C, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_GREMLIN_RUN_ANIM.ANIM_C);
            i++;
        }

        if (IsGearToReward(SALON_GREMLIN_RUN_ANIM.ANIM_D, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_GREMLIN_RUN_ANIM.ANIM_D);
            i++;
        }

        // Troll entries start at whatever index the 16 gremlin checks left, anywhere from 0 to 16.
        if (IsGearToReward(SALON_TROLL_HEAD.HELM_FLOWER, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_TROLL_HEAD.HELM_FLOWER);
            i++;
        }

        if (IsGearToReward(SALON_TROLL_HEAD.HELM_LAVA, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_TROLL_HEAD.HELM_LAVA);
            i++;
        }

        if (IsGearToReward(SALON_TROLL_HEAD.HELM_LEAF, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_TROLL_HEAD.HELM_LEAF);
            i++;
        }

        if (IsGearToReward(SALON_TROLL_HEAD.HELM_PEON, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_TROLL_HEAD.HELM_PEON);
            i++;
        }

        if (IsGearToReward(SALON_TROLL_BACK.BACK_FLOWER, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_TROLL_BACK.BACK_FLOWER);
            i++;
        }

        if (IsGearToReward(SALON_TROLL_BACK.BACK_LAVA, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_TROLL_BACK.BACK_LAVA);
            i++;
        }

        if (IsGearToReward(SALON_TROLL_BACK.BACK_LEAF, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_TROLL_BACK.BACK_LEAF);
            i++;
        }

        if (IsGearToReward(SALON_TROLL_BACK.BACK_PEON, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_TROLL_BACK.BACK_PEON);
            i++;
        }

        // Troll weapon checks. Each match still writes to slot i and then advances it.
        if (IsGearToReward(SALON_TROLL_WEAPON.WEAPON_FLOWER, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_TROLL_WEAPON.WEAPON_FLOWER);
            i++;
        }

        if (IsGearToReward(SALON_TROLL_WEAPON.WEAPON_LAVA, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_TROLL_WEAPON.WEAPON_LAVA);
            i++;
        }

        if (IsGearToReward(SALON_TROLL_WEAPON.WEAPON_LEAF, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_TROLL_WEAPON.WEAPON_LEAF);
            i++;
        }

        if (IsGearToReward(SALON_TROLL_WEAPON.WEAPON_PEON, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_TROLL_WEAPON.WEAPON_PEON);
            i++;
        }

        // Troll skin checks close the walk, so at most 32 names can be collected, one per option.
        if (IsGearToReward(SALON_TROLL_SKIN.SKIN_A, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_TROLL_SKIN.SKIN_A);
            i++;
        }

        if (IsGearToReward(SALON_TROLL_SKIN.SKIN_B, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_TROLL_SKIN.SKIN_B);
            i++;
        }

        if (IsGearToReward(SALON_TROLL_SKIN.SKIN_C, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_TROLL_SKIN.SKIN_C);
            i++;
        }

        if (IsGearToReward(SALON_TROLL_SKIN.SKIN_D, player))
        {
            gearToRewardSprites[i] = GetSpriteName(SALON_TROLL_SKIN.SKIN_D);
            i++;
        }

        // Trims the result to the i filled slots. For example, if only gremlin SKIN_B and troll
        // BACK_LEAF qualify, i is 2 and the result holds their two names in that order. With no
        // matches, i is 0 and a zero-length array is returned, not null.
        string[] resizedArray = new string[i];
        // Copies only the first i elements, leaving out the unused null slots of the 32-slot
        // buffer.
        Array.Copy(gearToRewardSprites, resizedArray, i);
        return resizedArray;
    }

    /// <summary>Static functions to mark all the gear the player needs to be shown the star reward for as rewarded.<</summary>

    public static void SetAllGearsToRewardAsRewarded(Player player)
    {
        // Each entry is re-checked through IsGearToReward before being marked. The method covers
        // the same 32 options, in the same order, as GetGearToRewardSpriteNames. So if StarMoney,
        // UsedGear and RewardedGear do not change between the two calls, the entries marked are
        // the ones whose sprites were returned. NONE entries are never marked here.
        if (IsGearToReward(SALON_GREMLIN_HEAD.HELM_FLOWER, player))
        {
            // Only true is ever written, so this method never clears a rewarded flag. Options that
            // do not currently qualify are left untouched.
            player.RewardedGear.SetGearRewarded(SALON_GREMLIN_HEAD.HELM_FLOWER, true);
        }

        if (IsGearToReward(SALON_GREMLIN_HEAD.HELM_LAVA, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_GREMLIN_HEAD.HELM_LAVA, true);
        }

        if (IsGearToReward(SALON_GREMLIN_HEAD.HELM_LEAF, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_GREMLIN_HEAD.HELM_LEAF, true);
        }

        if (IsGearToReward(SALON_GREMLIN_HEAD.HELM_PEON, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_GREMLIN_HEAD.HELM_PEON, true);
        }

        // Shoulders, skins and run animations are marked under the same per-entry re-check.
        if (IsGearToReward(SALON_GREMLIN_SHOULDERS.SHOULDERS_FLOWER, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_GREMLIN_SHOULDERS.SHOULDERS_FLOWER, true);
        }

        if (IsGearToReward(SALON_GREMLIN_SHOULDERS.SHOULDERS_LAVA, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_GREMLIN_SHOULDERS.SHOULDERS_LAVA, true);
        }

        if (IsGearToReward(SALON_GREMLIN_SHOULDERS.SHOULDERS_LEAF, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_GREMLIN_SHOULDERS.SHOULDERS_LEAF, true);
        }

        if (IsGearToReward(SALON_GREMLIN_SHOULDERS.SHOULDERS_PEON, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_GREMLIN_SHOULDERS.SHOULDERS_PEON, true);
        }

        if (IsGearToReward(SALON_GREMLIN_SKIN.SKIN_A, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_GREMLIN_SKIN.SKIN_A, true);
        }

        if (IsGearToReward(SALON_GREMLIN_SKIN.SKIN_B, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_GREMLIN_SKIN.SKIN_B, true);
        }

        if (IsGearToReward(SALON_GREMLIN_SKIN.SKIN_C, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_GREMLIN_SKIN.SKIN_C, true);
        }

        if (IsGearToReward(SALON_GREMLIN_SKIN.SKIN_D, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_GREMLIN_SKIN.SKIN_D, true);
        }

        if (IsGearToReward(SALON_GREMLIN_RUN_ANIM.ANIM_A, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_GREMLIN_RUN_ANIM.ANIM_A, true);
        }

        if (IsGearToReward(SALON_GREMLIN_RUN_ANIM.ANIM_B, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_GREMLIN_RUN_ANIM.ANIM_B, true);
        }

        if (IsGearToReward(SALON_GREMLIN_RUN_ANIM.ANIM_C, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_GREMLIN_RUN_ANIM.ANIM_C, true);
        }

        if (IsGearToReward(SALON_GREMLIN_RUN_ANIM.ANIM_D, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_GREMLIN_RUN_ANIM.ANIM_D, true);
        }

        // Troll options are marked in the same slot order used for the sprite list.
        if (IsGearToReward(SALON_TROLL_HEAD.HELM_FLOWER, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_TROLL_HEAD.HELM_FLOWER, true);
        }

        if (IsGearToReward(SALON_TROLL_HEAD.HELM_LAVA, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_TROLL_HEAD.HELM_LAVA, true);
        }

        if (IsGearToReward(SALON_TROLL_HEAD.HELM_LEAF, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_TROLL_HEAD.HELM_LEAF, true);
        }

        if (IsGearToReward(SALON_TROLL_HEAD.HELM_PEON, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_TROLL_HEAD.HELM_PEON, true);
        }

        if (IsGearToReward(SALON_TROLL_BACK.BACK_FLOWER, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_TROLL_BACK.BACK_FLOWER, true);
        }

        if (IsGearToReward(SALON_TROLL_BACK.BACK_LAVA, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_TROLL_BACK.BACK_LAVA, true);
        }

        if (IsGearToReward(SALON_TROLL_BACK.BACK_LEAF, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_TROLL_BACK.BACK_LEAF, true);
        }

        if (IsGearToReward(SALON_TROLL_BACK.BACK_PEON, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_TROLL_BACK.BACK_PEON, true);
        }

        // Weapons are marked only for the four named options, since that slot has no NONE entry.
        if (IsGearToReward(SALON_TROLL_WEAPON.WEAPON_FLOWER, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_TROLL_WEAPON.WEAPON_FLOWER, true);
        }

        if (IsGearToReward(SALON_TROLL_WEAPON.WEAPON_LAVA, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_TROLL_WEAPON.WEAPON_LAVA, true);
        }

        if (IsGearToReward(SALON_TROLL_WEAPON.WEAPON_LEAF, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_TROLL_WEAPON.WEAPON_LEAF, true);
        }

        if (IsGearToReward(SALON_TROLL_WEAPON.WEAPON_PEON, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_TROLL_WEAPON.WEAPON_PEON, true);
        }

        // Troll skins close the walk. Every one of the 32 options that GetGearToRewardSpriteNames
        // can return is covered by one check here.
        if (IsGearToReward(SALON_TROLL_SKIN.SKIN_A, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_TROLL_SKIN.SKIN_A, true);
        }

        if (IsGearToReward(SALON_TROLL_SKIN.SKIN_B, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_TROLL_SKIN.SKIN_B, true);
        }

        if (IsGearToReward(SALON_TROLL_SKIN.SKIN_C, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_TROLL_SKIN.SKIN_C, true);
        }

        if (IsGearToReward(SALON_TROLL_SKIN.SKIN_D, player))
        {
            player.RewardedGear.SetGearRewarded(SALON_TROLL_SKIN.SKIN_D, true);
        }
    }
}
