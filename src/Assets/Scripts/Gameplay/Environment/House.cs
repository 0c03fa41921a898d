using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns a worker each time the house is enabled and again after each finished work. The
/// HouseEnabled and HouseUpgraded notifications are posted half a second later.
/// </summary>
public class House : MonoBehaviour
{
	public GraphVertex workerStartVertex;

	private void Awake()
	{
		// Trying to get the control source to make useful identifier which graph vertex the worker should start
		if (workerStartVertex == null)
		{
			// This runs only when no vertex was set in the inspector. The spawn coroutine reads
			// workerStartVertex.transform, so a vertex must exist by then.
			LevelControlRequestSource lcrs = GetComponent<LevelControlRequestSource>();
			if (lcrs != null)
			{
				workerStartVertex = lcrs.Vertex;
			}
		}
	}

	private void OnEnable()
	{
		HouseEnabled();
		MakeWorker(0.5f);
	}

	private void MakeWorker(float delay)
	{
		// Invoke new worker spawn with delay
		StartCoroutine(MakeWorkerCoroutine(delay));
	}

	private IEnumerator MakeWorkerCoroutine(float delay)
	{
		// Coroutines stop if the house is deactivated, so a house disabled within the delay spawns
		// no worker.
		yield return new WaitForSeconds(delay);

		Worker worker = ObjectManager.Workers.AddWorkers(1, WORKER_TYPE.WORKER);

		// Worker spawned at worker start vertex (usualy vertex next to the house)
		worker.transform.position = workerStartVertex.transform.position;

		// Allocate vertex to him as the start point
		worker.Walker.ActualVertex = workerStartVertex;

		// Teach the worker to wait and go home when done
		worker.IdleWaitAndGoHome(1.5f);

		// Position and vertex are set before Show, so the worker appears already standing at the
		// start vertex.
		worker.Show();
	}

	private void WorkFinishedMessage()
	{
		// This respawn uses a shorter delay than the 0.5 s used on enable.
		MakeWorker(0.1f);
		HouseUpgraded();
	}

	private void HouseUpgraded()
	{
		StartCoroutine(HouseUpgradedCoroutine());
	}

	private IEnumerator HouseUpgradedCoroutine()
	{
		yield return new WaitForSeconds(0.5f);
		// Sending Notification 
		NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(gameObject, "HouseUpgraded"));
	}

	private void HouseEnabled()
	{
		StartCoroutine(HouseEnabledCoroutine());
	}

	private IEnumerator HouseEnabledCoroutine()
	{
		yield return new WaitForSeconds(0.5f);

		// Sending Notification 
		NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(gameObject, "HouseEnabled"));
	}


}
