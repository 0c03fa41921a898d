/// <summary>
/// Animation states of a worker: moving, each kind of work, fighting, dancing.
/// </summary>
public enum WORKER_ANIMATION_TYPE {
    IDLE,
    WALK,
    COLLECT,
    REMOVE,
    MINE,
    BUILD,
    HARVEST,
    HEAL,
    SPELL_CAST,
    FIGHT,
    LUMBER,
    MINE_WATER,
    DANCE
}
