/*
 * Represents one level on the map. Tapping it selects it in MapManager when the level is unlocked
 * and level loading is enabled, and LoadLevel hands its name and index to MapManager. Its collider
 * is enabled only for unlocked levels and is rechecked on "UnlockAllCheat". On
 * "SimulateSelectLevel" it taps itself if MapManager names its index. A tooltip refresher fills in
 * the player's and the developers' best times.
 */
using UnityEngine;


[RequireComponent(typeof(TBTap))]
public class MapLevelButton : MonoBehaviour {
	
	public string levelName;
	public int levelIndex=1;

	void Start () {
		// The first button to start claims the selection when none exists, and the button of the
		// player's next level then takes it over, whatever the start order.
		if(Player.Instance.NextLevelIndex==levelIndex ||
			MapManager.Instance.SelectedMapLevelButton==null){
			MapManager.Instance.NextMapLevelButton=this;
			MapManager.Instance.SelectedMapLevelButton=this;
		}
		
		ToolTipSimple tts=this.GetComponent<ToolTipSimple>();
		if(tts!=null){
			tts.toolTipWindowRefresher=new ToolTipSimple.OnRefreshToolTip(RefreshToolTipWindow);
		}
		
		this.collider.enabled=Player.Instance.IsLevelUnlocked(levelIndex);
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject,"UnlockAllCheat");
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject,"SimulateSelectLevel");
	}
	
	void SimulateSelectLevel(){
		if(MapManager.Instance.SimulatedLevelToSelect==levelIndex){
			OnTap();
		}
	}

	void UnlockAllCheat() {
		this.collider.enabled=Player.Instance.IsLevelUnlocked(levelIndex);
	}

	void OnTap () {
		if(!Player.Instance.IsLevelUnlocked(levelIndex)){
			return;
		}
		if(!MapManager.Instance.IsLevelLoadingEnabled()){
			return;
		}

		// The selection is set only when this button is not already selected.
		if(MapManager.Instance.SelectedMapLevelButton==this){
		}else{
			MapManager.Instance.SelectedMapLevelButton=this;
		}
	}
	
	public void LoadLevel () {
		MapManager.Instance.LoadLevel(levelName,levelIndex);
	}
	
	/// <summary>
	/// Refreshs the informative ToolTipWindow.
	/// </summary>
	/// <param name='tTW'>
	/// The ToolTipWindow to refresh.
	/// </param>
	void RefreshToolTipWindow(Transform tTW){
		// Times are read as strings keyed by level index and parsed with the invariant culture, so
		// the decimal point is '.' on every locale.
		float devTime=float.Parse(DataProvider.Lvls.GetValue("developersTimeLvl"+levelIndex), System.Globalization.CultureInfo.InvariantCulture);
		string devName=DataProvider.Lvls.GetValue("developersNameLvl"+levelIndex);
		
		LevelResult previousResult=Player.Instance.GetLevelResult(levelIndex);
		
		string playersTime=previousResult.Finished?GameUtils.LvlTimeToString(previousResult.TimeScore):"---";
		string developersTime=GameUtils.LvlTimeToString(devTime);
		
		string title=Languages.Instance.GetLocalizedValue("tooltip_title_bestTimes")+" "+levelIndex;
		
		// Blinks only when a finished run strictly beat the developers' time.
		bool blink=previousResult.Finished?previousResult.TimeScore<devTime:false;
		
		tTW.GetComponent<ToolTipWindow>().RefreshBestTimes(title,Player.Instance.Name,playersTime,devName,developersTime,blink);
	}
}
