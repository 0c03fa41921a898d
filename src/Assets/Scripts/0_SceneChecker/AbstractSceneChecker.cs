using UnityEngine;

public abstract class AbstractSceneChecker : MonoBehaviour {

	public string CheckedMessage { get; protected set; }

	public abstract bool IsSceneValid ();
}
