/// <summary>
/// Animation states of a bandit, from idle through fighting to death.
/// </summary>
public enum BANDIT_ANIMATION_TYPE {
    IDLE,
    WALK,
    FIGHT,
    RUN,
    DEATH
}
