/// <summary>
/// Skins a salon troll can have; this enum has no NONE value.
/// </summary>
public enum SALON_TROLL_SKIN {
    SKIN_A,
    SKIN_B,
    SKIN_C,
    SKIN_D
}
