/*
 * Board spawned by a Dialog. It turns its tap and skip-tap callbacks into DialogTappedEvent and
 * DialogSkippedEvent, raising each only when it has subscribers.
 */
using UnityEngine;
using System;

public class DialogBoard : MonoBehaviour
{
    public UILabel label;

    public event Action DialogTappedEvent;
    public event Action DialogSkippedEvent;


    void DialogTapped()
    {
        if (DialogTappedEvent != null)
        {
            DialogTappedEvent();
        }
    }


    void DialogSkipTapped()
    {
        if (DialogSkippedEvent != null)
        {
            DialogSkippedEvent();
        }
    }
}
