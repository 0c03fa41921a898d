using UnityEngine;

/// <summary>
/// Minable request source. This is for example an ore wall that a 
/// worker destroys when finished.
/// </summary>
public class MinableRequestSource : MonoBehaviour 
{
    //***Fields***
    public int minableAmount = 100;
    private LevelControlRequestSource rSource;
    
    //***Properties***
    public int MinableAmount 
    { 
        get { return minableAmount; }
        // Clamped at zero so MinedOut still becomes true when a reward exceeds what is left, e.g.
        // 30 left minus 50 gold gives 0, not -20.
        set { minableAmount = Mathf.Max(0, value); }
    }

    public bool MinedOut
    {
        get { return MinableAmount == 0; }
    }

    //***Methods***
	private void Start () 
	{
        // additional components
        rSource = GetComponent<LevelControlRequestSource>();
	}

    /// <summary>
    /// Raises the task done event.
    /// </summary>
    private void OnTaskDone()
    {
        // Every reward kind, workers included, counts against the same single amount.
        MinableAmount -= rSource.RewardContainer.Food;
        MinableAmount -= rSource.RewardContainer.Wood;
        MinableAmount -= rSource.RewardContainer.Gold;
        MinableAmount -= rSource.RewardContainer.Workers;
        SendMessage("ShowLess", SendMessageOptions.DontRequireReceiver);
    }
}
