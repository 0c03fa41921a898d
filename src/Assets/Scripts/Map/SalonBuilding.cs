/*
 * On tap, announces SalonBuildingTapped, then asks MapManager to load the salon, which it ignores
 * while the salon is disabled.
 */
using UnityEngine;

public class SalonBuilding : MonoBehaviour
{
    void OnTap()
    {
        NotificationCenter.DefaultCenter.PostNotification(
            NotificationCenter.Notification.Create(
                gameObject, "SalonBuildingTapped"));
        MapManager.Instance.LoadShop();
    }
}
