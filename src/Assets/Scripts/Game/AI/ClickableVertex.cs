/*
 * A tappable graph vertex. While it is enabled, an OnTap message passes its
 * LevelControlRequestSource to the level control and then raises VextexTapped. SimulateOnTap runs
 * the same path from code.
 */
using UnityEngine;

[RequireComponent(typeof(TBTap))]
public class ClickableVertex : MonoBehaviour {

	private bool tapEnabled = true;

	public event System.Action VextexTapped;

	public LevelControl.ILevelControlRequestSource RequestSource {
		get { return GetComponent<LevelControlRequestSource>(); }
	}

	public bool Enabled {
		get { return tapEnabled; }
		set { tapEnabled = value; }
	}

	void OnTap() {
		if (!Enabled) {
			return;
		}
		ObjectManager.LevelControl.HandleRequest(RequestSource);
		if (VextexTapped != null) {
			VextexTapped();
		}
	}

	public void SimulateOnTap() {
		OnTap();
	}
}
