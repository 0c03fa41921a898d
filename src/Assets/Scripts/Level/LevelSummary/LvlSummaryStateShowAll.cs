/*
 * Shows the times, the close button and the star. The star sprite is set to gold or silver from
 * the level's reward; any other reward keeps the current sprite. When the elapsed time is at or
 * under the developers' time, it shows the beaten label and plays two sounds.
 */
using UnityEngine;

public class LvlSummaryStateShowAll : LvlSummaryFsmState
{

    


    void OnEnable()
    {

        Enable(Summary.nowTime);
        Enable(Summary.bestTime);
        Enable(Summary.devTime);
        Enable(Summary.buttonClose);
        Enable(Summary.star.gameObject);


        LEVEL_STAR starToReward = ObjectManager.LevelManager.StarToReward;

		if (starToReward == LEVEL_STAR.GOLD)
        {
            Summary.star.GetComponentInChildren<UISprite>().spriteName = Summary.goldStarSpriteName;
        }
        else if (starToReward == LEVEL_STAR.SILVER)
        {
            Summary.star.GetComponentInChildren<UISprite>().spriteName = Summary.silverStarSpriteName;
        }
        
        // Equal times count as beaten.
        if (ObjectManager.LevelManager.DevelopersTime >= ObjectManager.GameClock.LvlElapsedTime)
		{
			Enable(Summary.beatenLabel);
            AudioController.Play("beatenSplash");
            
            AudioController.Play("yes");
        }
    }

    
}
