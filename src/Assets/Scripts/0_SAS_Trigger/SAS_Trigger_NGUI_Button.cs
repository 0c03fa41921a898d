/*
 * Launches actions and plays sounds when NGUI sends click and hover messages, and ignores hover
 * for half a second after a click.
 */
using UnityEngine;
using System.Collections;
public class SAS_Trigger_NGUI_Button : MonoBehaviour
{
	public Abstract_SAS_ScriptAction onClickAction;
	public Abstract_SAS_ScriptAction onHoverAction;
	public string onClickSoundName = string.Empty;
	public string onHoverSoundName = string.Empty;
	private bool recentlyTapped = false;

	/// <summary>
	/// Setting it to true starts a 0.5 s reset coroutine; on an inactive object, where a coroutine
	/// cannot start, the flag is cleared at once instead.
	/// </summary>
	private bool RecentlyTapped {
		get {
			return recentlyTapped;
		}
		set {
			recentlyTapped = value;
			if(recentlyTapped){
				if(gameObject.activeInHierarchy){
					StartCoroutine(ResetRecentlyTapped());
				}else{
					recentlyTapped = false;
				}
			}
		}
	}

	private IEnumerator ResetRecentlyTapped() {
		yield return new WaitForSeconds(0.5f);
		RecentlyTapped = false;
	}
	
	private void OnHover(bool isOver) {
		StartCoroutine(OnHoverCoroutine(isOver));
	}
	
	/// <summary>
	/// Hover handling waits one frame, so it sees a RecentlyTapped flag set by a click handled in
	/// the meantime.
	/// </summary>
	private IEnumerator OnHoverCoroutine(bool isOver) {
		yield return null;
		if(enabled){
			if(isOver && !RecentlyTapped){
				if(!string.IsNullOrEmpty(onHoverSoundName)){
					AudioController.Play(onHoverSoundName);
				}
				if(onHoverAction != null){
					onHoverAction.Launch ();
				}
			}
		}
	}
	
	private void OnClick(){
		if(enabled){
			RecentlyTapped = true;
			if(!string.IsNullOrEmpty(onClickSoundName)){
				AudioController.Play(onClickSoundName);
			}
			if(onClickAction != null){
				onClickAction.Launch ();
			}
		}
	}
}
