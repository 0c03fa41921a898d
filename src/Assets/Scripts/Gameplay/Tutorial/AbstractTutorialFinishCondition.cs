using UnityEngine;
using System.Collections;

public class AbstractTutorialFinishCondition : MonoBehaviour 
{
	/// <summary>
	/// If not null, the game object will be set active after completion of this tutorial.
	/// </summary>
	public GameObject nextTutorial;

	/// <summary>
	/// Will mark this tutorial as done and hide the object. Destroys the object after a short period of time.
	/// </summary>
	protected void TriggerConditionFinished()
	{
		StartCoroutine(TriggerConditionFinishedCoroutine());
	}

	private IEnumerator TriggerConditionFinishedCoroutine()
	{
		// We have to wait before destroying the tutorial, because the touch release has to be handled by the OnTap in the ClickHandler of the tutorial
		yield return 0;
		// OnHide goes to every component on this object, such as the arrow tutorials, so their
		// arrows despawn. No receiver is fine.
		gameObject.SendMessage("OnHide", SendMessageOptions.DontRequireReceiver);

		// The chain stops here when the level is exiting or tutorials are turned off.
		if (nextTutorial != null && !IsLevelExiting() && Settings.Instance.ShowTutorial == true)
		{
			nextTutorial.SetActive(true);
			nextTutorial.SendMessage("OnShow", SendMessageOptions.DontRequireReceiver);
		}

		gameObject.SetActive(false);
		// Deactivated at once so it is hidden; destroyed half a second later.
		Destroy(gameObject, 0.5f);
	}

	private bool IsLevelExiting()
	{
		// A missing LevelManager counts as not exiting.
		return ObjectManager.LevelManager != null && ObjectManager.LevelManager.LevelExiting;
	}
}
