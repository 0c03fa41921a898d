/*
 * Reveals the background and title and enables the box collider, so the summary can be tapped.
 */
using UnityEngine;

public class LvlSummaryStateShowBackground : LvlSummaryFsmState
{
    


    void OnEnable()
    {

        Enable(Summary.background);
        Enable(Summary.title);
        
        GetComponent<BoxCollider>().enabled = true;
        

    }

	
}
