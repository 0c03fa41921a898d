/*
 * Shows a pooled tutorial arrow that tracks a HUD element: ShowArrow spawns it from the
 * "IngameMisc" pool and attaches a FollowGuiTarget aimed at the element picked in the inspector,
 * and HideArrow destroys that component and returns the arrow to the pool.
 */
using UnityEngine;

public class Arrow2DTutorial : MonoBehaviour 
{
	public enum GUI_ELEMENT
	{
		TIMER,
		QUEST_BOARD,
		HINT,
		GAME_SPEED,
	}

	public GUI_ELEMENT element;
	public Vector3 offset;
	public Vector3 rotation;

	private Transform arrow;
	private FollowGuiTarget fgt;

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
		// The null check stops repeated OnShow calls from spawning a second arrow; HideArrow
		// clears the field so the next show spawns a new one.
		if (arrow == null)
		{
			arrow = PoolManager.Pools["IngameMisc"].Spawn(ObjectManager.Prefabs.tutorialArrow, Vector3.zero, Quaternion.Euler(rotation));
			fgt = arrow.gameObject.AddComponent<FollowGuiTarget>();
			fgt.EnvCamera = CameraIdentification.EnvCamera;
			fgt.Offset = offset;
			fgt.Target = GetTarget(element);
		}
	}
	
	private void HideArrow()
	{
		if (arrow != null)
		{
			Destroy(fgt);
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
			// An enum value without a case is logged and falls back to the game clock.
			Debug.LogError("Unknown GUI_ELEMENT: " + element.ToString());
			return ObjectManager.LevelGUIManager.gameClockProgress.transform;
		}
	}
}
