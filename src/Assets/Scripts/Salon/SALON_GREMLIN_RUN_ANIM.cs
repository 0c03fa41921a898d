/// <summary>
/// Four run animation choices, ANIM_A to ANIM_D, with values 0 to 3.
/// </summary>
public enum SALON_GREMLIN_RUN_ANIM {
    ANIM_A,
    ANIM_B,
    ANIM_C,
    ANIM_D
}
