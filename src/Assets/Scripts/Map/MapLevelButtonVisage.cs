/*
 * Shows a gold or silver flower sprite on a map level button, according to the star of the
 * player's result for that level. It refreshes in Start and again whenever its UnlockAllCheat
 * method runs.
 */
using UnityEngine;

[RequireComponent(typeof(MapLevelButton))]
public class MapLevelButtonVisage : MonoBehaviour {
	
	private MapLevelButton button;
	MapLevelButton Button{
		get{
			if(button==null){
				button=GetComponent<MapLevelButton>();
			}
			return button;
		}
	}
	
	public UISprite flower;
	public string goldSpriteName;
	public string silverSpriteName;
	
	public bool flowerOnNonPlayedLvls=true;

	void Start () {
		RefreshVisage();
	}
	
	void UnlockAllCheat() {
		RefreshVisage();
	}
	
	void RefreshVisage () {
		RefreshStar(Player.Instance.GetLevelResult(Button.levelIndex));
	}
	
	void RefreshStar(LevelResult result){
		// Unfinished levels hide the flower only when flowerOnNonPlayedLvls is off; otherwise they
		// show silver unless their star is GOLD.
		if(!flowerOnNonPlayedLvls && !result.Finished){
			flower.enabled=false;
			return;
		}
		flower.enabled=true;
		flower.spriteName=result.Star==LEVEL_STAR.GOLD
			?goldSpriteName
			:silverSpriteName;
	}
}
