/*
 * One frame after Start, and one frame after each StarMoneyChanged, checks whether any gear awaits
 * reward. If so, it announces GearToRewardOnMap, marks all such gear as rewarded and saves the
 * player.
 */
using UnityEngine;
using System.Collections;

public class MapUnrewardedGearTrigger : MonoBehaviour
{
    private IEnumerator Start()
    {
        yield return 0;

        CheckForUnrewardedGear();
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
    private IEnumerator StarMoneyChangedCoroutine()
    {
        yield return 0;
        CheckForUnrewardedGear();
    }

    private void CheckForUnrewardedGear()
    {
        if (SalonGearUnlocks.IsAnyGearToReward(Player.Instance))
        {
            NotificationCenter.DefaultCenter.PostNotification(
                NotificationCenter.Notification.Create(
                    gameObject, "GearToRewardOnMap"));
            // Marking happens after the synchronous post, so observers still see the gear as
            // unrewarded. Afterwards, later checks find nothing and do not post again.
            SalonGearUnlocks.SetAllGearsToRewardAsRewarded(Player.Instance);
            PlayerManager.Instance.SaveCurrentPlayer();
        }
    }
}
