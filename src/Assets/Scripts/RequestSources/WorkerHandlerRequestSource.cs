using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// Worker handler request source. The heart of the request sources.
/// Manages all the accepted, planned and working workers. Used by
/// all other request sources!
/// </summary>
public class WorkerHandlerRequestSource : MonoBehaviour
{
    //***Fields***
    public int maxWorkersCount = 1;
    /// <summary>
    /// A worker moves from planned (counted only), to accepted (listed and holding a spot), to
    /// working (also in workingWorkers); every working worker is also accepted.
    /// </summary>
    private IList<Worker> acceptedWorkers = new List<Worker>();
    private IList<Worker> workingWorkers = new List<Worker>();
    /// <summary>
    /// Index of the first free spot, or -1 when all spots are taken; recomputed by
    /// UpdateWorkingSpot.
    /// </summary>
    private int actualAvailableSpotIndex = -1;
    public bool cancellable = false;
    public bool multiWorker = false;
    public GraphVertex[] workersSpots;
    /// <summary>
    /// Parallel to workersSpots: slot i holds the worker using workersSpots[i], or null when free.
    /// </summary>
    private Worker[] availableSpots;
    private LevelControlRequestSource rSource;
    [SerializeField] private int plannedWorkers;
    /// <summary>
    /// One queued icon per spot at most; planned workers beyond the spot count get no icon.
    /// </summary>
    private Transform[] taskQueuedIcons;
    private IconGrid workerGrid;

    //***Properties***
    private int MaxWorkersCount
    {
        get { return maxWorkersCount; }
    }

    public int WorkingWorkerCount
    {
        get { return workingWorkers.Count; }
    }

    public int AcceptedWorkerCount
    {
        get { return acceptedWorkers.Count; }
    }

    public int PlannedWorkers
    {
        get { return plannedWorkers; }
        private set { plannedWorkers = value; }
    }

    public bool FullyTreated
    {
        // Planned workers count as well, e.g. with a maximum of 3, 1 accepted and 2 planned is
        // already fully treated.
        get { return AcceptedWorkerCount + PlannedWorkers >= MaxWorkersCount; }
    }

    //***Methods***
	private void Start () 
	{
        // get handy reference
        rSource = GetComponent<LevelControlRequestSource>();
        // initialize
        if (multiWorker) // multiple workwise spots
        {
            availableSpots = new Worker[workersSpots.Length];
            taskQueuedIcons = new Transform[workersSpots.Length];
        }
        else // only off single work vertex
        {
            // A single-worker source ignores any spots set in the inspector and uses its own
            // vertex.
            workersSpots = new GraphVertex[] { rSource.Vertex };
            availableSpots = new Worker[1];
            taskQueuedIcons = new Transform[1];
        }
        ClearAvailableSpots();

        // Points rSource.Vertex at the first free spot so the next worker is routed there.
        UpdateWorkingSpot();
	}

    /// <summary>
    /// Set this instance as nontreated (all workers unset) meaning
    /// the request can be treated again by another or the same worker.
    /// </summary>
    /// <param name="delayed">If set to <c>true</c> delayed.</param>
    public void NonTreated(bool delayed)
    {
        StartCoroutine(NonTreatedCoroutine(delayed));
    }

    private IEnumerator NonTreatedCoroutine(bool delayed)
    {
        // only wait a fraction of a second to set this thing to
        // nontreated: this enables a request to be set as nontreated
        // and then send out new workers to treat it again. this leads
        // not to an error in the worker handler since there, evaluation 
        // tasks... they are async and would break things.
        if (delayed) yield return 0;

        // reset all you can reset
        workingWorkers.Clear();
        acceptedWorkers.Clear();
        PlannedWorkers = 0;
        ClearAvailableSpots();
        UpdateWorkingSpot();
        ClearAllTaskQueuedIcons();
        RefreshWorkerGrid();
    }

    /// <summary>
    /// Removes the request source out of the task queue and surroundings.
    /// e.g. unregisters it from the job manager to get out of the planned
    /// tasks and also sends all accepted or working worker away from this
    /// request source! Use this only when you are really interested in
    /// getting this request source away from they world - meaning making it
    /// impossight to build! You might prefer cancelling!
    /// </summary>
    public void CancelRequestSource()
    {
        // get rid of workers...
        SendAllAcceptedWorkersHome();
        // With delayed false the reset has already finished when the refund below runs.
        NonTreated(false);
        // refund request... no one needs this thing anymore ;-)
        ObjectManager.LevelControl.RefundRequest(rSource);
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "PlannedRequestsCancelled");
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "AcceptedNonWorkingRequestsCancelled");
    }

    /// <summary>
    /// send this request source message to all planned requests
    /// beeing cancelled. meaning: they are not longer planned!
    /// IMPORTANT: This does not refund the request!
    /// </summary>
    private void PlannedRequestsCancelled()
    {
        // One icon is removed per planned worker, since RemoveTaskQueuedIcon removes only the
        // first it finds.
        for (int i = 0; i < PlannedWorkers; i++)
        {
            RemoveTaskQueuedIcon();
        }
        PlannedWorkers = 0;

        // keep the request alive, let it be planned later on!
        ObjectManager.LevelControl.RefundRequest(rSource);

        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "PlannedRequestsCancelled", true);
    }

    /// <summary>
    /// send this request source a message for all not yet working assigned
    /// workers so that the next Update call (in the eval in process worker
    /// handling) knows that the accepted but not working worker is unassigned
    /// and takes him out. Not working workers are accepted workers that are
    /// TRAVELING TOWARDS TO WORK not really WORKING right now.
    /// IMPORTANT: This does not refund this request!
    /// </summary>
    private void AcceptedNonWorkingRequestsCancelled()
    {
        SendAcceptedButNotWorkingWorkersHome();

        // keep the request alive, let it be planned later on!
        ObjectManager.LevelControl.RefundRequest(rSource);

        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "AcceptedNonWorkingRequestsCancelled", true);
    }

    public void WorkerPlanned()
    {
        PlannedWorkers++;
        AddTaskQueuedIcon();

        NotificationCenter.DefaultCenter.AddObserver(gameObject, "PlannedRequestsCancelled");
    }

    public void WorkerAccepted(Worker worker)
    {
        // Pairs with the increment in WorkerPlanned: an accepted worker is no longer planned.
        PlannedWorkers--;
        acceptedWorkers.Add(worker);
        // An index of -1 means every spot is taken; the worker is still accepted, just without a
        // spot.
        if (actualAvailableSpotIndex >= 0 && actualAvailableSpotIndex < availableSpots.Length)
        {
            availableSpots[actualAvailableSpotIndex] = worker;
        }
        else
        {
            Debug.LogWarning("actualAvailableSpotIndex is out of bounds. UNBELIEVABLE!");
        }
        UpdateWorkingSpot();

        // no more planned workers -> no need to listen for cancel them
        if (PlannedWorkers <= 0) NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "PlannedRequestsCancelled");
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "AcceptedNonWorkingRequestsCancelled");
    }

    public void WorkerStartedWork(Worker worker)
    {
        workingWorkers.Add(worker);
        // Queued icons stand for planned or accepted-but-travelling workers, so the icon goes once
        // work starts rather than on acceptance.
        RemoveTaskQueuedIcon();
        RefreshWorkerGrid();

        // no more accepted workers that are not working
        if ((AcceptedWorkerCount - WorkingWorkerCount) <= 0) NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "AcceptedNonWorkingRequestsCancelled");
    }

    private void WorkCancelledMessage()
    {
        SendAllAcceptedWorkersHome();
        NonTreated(false);
    }

    private void WorkFinishedMessage()
    {
        // Only workers not yet working are sent home before the reset.
        SendAcceptedButNotWorkingWorkersHome();
        NonTreated(false);
    }

    private void OnTaskDone()
    {
        NonTreated(false);
    }

    private void SendAllAcceptedWorkersHome()
    {
        // Iterates a copy because CancelWorker removes from acceptedWorkers, and changing the list
        // during foreach would throw.
        foreach (Worker worker in new List<Worker>(acceptedWorkers))
        {
            CancelWorker(worker);
        }
    }

    private void SendAcceptedButNotWorkingWorkersHome()
    {
        foreach (Worker worker in new List<Worker>(acceptedWorkers))
        {
            if (!workingWorkers.Contains(worker))
            {
                CancelWorker(worker);
            }
        }
    }

    public void CancelWorker(Worker worker)
    {
        // Unknown workers are ignored, so cancelling the same worker twice has no effect.
        if (acceptedWorkers.Contains(worker))
        {
            acceptedWorkers.Remove(worker);
            bool somethingWasActive;
            if (workingWorkers.Contains(worker))
            {
                workingWorkers.Remove(worker);
                RefreshWorkerGrid();
                somethingWasActive = true;
            }
            else
            {
                RemoveTaskQueuedIcon();
                somethingWasActive = false;
            }
            worker.IdleWaitAndGoHome(3.0f);
            int workerIndex = FindWorkersSpotIndex(worker);
            // The spot is freed before UpdateWorkingSpot so it can become the next target.
            if (workerIndex >= 0) availableSpots[workerIndex] = null;
            UpdateWorkingSpot();
            // Sibling components get this message only when the cancelled worker had already
            // started working.
            if (somethingWasActive) SendMessage("WorkingWorkerCancelledMessage", 
                SendMessageOptions.DontRequireReceiver);
        }
    }

    private void UpdateWorkingSpot()
    {
        actualAvailableSpotIndex = FindAvailableSpotIndex();
        if (actualAvailableSpotIndex >= 0)
        {
            if (workersSpots == null)
            {
                workersSpots = new GraphVertex[] { rSource.Vertex };
            }
            // only instantiate this if there is a diffrence!
            // otherwise building with this reference to GraphVertex is broken!
            if (workersSpots[actualAvailableSpotIndex] != null)
                rSource.Vertex = workersSpots[actualAvailableSpotIndex];
        }
    }

    private int FindAvailableSpotIndex()
    {
        for (int i = 0; i < availableSpots.Length; i++)
        {
            if (availableSpots[i] == null) return i;
        }
        return -1;
    }

    private int FindWorkersSpotIndex(Worker worker)
    {
        for (int i = 0; i < availableSpots.Length; i++)
        {
            // Empty slots hold null and never match, so the worker itself must not be null.
            if (worker.Equals(availableSpots[i])) return i;
        }
        return -1;
    }

    private void ClearAvailableSpots()
    {
        for (int i = 0; i < availableSpots.Length; i++)
        {
            availableSpots[i] = null;
        }
    }

    private Vector2 GetRandomOffset(float maxSize)
    {
        // Each axis lies in [0, maxSize], e.g. 0.07 shifts the icon by up to 0.07 right and up.
        return new Vector2(Random.Range(0.0f, maxSize), Random.Range(0.0f, maxSize));
    }

    #region TaskQueued Icons
    private void AddTaskQueuedIcon()
    {
        int taskQueuedIconIndex = GetFreeTaskQueuedIconIndex();
        if (taskQueuedIconIndex >= 0)
        {
            taskQueuedIcons[taskQueuedIconIndex] = Services.GUI.ShowTaskQueuedIcon(
                transform, GetRandomOffset(0.07f), rSource.Fightable);
        }
    }

    private void RemoveTaskQueuedIcon()
    {
        RemoveTaskQueuedIcon(false);
    }

    private void ClearAllTaskQueuedIcons()
    {
        RemoveTaskQueuedIcon(true);
    }

    private void RemoveTaskQueuedIcon(bool all)
    {
        for (int i = 0; i < taskQueuedIcons.Length; i++)
        {
            if (taskQueuedIcons[i] != null)
            {
                Services.GUI.HideTaskQueuedIcon(taskQueuedIcons[i]);
                taskQueuedIcons[i] = null;
                // Without all, only the first icon found is removed.
                if (!all) break;
            }
        }
    }

    private int GetFreeTaskQueuedIconIndex()
    {
        for (int i = 0; i < taskQueuedIcons.Length; i++)
        {
            if (taskQueuedIcons[i] == null)
                return i;
        }
        return -1;
    }
    #endregion

    public IList<Worker> GetWorkingWorkers()
    {
        // Returns the live list, so callers see later changes and can alter it.
        return workingWorkers;
    }

    public void RefreshWorkingSpot()
    {
        if (!multiWorker)
        {
            if (rSource == null) rSource = GetComponent<LevelControlRequestSource>();
            // Re-reads the vertex, since a single-worker source's only spot is rSource.Vertex.
            workersSpots = new GraphVertex[] { rSource.Vertex };
        }
    }

    #region WorkerIconGrid
    private void ShowIconGrid()
    {
        if (multiWorker)
        {
            if (workerGrid == null)
            {
                workerGrid = Services.GUI.ShowWorkerIconGrid(transform,
                    new Vector2(-0.1f, 0.2f));
            }
        }
    }

    private void HideIconGrid()
    {
        if (workerGrid != null)
        {
            Services.GUI.HideWorkerIconGrid(workerGrid);
            workerGrid = null;
        }
    }

    private void RefreshWorkerGrid()
    {
        int workingWorkerCount = GetWorkingWorkers().Count;
        // The grid is hidden at zero workers and created at the first working worker; ShowIconGrid
        // does nothing unless multiWorker is set.
        if (workingWorkerCount == 0)
        {
            HideIconGrid();
        }

        if (workingWorkerCount == 1)
        {
            ShowIconGrid();
        }

        if (workerGrid != null)
        {
            workerGrid.ShowIcons(workingWorkerCount, MaxWorkersCount);
        }

    }
    #endregion
}
