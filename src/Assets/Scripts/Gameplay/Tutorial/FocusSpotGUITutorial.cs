/*
 * Puts the focus spot on a chosen level GUI element, shifted by `offset` and sized by `scale`. It
 * hides the spot on hide. `GetTarget` maps the enum to a transform held by the level GUI manager.
 */
using UnityEngine;

public class FocusSpotGUITutorial : MonoBehaviour {
	
	public enum GUI_ELEMENT 	{ TIMER, QUEST_BOARD, HINT, GAME_SPEED };
	public GUI_ELEMENT element;
	private Transform guiTarget;
	
	public Vector2 offset = Vector2.zero;
	
	public Vector3 scale = Vector3.one;
	
	public void OnShow() {
		guiTarget = GetTarget(element);
		// Only x and y of the world position are used, then `offset` is added. For example, a
		// target at (0.3, -0.5) with offset (0.1, 0) gives (0.4, -0.5).
		Vector2 guiPos = new Vector2(guiTarget.position.x, guiTarget.position.y);
		guiPos += offset;
		Services.GUI.ShowFocusSpot(guiPos, scale);
	}
	
	public void OnHide() {
		Services.GUI.HideFocusSpot();
	}
	
	private Transform GetTarget(GUI_ELEMENT element) {
		switch (element) {
			case GUI_ELEMENT.TIMER:
				return ObjectManager.LevelGUIManager.gameClockProgress.transform;
			case GUI_ELEMENT.QUEST_BOARD:
				return ObjectManager.LevelGUIManager.questBoard.transform;
			case GUI_ELEMENT.HINT:
				return ObjectManager.LevelGUIManager.hintButton;
			case GUI_ELEMENT.GAME_SPEED:
				return ObjectManager.LevelGUIManager.gameSpeedButton;
		}
		
		// Values outside the enum log an error and fall back to the timer.
		Debug.LogError("Unknown GUI_ELEMENT: " + element.ToString());
		return ObjectManager.LevelGUIManager.gameClockProgress.transform;
	}
}
