/*
 * On entry, turns off the summary's box collider so further taps are ignored.
 */
using UnityEngine;

public class LvlSummaryStateReadyToClose : LvlSummaryFsmState
{
    


    
    void OnEnable()
    {
        GetComponent<BoxCollider>().enabled = false;
    }
}
