/*
 * Posts NewGearOnMap whenever the player has new gear, checking one frame after Start and one
 * frame after each StarMoneyChanged notification.
 */
using UnityEngine;
using System.Collections;


public class MapNewGearTrigger : MonoBehaviour
{
    private IEnumerator Start()
    {
        yield return 0;

        CheckForNewGear();
    }

    void OnEnable()
    {
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "StarMoneyChanged");
    }
    void OnDisable()
    {
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "StarMoneyChanged");
    }

    private void StarMoneyChanged()
    {
        StartCoroutine(StarMoneyChangedCoroutine());
    }
    /// <summary>
    /// Deferring by a frame runs the check after the current notification dispatch has finished
    /// rather than inside it.
    /// </summary>
    private IEnumerator StarMoneyChangedCoroutine()
    {
        yield return 0;
        CheckForNewGear();
    }

    private void CheckForNewGear()
    {
        if (SalonGearUnlocks.IsAnyGearNew(Player.Instance))
        {
            NotificationCenter.DefaultCenter.PostNotification(
                NotificationCenter.Notification.Create(
                    gameObject, "NewGearOnMap"));
        }
    }
}
