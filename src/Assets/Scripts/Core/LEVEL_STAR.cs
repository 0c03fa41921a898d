/// <summary>
/// Three star grades, NONE, SILVER and GOLD, with values 0, 1 and 2.
/// </summary>
public enum LEVEL_STAR {
    NONE,
    SILVER,
    GOLD
}
