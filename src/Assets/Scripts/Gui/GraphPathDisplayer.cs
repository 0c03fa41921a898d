using UnityEngine;
using System.Collections;

/// <summary>
/// One of toolTips that can be displayed on a level request source / user action area. This one is only for showing path when tapping on isolated rooms, but apropriate path can be drawn for all situations.
/// </summary>
[RequireComponent(typeof(LevelControlRequestSource))]
public class GraphPathDisplayer : MonoBehaviour
{
	private LevelControlRequestSource        rSource;
	LevelControlRequestSource RSource
	{
		get
		{
			if (rSource == null)
			{
				rSource = GetComponent<LevelControlRequestSource>();
			}
			return rSource;
		}
	}
    
	GraphPath        path;
	private float showTime = 2f;
	
	bool IsShown { get { return path != null; } }
	
	
	/// <summary>
	/// Removes any shown path when the component is disabled.
	/// </summary>
	private void OnDisable()
	{
		Hide();
	}
	
	
	void OnTap()
	{
		StartCoroutine(OnTapCoroutine());
	}
	
	
	IEnumerator OnTapCoroutine()
	{
		// A path is shown only for an unreachable vertex with an interactive tooltip; taps while
		// one is shown, for 2 seconds, are ignored.
		if (!IsShown && RSource.IsToolTipInteractive() && !RSource.Vertex.Reachable)
		{	
			Show();
			
			yield return new WaitForSeconds(showTime);
			
			Hide();
		}
	}


	void Show()
	{
		// No path is drawn while the scene is exiting.
		if (Services.Scene.SceneExitting) return;

		if (RSource.IsToolTipInteractive())
		{
			// Any current path is hidden before a new one is drawn.
			Hide();
			
			path = Services.Graph.ShowPathToVertex(RSource.Vertex);	
		}
	}
	
	
	void Hide()
	{
		if (path != null)
		{
			Services.Graph.HidePath(path);
			path = null;
		}
	}
}
