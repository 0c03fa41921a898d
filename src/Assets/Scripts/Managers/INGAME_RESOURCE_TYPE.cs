/// <summary>
/// Four resource kinds; their values 0 to 3 index GUIServiceStandard.resourceIconNames.
/// </summary>
public enum INGAME_RESOURCE_TYPE {
    FOOD,
    WOOD,
    GOLD,
    MANA
}
