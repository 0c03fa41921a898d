/*
 * Base for book pages: Unity's OnEnable and OnDisable are forwarded to overridable hooks, and
 * subclasses toggle a separate content object through ShowContent and HideContent.
 */
using UnityEngine;

public class BookContent : MonoBehaviour {
	public BookManager bookManager;
	public GameObject content;

	void OnEnable() {
		OnEnableContent();
	}
	
	void OnDisable() {
		OnDisableContent();
	}

	protected virtual void OnEnableContent () { }
	protected virtual void OnDisableContent() { }
	
	protected void ShowContent() { ShowContent(true); }
	protected void HideContent() { ShowContent(false); }

	private void ShowContent(bool show)
	{
		content.SetActive(show);
	}
}
