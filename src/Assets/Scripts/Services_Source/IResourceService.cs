public interface IResourceService {

    bool RequirementsMet(LevelControl.ILevelControlRequestSource source);

    void ApplyRequirements(LevelControl.ILevelControlRequestSource source);

    void ApplyReward(LevelControl.ILevelControlRequestSource source);
}
