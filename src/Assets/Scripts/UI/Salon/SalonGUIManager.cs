using UnityEngine;

public class SalonGUIManager : MonoBehaviour {

	private bool exitEnabled = true;

	public bool ExitEnabled {
		set { exitEnabled = value; }
	}
}
