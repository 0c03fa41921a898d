/*
 * Applies the saved graphics settings through GraphicsSettingsNew one frame after Start.
 */
using UnityEngine;
using System.Collections;

public class GraphicsSettingsInitializer : MonoBehaviour {

	private void Start () {
		StartCoroutine(InitCoroutine());
	}
	
	private IEnumerator InitCoroutine() {
		yield return 0;
		GraphicsSettingsNew.GetInstance().ApplySettings();
	}
}
