/*
 * Reads three level timing values from the level data table at Start, using keys set in the
 * inspector, and parses them as invariant-culture floats. It then pushes them into the game clock
 * and the level manager, replacing the defaults held here.
 */
using UnityEngine;
using System.Globalization;

public class GameClockData : MonoBehaviour {
	public string goldTimeKey;
	public string silverTimeKey;
	public string developersTimeKey;
	
	private float lvlGoldTime = 120.0f;
	private float additionalSilverTimePrecentage = 0.25f;
	private float developersTime = 180.0f;
	
	void Start () {
		// Invariant culture means the stored text must use a dot as its decimal separator, as in
		// "0.25"; a value that is not a number makes float.Parse throw, and the later assignments
		// are then skipped.
		lvlGoldTime = float.Parse(DataProvider.Lvls.GetValue(goldTimeKey), CultureInfo.InvariantCulture);
		additionalSilverTimePrecentage = float.Parse(DataProvider.Lvls.GetValue(silverTimeKey), CultureInfo.InvariantCulture);
		developersTime = float.Parse(DataProvider.Lvls.GetValue(developersTimeKey), CultureInfo.InvariantCulture);
		
		// Each of these two setters makes GameClock recompute the level length as gold × (1 +
		// silver fraction), so 120 and 0.25 give 150 s.
		ObjectManager.GameClock.LvlGoldTime = lvlGoldTime;
		ObjectManager.GameClock.AdditionalSilverTimePrecentage = additionalSilverTimePrecentage;
		ObjectManager.LevelManager.DevelopersTime = developersTime;
	}
}
