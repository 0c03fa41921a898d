/*
 * Raises InfoTableTappedEvent on a tap, but only while the click label is shown. Setting
 * ClickLabel also resizes the box collider: 3000×1500 while clickable and 400×150 otherwise. Start
 * turns it on.
 */
using UnityEngine;
using System;

/// <summary>
/// Table used to display messages to a player during dialogs and the such.
/// </summary>
public class InfoTable : MonoBehaviour
{
    public UILabel textLabel;
    public UILabel clickLabel;

    private BoxCollider bColl;




    public event Action InfoTableTappedEvent;



    public UILabel TextLabel
    {
        get { return this.textLabel; }
    }

    private BoxCollider BoxColl
    {
        get
        {
            if (this.bColl == null)
            {
                bColl = GetComponent<BoxCollider>();
            }
            return bColl;
        }
    }


    public bool ClickLabel
    {
        get
        {
            return this.clickLabel.enabled;
        }
        set
        {
            this.clickLabel.enabled = value;

            if (value == true)
            {
                MakeColliderBig();
            }
            else
            {
                MakeColliderSmall();
            }
        }
    }


    void Start()
    {
        this.ClickLabel = true;
    }


    void InfoTableTapped()
    {
        // Taps are ignored while the click label is hidden, even though the smaller collider still
        // receives them.
        if (this.ClickLabel && this.InfoTableTappedEvent != null)
        {
            this.InfoTableTappedEvent();
        }
    }


    void MakeColliderBig()
    {
        this.BoxColl.size = new Vector3(3000, 1500, 1);
    }


    void MakeColliderSmall()
    {
        this.BoxColl.size = new Vector3(400, 150, 1);
    }






}
