/*
 * Disables the assigned vertex while the tutorial step shows, and re-enables it on hide.
 */
using UnityEngine;

public class DisableOneClickableVertexTutorial : MonoBehaviour {
	
	public ClickableVertex vertexToDisable;
	
	public void OnShow() {
		vertexToDisable.Enabled = false;
	}
	
	public void OnHide() {
		vertexToDisable.Enabled = true;
	}
}
