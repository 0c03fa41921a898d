/*
 * On enable, shows the now-time display and animates its ValueChanger towards the level's elapsed
 * time, found lazily under Summary.nowTime.
 */
using UnityEngine;
public class LvlSummaryStateShowNowTime: LvlSummaryFsmState
{
	private ValueChanger vchanger;
	
	private ValueChanger ValueChanger
	{
		get
		{
			if( vchanger == null )
			{
				vchanger = Summary.nowTime.GetComponentInChildren<ValueChanger>();
			}
			return vchanger;
		}
	}
	
	private void OnEnable()
	{
		Enable( Summary.nowTime );
		ValueChanger.endValue = ObjectManager.GameClock.LvlElapsedTime;
		ValueChanger.StartComputing();
	}
}
