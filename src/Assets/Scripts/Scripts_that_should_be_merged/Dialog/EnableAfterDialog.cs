/*
 * Keeps goToEnable inactive until the first "DialogIsOver" notification, then activates it and
 * stops listening.
 */
using UnityEngine;

/// <summary>
/// Put on the panel which is going to TUT_TableOfContents1.
/// </summary>
public class EnableAfterDialog : MonoBehaviour
{
    public GameObject goToEnable;

    void Start()
    {
        // Deactivating in Start means the target begins hidden whatever its saved state in the
        // scene.
        goToEnable.SetActive(false);
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "DialogIsOver");
    }


    void OnEnable()
    {
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "DialogIsOver");
    }


    void OnDisable()
    {
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "DialogIsOver");
    }


    void DialogIsOver()
    {
        // One-shot: the observer is removed so only the first dialog end activates the target.
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "DialogIsOver", true);

        goToEnable.SetActive(true);
    }
}
