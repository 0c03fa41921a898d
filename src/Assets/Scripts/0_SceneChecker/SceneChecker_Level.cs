/*
 * Checks a level scene, which needs a Graph that passes its connectness check and a LevelLight;
 * CheckedMessage ends as the first failure found or as the success text.
 */
using UnityEngine;

public class SceneChecker_Level : AbstractSceneChecker {

	public override bool IsSceneValid ()
	{
		CheckedMessage = "Level OK!";
		// The && short-circuits, so the light is skipped when the graph fails and the graph's
		// message stays.
		return (CheckGraphConnectness() && CheckLevelLight());
	}

	private bool CheckGraphConnectness(){
		Graph graph = Object.FindObjectOfType<Graph> ();
		if(graph == null){
			CheckedMessage = "No graph found!";
			return false;
		}
		if (!graph.CheckConnectness ()) {
			CheckedMessage = "Graph is not connected!";
			return false;
		}
		return true;
	}

	private bool CheckLevelLight(){
		LevelLight levelLight = Object.FindObjectOfType<LevelLight>();
		if(levelLight == null){
			CheckedMessage = "No LeveLight found!";
			return false;
		}
		return true;
	}
}
