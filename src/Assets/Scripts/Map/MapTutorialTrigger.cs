/*
 * Until the salon tutorial has been seen, waits for NewGearOnMap, then enables the salon and posts
 * StartMapTutorial.
 */
using UnityEngine;

public class MapTutorialTrigger : MonoBehaviour
{
    void OnEnable()
    {
        // Once the tutorial has been seen, no observer is added, so new gear neither enables the
        // salon nor restarts the tutorial.
        if (!Player.Instance.SalonTutorialSeen)
        {
            NotificationCenter.DefaultCenter.AddObserver(
                gameObject, "NewGearOnMap");
        }
    }

    void OnDisable()
    {
        NotificationCenter.DefaultCenter.RemoveObserver(
            gameObject, "NewGearOnMap");
    }

    private void NewGearOnMap()
    {
        MapManager.Instance.SalonEnabled = true;

        NotificationCenter.DefaultCenter.PostNotification(
            NotificationCenter.Notification.Create(
                gameObject, "StartMapTutorial"));
    }
}
