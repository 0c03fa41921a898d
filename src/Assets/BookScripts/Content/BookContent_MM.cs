/*
 * Main menu page. Activation restarts its PlayMaker effects and reveals the menu after a short
 * delay with a localized greeting. Its tap handlers route to the other pages, to the map or to
 * quitting.
 */
using UnityEngine;
using System.Collections;

public class BookContent_MM : BookContent {
	
	public UILabel helloLabel;
	
	public PlayMakerFSM mmEffects;

	#region book effects
	
	private void ShowMMEffects()
	{
		mmEffects.Fsm.Event("SHOW");
	}
	
	private void ResetMMEffects()
	{
		mmEffects.Fsm.Event("RESET");
	}
	
	private void HideMMEffects()
	{
		mmEffects.Fsm.Event("HIDE");
	}

	protected override  void OnEnableContent ()
	{
		StartCoroutine(EnableCoroutine());
	}
	
	protected override  void OnDisableContent ()
	{
		HideMMEffects();
		HideContent();
	}
	
	private IEnumerator EnableCoroutine()
	{
		ResetMMEffects();
		ShowMMEffects();
		// Content appears 0.3 s after the effects start. Unity stops the coroutine if the
		// GameObject is deactivated before then.
		yield return new WaitForSeconds(0.3f);
		ShowContent();
		
		helloLabel.text = Languages.Instance.GetLocalizedValue("book_mm_hello") + " " + Player.Instance.Trait + "\n" + Player.Instance.Name;
	}
	
	#endregion

	public void PlayerTapped()
	{
		bookManager.FlipPlayers();
	}
	
	public void PlayTapped()
	{
		// A player who has seen the cinematics goes straight to the map loading scene; otherwise
		// the book flips to the cinematics page first.
		if (Player.Instance.CinematicsSeen)
		{
			Services.Scene.StandardLoadScene("LoadingMap");
		} else {
			bookManager.FlipCinematics();
		}
	}
	
	public void OptionsTapped()
	{
		bookManager.FlipOptions();
	}
	
	public void ExitTapped()
	{
		bookManager.FlipExit();
	}
}
