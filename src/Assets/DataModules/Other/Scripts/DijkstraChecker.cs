/*
 * Lets a waiting micro action learn that a path computation has finished. While subscribed, each
 * DijkstraRequestDone notification calls the action's DijsktraChanged one frame later.
 */
using UnityEngine;
using System.Collections;

public class DijkstraChecker : MonoBehaviour {

	public WaitReachableMicroAction mAction;

	public void MakeMeDijkstraObserver() {
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "DijkstraRequestDone");
	}

	public void RemoveMeAsDijkstraObserver() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "DijkstraRequestDone");
	}

	void DijkstraRequestDone(NotificationCenter.Notification n)
	{
		StartCoroutine(DijkstraRequestDoneCoroutine());
	}

	IEnumerator DijkstraRequestDoneCoroutine() {
		yield return 0;
		mAction.DijsktraChanged();
	}
}
