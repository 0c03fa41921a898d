/*
 * On enable, shows the beaten label with sounds if elapsed time does not exceed DevelopersTime.
 */
using UnityEngine;
public class LvlSummaryStateShowBeaten: LvlSummaryFsmState
{
	private void OnEnable()
	{
		if( ObjectManager.LevelManager.DevelopersTime >= ObjectManager.GameClock.LvlElapsedTime )
		{
			Enable( Summary.beatenLabel );
			AudioController.Play( "beatenSplash" );
			AudioController.Play( "yes" );
		}
	}
}
