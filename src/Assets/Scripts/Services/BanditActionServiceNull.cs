/*
 * An IBanditActionService that makes no actions: both factory methods return null, and the private
 * constructor leaves Create as the only way to get one.
 */
using UnityEngine;

public class BanditActionServiceNull : IBanditActionService {

    private BanditActionServiceNull() {}

    public static BanditActionServiceNull Create() {
        return new BanditActionServiceNull();
    }

    public IBanditAction CreateGoAndStealAction(float time) {
        return null;
    }

    public IBanditAction CreateFightAction(Transform targetTransform, IMicroActionTask task) {
        return null;
    }
}
