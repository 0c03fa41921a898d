/*
 * Shows the localized chapter title for the selected map level. It posts "ChapterChanged" when the
 * new chapter differs from the one shown before.
 */
using UnityEngine;
using System.Collections;

public class MapChapterLabel : MonoBehaviour {
	
	public string chapter1_titleKey="chapter1_title"; 
	public string chapter2_titleKey="chapter2_title"; 
	public string chapter3_titleKey="chapter3_title";
	public string chapter4_titleKey="chapter4_title";

	public int firstCh2Level=11;
	public int firstCh3Level=21;
	public int firstCh4Level=31;

	private string lastKey=string.Empty;

	UILabel label;
	UILabel Label{
		get{
			if(label==null){
				label=GetComponent<UILabel>();
			}
			return label;
		}
	}
	
	IEnumerator Start () {
		// Waits one frame so that MapLevelButton.Start has set the selected button before the
		// first Refresh.
		yield return null;
		
		Refresh();
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "MapLevelButtonSelected");
	}
	
	void MapLevelButtonSelected () {
		Refresh();
	}
	
	void Refresh () {
		string key=GetChapterTitleKey(MapManager.Instance.SelectedMapLevelButton.levelIndex);
		Languages.Instance.SimpleLocalization(Label, key);

		// Skipped on the first Refresh, while lastKey is still empty, so opening the map posts
		// nothing.
		if(!string.IsNullOrEmpty(lastKey) && !lastKey.Equals(key)){
			NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(this.gameObject,"ChapterChanged"));
		}
		lastKey=key;
	}

	/// <summary>
	/// Later thresholds override earlier ones; with the defaults, level 25 passes 11 and 21 but not
	/// 31, so it gets chapter3_titleKey.
	/// </summary>
	string GetChapterTitleKey (int levelIndex) {
		string key=chapter1_titleKey;
		if(levelIndex>=firstCh2Level){
			key=chapter2_titleKey;
		}
		if(levelIndex>=firstCh3Level){
			key=chapter3_titleKey;
		}
		if(levelIndex>=firstCh4Level){
			key=chapter4_titleKey;
		}
		return key;
	}
}
