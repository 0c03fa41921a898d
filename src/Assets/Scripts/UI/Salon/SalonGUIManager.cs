using UnityEngine;

public class SalonGUIManager : MonoBehaviour {

	public UIButton exitButton;

	public bool ExitEnabled {
		set { exitButton.isEnabled = value; }
	}

	// the exit button's message: the outfits chosen here are kept with the player, then back to the map
	void ExitTapped() {
		PlayerManager.Instance.SaveCurrentPlayer();
		Services.Scene.StandardLoadScene("Map");
	}
}
