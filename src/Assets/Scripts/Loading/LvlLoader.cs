/*
 * Drives one loading slider across two phases. Loading MasterLevel additively fills the first
 * share of the bar, LoadingProgressChanged notifications fill the rest, and ContentLoaded sets the
 * bar to full. It posts MasterLevelLoaded once MasterLevel is done.
 */
using UnityEngine;
using System.Collections;

public class LvlLoader : MonoBehaviour {
	
	private float thisLoadingPerc;
	private AsyncOperation op;
	
	public UISlider progress;
	public float inLevelLoadingPerc = 0.9f;

	IEnumerator Start() {
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "LoadingProgressChanged");
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "ContentLoaded");
		
		// This is the share of the bar given to loading MasterLevel itself.
		thisLoadingPerc = 1 - inLevelLoadingPerc;

		op = Application.LoadLevelAdditiveAsync("MasterLevel");
		while (!op.isDone) {
			progress.sliderValue = op.progress * thisLoadingPerc;
			yield return 0;
		}
		
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "MasterLevelLoaded");
	}
	
	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "LoadingProgressChanged");
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "ContentLoaded");
	}
	
	private void LoadingProgressChanged(NotificationCenter.Notification notificaion) {
		LoadingProgressBean data = (LoadingProgressBean) notificaion.Data;
		// With the default 0.9 the slider shows 0.1 + 0.9 * progress, so progress 0.5 gives 0.55.
		progress.sliderValue = thisLoadingPerc + inLevelLoadingPerc * data.Progress;
	}
	
	private void ContentLoaded(NotificationCenter.Notification notificaion) {
		progress.sliderValue = 1;
	}
	
}
