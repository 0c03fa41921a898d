/*
 * Checks a map scene, which must hold exactly levelCount MapLevelButtons with no level index or
 * level name used twice; CheckedMessage names the first problem found or reports success.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneChecker_Map : AbstractSceneChecker {
	
	public int levelCount = 44;

	public override bool IsSceneValid ()
	{
		return CheckMapButtons();
	}

	private bool CheckMapButtons(){
		MapLevelButton[] levelButtonList = Object.FindObjectsOfType<MapLevelButton>();
		// The count is checked first, so duplicates are searched for only when the count is right.
		if(levelButtonList.Length != levelCount){
			CheckedMessage = "Number of MapLevelButtons is " + levelButtonList.Length + ". It should be " + levelCount;
			return false;
		}
		if (!CheckIndices (levelButtonList) || !CheckLevelNames(levelButtonList)) {
			return false;
		}
		CheckedMessage = "Map is OK";
		return true;
	}

	/// <summary>
	/// Reports only the first repeat in FindObjectsOfType order; for example, indices 3, 5, 3 fail
	/// at the second 3, and the message names 3.
	/// </summary>
	private bool CheckIndices(MapLevelButton[] buttons){
		List<int> levelIndexList = new List<int> ();
		foreach (MapLevelButton button in buttons) {
			if(levelIndexList.Contains(button.levelIndex)){
				CheckedMessage = "Level index duplicated: " + button.levelIndex;
				return false;
			}
			levelIndexList.Add(button.levelIndex);
		}
		return true;
	}

	private bool CheckLevelNames(MapLevelButton[] buttons){
		List<string> levelNameList = new List<string> ();
		foreach (MapLevelButton button in buttons) {
			if(levelNameList.Contains(button.levelName)){
				CheckedMessage = "Level name duplicated: " + button.levelName;
				return false;
			}
			levelNameList.Add(button.levelName);
		}
		return true;
	}
}
