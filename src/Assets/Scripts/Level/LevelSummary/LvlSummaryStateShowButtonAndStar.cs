/*
 * On enable, shows the star with the gold or silver sprite matching StarToReward, or no star for
 * any other value, and always shows the close button.
 */
using UnityEngine;
public class LvlSummaryStateShowButtonAndStar: LvlSummaryFsmState
{
	private void OnEnable()
	{
		LEVEL_STAR starToReward = ObjectManager.LevelManager.StarToReward;
		
		if( starToReward == LEVEL_STAR.GOLD )
		{
			Enable( Summary.star.gameObject );
			Summary.star.GetComponentInChildren<UISprite>().spriteName = Summary.goldStarSpriteName;
		}
		else if( starToReward == LEVEL_STAR.SILVER )
		{
			Enable( Summary.star.gameObject );
			Summary.star.GetComponentInChildren<UISprite>().spriteName = Summary.silverStarSpriteName;
		}
		
		Enable( Summary.buttonClose );
	}
}
