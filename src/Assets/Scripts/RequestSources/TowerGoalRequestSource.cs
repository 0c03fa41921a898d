using UnityEngine;

/// <summary>
/// Tower goal request source. This is for the wizard tower which is 
/// the final goal to rebuild in order to complete the island.
/// </summary>
public class TowerGoalRequestSource : MonoBehaviour
{
    //***Fields***
    private LevelControlRequestSource rSource;

    //***Methods***
    private void Start()
    {
        rSource = GetComponent<LevelControlRequestSource>();
        rSource.TaskFinished += TaskFinished;
    }

    private void TaskFinished()
    {
        // TaskFinished can fire before the whole request is finished; the tower counts as done
        // only once Finished is true, and the handler then unsubscribes so the notification is
        // posted once.
        if (rSource.Finished)
        {
            rSource.TaskFinished -= TaskFinished;
            NotificationCenter.DefaultCenter.PostNotification(gameObject, "TowerFinished");
        }
    }
}
