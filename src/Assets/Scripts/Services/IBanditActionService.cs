/*
 * Makes bandit actions, one from a time, one from a target and task.
 */
using UnityEngine;

public interface IBanditActionService {

    IBanditAction CreateGoAndStealAction(float time);

    IBanditAction CreateFightAction(Transform targetTransform, IMicroActionTask task);
}
