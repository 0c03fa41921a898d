using UnityEngine;

public class GameClockData : MonoBehaviour {
	public string goldTimeKey;
	public string silverTimeKey;
	public string developersTimeKey;
	
	private float lvlGoldTime = 120.0f;
	private float additionalSilverTimePrecentage = 0.25f;
	private float developersTime = 180.0f;
	
	void Start () {
		lvlGoldTime = float.Parse(DataProvider.Lvls.GetValue(goldTimeKey));
		additionalSilverTimePrecentage = float.Parse(DataProvider.Lvls.GetValue(silverTimeKey));
		developersTime = float.Parse(DataProvider.Lvls.GetValue(developersTimeKey));
		
		ObjectManager.GameClock.LvlGoldTime = lvlGoldTime;
		ObjectManager.GameClock.AdditionalSilverTimePrecentage = additionalSilverTimePrecentage;
		ObjectManager.LevelManager.DevelopersTime = developersTime;
	}
}
