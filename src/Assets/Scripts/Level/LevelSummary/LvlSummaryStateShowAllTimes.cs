/*
 * On entry, reveals the current, best and developers' time objects.
 */
using UnityEngine;

public class LvlSummaryStateShowAllTimes : LvlSummaryFsmState
{

    


    void OnEnable()
    {

        Enable(Summary.nowTime);
        Enable(Summary.bestTime);
        Enable(Summary.devTime);
        
    }

	
}
