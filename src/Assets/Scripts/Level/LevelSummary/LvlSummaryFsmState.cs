/*
 * Base for the summary's FSM states. It finds the LvlSummary on the same GameObject lazily and
 * offers Enable and Disable helpers that set a GameObject active or inactive.
 */
using UnityEngine;

public class LvlSummaryFsmState : FsmCustomState
{
    LvlSummary summary;

    public LvlSummary Summary
    {
        get
        {
            if (summary == null)
            {
                summary = GetComponent<LvlSummary>();
            }
            return summary;
        }
    }

    protected void Enable(GameObject go)
    {
        this.Enable(go, true);
    }

    protected void Disable(GameObject go)
    {
        this.Enable(go, false);
    }

    private void Enable(GameObject go, bool enable)
    {
        go.SetActive(enable);
    }
}
