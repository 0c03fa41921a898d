/*
 * Initial state. It hides every summary part and turns off the box collider, so nothing can be
 * tapped until the background state turns it back on.
 */
using UnityEngine;

public class LvlSummaryStateInit : LvlSummaryFsmState
{
    void OnEnable()
    {

        Disable(Summary.nowTime);
        Disable(Summary.bestTime);
        Disable(Summary.devTime);
        Disable(Summary.buttonClose);
        Disable(Summary.star.gameObject);
        Disable(Summary.background);
        Disable(Summary.title);
        Disable(Summary.beatenLabel);


        GetComponent<BoxCollider>().enabled = false;
    }


}
