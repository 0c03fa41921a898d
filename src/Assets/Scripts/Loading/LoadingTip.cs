/*
 * Shows a randomly chosen localized tip on its label at start, and picks a new random tip whenever
 * LocalizationChanged is posted.
 */
using UnityEngine;

public class LoadingTip : MonoBehaviour {

	private UILabel tipLabel;
	
	public string keyPrefix = "loadingTip_";
	public int tipsCount = 3;

	void Start() {
		tipLabel = GetComponent<UILabel>();
		
		Localize();
		
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "LocalizationChanged");
	}
	
	
	
	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "LocalizationChanged");
	}
	
	
	private string GetRandomKey(int count, string prefix) {
		// The integer Random.Range excludes its max, so keys run from prefix1 to prefixN; with the
		// defaults that is loadingTip_1 to loadingTip_3.
		int no = Random.Range(1, count + 1);
		return string.Empty + prefix + no;
	}
	
	private void Localize() {
		
		string key = GetRandomKey(tipsCount, keyPrefix);
		Languages.Instance.SimpleLocalization(tipLabel, key);
		
	}
	
	void LocalizationChanged(NotificationCenter.Notification n) {
		Localize();
	}
}
