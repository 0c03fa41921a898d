/*
 * A do-nothing IResourceService: requirements are never reported as met, and applying requirements
 * or rewards changes nothing.
 */
using UnityEngine;

public class ResourceServiceNull : IResourceService {

    /// <summary>
    /// The private constructor means instances come only from Create.
    /// </summary>
    private ResourceServiceNull() { }

    public static ResourceServiceNull Create() {
        return new ResourceServiceNull();
    }

    #region IResourceService implementation
    
    public bool RequirementsMet(LevelControl.ILevelControlRequestSource source) {
        return false;
    }

    public void ApplyRequirements(LevelControl.ILevelControlRequestSource source) {}

    public void ApplyReward(LevelControl.ILevelControlRequestSource source) {}
    
    #endregion
}
