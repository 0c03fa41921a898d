/// <summary>
/// Helmets a salon troll can wear, with NONE for none.
/// </summary>
public enum SALON_TROLL_HEAD {
    NONE,
    HELM_FLOWER,
    HELM_LAVA,
    HELM_LEAF,
    HELM_PEON
}
