/*
 * Disables the worker tap controller while shown and re-enables it on hide.
 */
using UnityEngine;

public class DisableWorkerTapControllerTutorial : MonoBehaviour {
	
	public WorkerTapController workerTapController;
	
	public void OnShow() {
		workerTapController.enabled = false;
	}
	
	public void OnHide() {
		workerTapController.enabled = true;
	}
}
