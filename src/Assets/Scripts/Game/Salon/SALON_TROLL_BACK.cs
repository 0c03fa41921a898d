/// <summary>
/// Back items a salon troll can wear, with NONE for none.
/// </summary>
public enum SALON_TROLL_BACK {
    NONE,
    BACK_FLOWER,
    BACK_LAVA,
    BACK_LEAF,
    BACK_PEON
}
