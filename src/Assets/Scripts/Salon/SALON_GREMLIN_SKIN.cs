/// <summary>
/// Four skin choices, SKIN_A to SKIN_D, with values 0 to 3.
/// </summary>
public enum SALON_GREMLIN_SKIN {
    SKIN_A,
    SKIN_B,
    SKIN_C,
    SKIN_D
}
