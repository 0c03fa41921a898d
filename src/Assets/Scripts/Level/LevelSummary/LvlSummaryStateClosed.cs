/*
 * On being enabled, closes the summary by loading the map or the outro.
 */
using UnityEngine;

public class LvlSummaryStateClosed : LvlSummaryFsmState
{




    void OnEnable()
    {
        Summary.Close();
    }


}
