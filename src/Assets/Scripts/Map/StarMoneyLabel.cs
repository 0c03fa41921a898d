/*
 * Shows Player.Instance.StarMoney in the UILabel, refreshing at Start and on each
 * StarMoneyChanged.
 */
using UnityEngine;

public class StarMoneyLabel : MonoBehaviour
{
    void Start()
    {
        Refresh();

        NotificationCenter.DefaultCenter.AddObserver(
            gameObject, "StarMoneyChanged");
    }

    void OnEnable()
    {
        // Registration also happens in Start. AddObserver keeps one entry per observer, so the
        // label is still refreshed only once per notification.
        NotificationCenter.DefaultCenter.AddObserver(
            gameObject, "StarMoneyChanged");
    }

    void OnDisable()
    {
        NotificationCenter.DefaultCenter.RemoveObserver(
            gameObject, "StarMoneyChanged");
    }

    private void StarMoneyChanged(NotificationCenter.Notification n)
    {
        Refresh();
    }

    private void Refresh()
    {
        GetComponent<UILabel>().text = "" + Player.Instance.StarMoney;
    }
}
