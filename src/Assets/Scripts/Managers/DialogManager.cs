/*
 * Singleton that holds the level paused, with requests disabled, until "PlayLevelTapped", then
 * starts the dialog chain at firstDialog. DialogIsOver is called by the last dialog, by a skipped
 * dialog, or here when there is no dialog. It re-enables requests, unpauses the clock and posts
 * "DialogIsOver".
 */
using UnityEngine;

public class DialogManager : MonoBehaviour
{
    public Dialog firstDialog;

    static DialogManager instance;


    public static DialogManager Instance
    {
        get
        {
            return instance;
        }
    }


    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Debug.LogError("There can NOT be more than one DialogManager in the scene!");
        }
    }


    void OnDestroy()
    {
        instance = null;
    }


    void OnEnable()
    {
        ObjectManager.LevelControl.RequestsDisabled = true;
        Services.Clock.Pause = true;
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "PlayLevelTapped");
    }


    void PlayLevelTapped()
    {
        // The one-shot observer is removed before starting, so a later tap cannot restart the
        // chain.
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "PlayLevelTapped", true);
        StartDialog();
    }


    void StartDialog()
    {
        // With no dialog set, the level is released at once.
        if (firstDialog == null)
        {
            DialogIsOver();
        }
        else
        {
            firstDialog.gameObject.SetActive(true);
            firstDialog.Show();
        }
    }


    public void DialogIsOver()
    {
        ObjectManager.LevelControl.RequestsDisabled = false;
        Services.Clock.Pause = false;

		NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(gameObject, "DialogIsOver"));
    }
}
