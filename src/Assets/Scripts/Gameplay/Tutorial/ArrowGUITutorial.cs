/*
 * Shows a pooled arrow attached to a HUD element: ShowArrow spawns it from the "IngameMisc" pool,
 * parents it under the element chosen by GetTarget and applies offset, rotation and scale in that
 * element's local space, so the arrow moves with it. HideArrow reparents the arrow to the pool's
 * group before despawning it.
 */
using UnityEngine;

public class ArrowGUITutorial : MonoBehaviour 
{
	public enum GUI_ELEMENT
	{
		TIMER,
		QUEST_BOARD,
		HINT,
		GAME_SPEED,
	}
	
	public GUI_ELEMENT element = GUI_ELEMENT.HINT;
	public Vector3 offset = Vector3.zero;
	public Vector3 rotation = Vector3.zero;
	public Vector3 scale = Vector3.one;
	
	private Transform arrow;
	
	public void OnShow()
	{
		ShowArrow();
	}
	
	public void OnHide()
	{
		HideArrow();
	}
	
	public void ShowArrow()
	{
		if (arrow == null)
		{
			arrow = PoolManager.Pools["IngameMisc"].Spawn(ObjectManager.Prefabs.tutorialArrowGUI, Vector3.zero, Quaternion.Euler(rotation));
			// Position, rotation and scale are set after parenting because the local values are
			// relative to the new parent.
			arrow.parent = GetTarget(element);
			arrow.localPosition = offset;
			arrow.localRotation = Quaternion.Euler(rotation);
			arrow.localScale = scale;
		}
	}
	
	private void HideArrow()
	{
		if (arrow != null)
		{
			arrow.parent = PoolManager.Pools["IngameMisc"].group;
			PoolManager.Pools["IngameMisc"].Despawn(arrow);
			arrow = null;
		}
	}

	private Transform GetTarget(GUI_ELEMENT element)
	{
		switch (element)
		{
		case GUI_ELEMENT.TIMER:
			return ObjectManager.LevelGUIManager.gameClockProgress.transform;
		case GUI_ELEMENT.QUEST_BOARD:
			return ObjectManager.LevelGUIManager.questBoard.transform;
		case GUI_ELEMENT.HINT:
			return ObjectManager.LevelGUIManager.hintButton;
		case GUI_ELEMENT.GAME_SPEED:
			return ObjectManager.LevelGUIManager.gameSpeedButton;
		default:
			Debug.LogError("Unknown GUI_ELEMENT: " + element.ToString());
			return ObjectManager.LevelGUIManager.gameClockProgress.transform;
		}
	}
}
