/*
 * Keeps a GUI work icon over a request source and switches it between enabled and disabled sprites
 * depending on whether level control can accept the request. The icon is considered only once the
 * level is loaded or play is tapped, and only for interactive sources whose vertex is reachable;
 * otherwise it waits for DijkstraRequestDone notifications. While an icon exists, resource change
 * notifications trigger a refresh shortly afterwards. Task and cancellation messages show or hide
 * it, and OnDisable hides it and drops its observers.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Work icon request source. Every request has a request source that contains
/// possible code for request treatment and also and foremost an work icon which 
/// indicates the possibility to treat the request and a reason why not if it isn't.
/// </summary>
[RequireComponent(typeof(LevelControlRequestSource))]
public class WorkIconRequestSource : MonoBehaviour 
{
    //***Fields***
    private LevelControlRequestSource rSource;
    /// <summary>
    /// Null whenever no icon is shown; ShowWorkIcon and HideWorkIcon use it to tell whether the GUI
    /// icon exists.
    /// </summary>
    private WorkIcon workIcon;

    public Vector2 offset = new Vector2(0.1f, 0.15f);

    //***Methods***
    void Start()
    {
        // get handy reference
        rSource = GetComponent<LevelControlRequestSource>();

        // wait for play level tapped
        if (ObjectManager.LevelManager.LevelLoaded)
        {
            // If the level is already loaded the PlayLevelTapped notification would never come, so
            // the icon is set up at once.
            EnableMe();
        }
        else
        {
            NotificationCenter.DefaultCenter.AddObserver(gameObject, "PlayLevelTapped");
        }

    }

    private void PlayLevelTapped()
    {
        // The observer is removed before EnableMe so a later PlayLevelTapped does not run setup
        // again.
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "PlayLevelTapped", true);

        EnableMe();
    }

    private void EnableMe()
    {
        // Non-interactive sources never get an icon or any observers from here.
        if (!rSource.IsInteractive()) return;

        // wait only for dijkstra finished
        if (rSource.Vertex.Reachable)
        {
            ShowWorkIcon();
        }
        else
        {
            HideWorkIcon();
            // This observer stays registered until a Dijkstra run reports the vertex reachable.
            NotificationCenter.DefaultCenter.AddObserver(gameObject, "DijkstraRequestDone");
        }
    }

    void OnDisable()
    {
        HideWorkIcon();
        // Removes every observer EnableMe and ShowWorkIcon may have added, so a disabled source
        // stops reacting to notifications.
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "DijkstraRequestDone");
        UnregisterOnResourceChange();
    }

    private void DijkstraRequestDone()
    {
        if (rSource.Vertex.Reachable)
        {
            ShowWorkIcon();
            NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "DijkstraRequestDone", true);
        }
        else
        {
            HideWorkIcon();
        }
    }

    private void ShowWorkIcon()
    {
        if (workIcon == null)
        {
            // The icon is created and resource observers registered only when no icon exists;
            // repeated calls just refresh the sprite.
            workIcon = Services.GUI.ShowWorkIcon(transform, offset);
            RegisterOnResourceChange();
        }

        RefreshWorkIcon();
    }

    private void HideWorkIcon()
    {
        if (workIcon != null)
        {
            Services.GUI.HideWorkIcon(workIcon.transform);
            workIcon = null;
        }
    }

    private void RefreshWorkIcon(float delay)
    {
        StartCoroutine(RefreshWorkIconCoroutine(delay));
    }

    private IEnumerator RefreshWorkIconCoroutine(float delay)
    {
        // Each resource notification starts its own coroutine, so the sprite is rechecked 0.1
        // seconds after every change.
        yield return new WaitForSeconds(delay);
        RefreshWorkIcon();
    }

    private void RefreshWorkIcon()
    {
        if (workIcon != null)
        {
            // A fully treated source hides its icon even when work is still unfinished.
            if (rSource.FullyTreated)
            {
                // hide it as this thing is already treated
                // even if it has unfinished work left yet
                HideWorkIcon();
                return;
            }

            // The sprite reflects whether level control can currently accept this request.
            bool canBeAcceptable = ObjectManager.LevelControl.CanRequestBeAcceptable(rSource);
            if (canBeAcceptable) workIcon.ShowEnableSprite();
            else workIcon.ShowDisableSprite();
        }
    }

    private void OnTaskStarted()
    {
        // The icon stays up while more workers can still be assigned.
        if (rSource.FullyTreated)
        {
            HideWorkIcon();
        }
    }

    private void OnTaskDone()
    {
        // After a finished task the icon returns only if more can still be built.
        if (rSource.CanBuildMore)
        {
            ShowWorkIcon();
        }
        else
        {
            HideWorkIcon();
        }
    }

    private void WorkingWorkerCancelledMessage()
    {
        // A cancelled worker frees capacity, so the icon is shown again and its sprite refreshed.
        ShowWorkIcon();
    }

    private void WorkCancelledMessage()
    {
        ShowWorkIcon();
    }

    private void RegisterOnResourceChange()
    {
        // Registered only while an icon exists, covering food, wood, gold and mana.
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "FoodAmountChanged");
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "WoodAmountChanged");
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "GoldAmountChanged");
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "ManaAmountChanged");
    }

    private void UnregisterOnResourceChange()
    {
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "FoodAmountChanged");
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "WoodAmountChanged");
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "GoldAmountChanged");
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "ManaAmountChanged");
    }

    private void FoodAmountChanged(NotificationCenter.Notification n)
    {
        RefreshWorkIcon(0.1f);
    }

    private void WoodAmountChanged(NotificationCenter.Notification n)
    {
        RefreshWorkIcon(0.1f);
    }

    private void GoldAmountChanged(NotificationCenter.Notification n)
    {
        RefreshWorkIcon(0.1f);
    }

    private void ManaAmountChanged(NotificationCenter.Notification n)
    {
        RefreshWorkIcon(0.1f);
    }
}
