using UnityEngine;

public abstract class AbstractSceneChecker : MonoBehaviour {

	public string CheckedMessage { get; protected set; }

	public abstract bool IsSceneValid ();

	// checks the scene it is in once the scene has started (the graph has worked out its vertices), and says what it found
	System.Collections.IEnumerator Start () {
		yield return null;
		if (IsSceneValid ()) {
			Debug.Log (CheckedMessage);
		} else {
			Debug.LogWarning (CheckedMessage);
		}
	}
}
