/*
 * Shows one step of a chained tutorial dialog. Show takes a board from the "GuiPool" pool, places
 * it under the tutorial anchor for position and puts a focus spot on it. It then localizes textKey
 * onto the board and plays the optional voice and a shown sound. A tap moves on to nextDialog, or
 * tells DialogManager the dialog is over when there is none. A skip ends the whole chain at once.
 * Either way this dialog unhooks from the board, returns it to the pool and destroys its own
 * GameObject, so each Dialog shows only once.
 */
using UnityEngine;

public class Dialog : MonoBehaviour
{
    public Transform dialogBoardPrefab;
    private DialogBoard dialogBoard;
    public TutorialPositions.TUTORIAL_POSITION position = TutorialPositions.TUTORIAL_POSITION.BOTTOM_RIGHT;
    public Dialog nextDialog;
    public string textKey;
    public string voiceKey;


    public void Show()
    {
        Transform dialog = PoolManager.Pools["GuiPool"].Spawn(dialogBoardPrefab);
        dialog.parent = TutorialPositions.GetTutorialPosition(position);
        dialog.localPosition = Vector3.zero;
        dialog.localScale = Vector3.one;

        // The focus spot uses the board's world position, read after parenting and zeroing the
        // local position, so it lands on the anchor.
        Vector2 focusSpotPosition = new Vector2(dialog.position.x, dialog.position.y);

        Services.GUI.ShowFocusSpot(focusSpotPosition, Vector3.one);

        dialogBoard = dialog.GetComponent<DialogBoard>();
        Languages.Instance.SimpleLocalization(dialogBoard.label, textKey);
        dialogBoard.DialogTappedEvent += Next;
        dialogBoard.DialogSkippedEvent += Skip;

        if (string.IsNullOrEmpty(voiceKey) == false)
        {
            AudioController.Play(voiceKey);
        }

        AudioController.Play("TutorialTableShown");
    }



    void Hide()
    {
        if (dialogBoard != null)
        {
            // Moving the board under the pool's group before despawning keeps the pooled board off
            // the tutorial anchor.
            dialogBoard.transform.parent = PoolManager.Pools["GuiPool"].group;

            PoolManager.Pools["GuiPool"].Despawn(dialogBoard.transform);
            dialogBoard = null;

            Services.GUI.HideFocusSpot();

            if (string.IsNullOrEmpty(voiceKey) == false)
            {
                AudioController.Stop(voiceKey, 0.5f);
            }
        }
    }


    void Skip()
    {
        HideAndDestroySelf();
        DialogManager.Instance.DialogIsOver();
    }


    void Next()
    {


        HideAndDestroySelf();



        if (nextDialog == null)
        {
            DialogManager.Instance.DialogIsOver();
            //NO MORE DIALOGS
        }
        else
        {
            // The next dialog is activated before Show, because chained dialogs can sit inactive
            // until their turn.
            nextDialog.gameObject.SetActive(true);
            nextDialog.Show();
        }
    }


    void HideAndDestroySelf()
    {
        // These unsubscribes must come before Hide, which nulls dialogBoard. Otherwise a reused
        // pooled board would still call into this destroyed dialog.
        dialogBoard.DialogTappedEvent -= Next;
        dialogBoard.DialogSkippedEvent -= Skip;

        Hide();

        gameObject.SetActive(false);
        Destroy(gameObject);
    }
}
