using UnityEngine;

public abstract class AbstractSceneChecker : MonoBehaviour {

	public string CheckedMessage { get; protected set; }

	public abstract bool IsSceneValid ();

	// checks the scene it is in once the scene has started, and says what it found
	void Start () {
		if (IsSceneValid ()) {
			Debug.Log (CheckedMessage);
		} else {
			Debug.LogWarning (CheckedMessage);
		}
	}
}
