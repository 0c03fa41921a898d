/// <summary>
/// Instances are never changed after creation. Every update returns a new LevelResult.
/// </summary>
[SerializeAll]
public class LevelResult
{
	private LEVEL_STAR star;
	private float timeScore;

	// Played results are false if player played the level, but didnt complete it.
	// It is useful for showing, how many times player played the level.
	private bool played;

	// Finished is true after player completes the level. This is useful for scoring.
	private bool finished;

	private LevelResult() { }

	public LEVEL_STAR Star
	{
		get { return star; }
		private set { star = value; }
	}

	public float TimeScore
	{
		get { return timeScore; }
		private set { timeScore = value; }
	}

	public bool Played
	{
		get { return played; }
		private set { played = value; }
	}

	public bool Finished
	{
		get { return finished; }
		private set { finished = value; }
	}

	public static LevelResult NotPlayed()
	{
		// 9999 is the starting time, so the first finish under it replaces it in
		// ImproveLevelResult.
		return LevelResult.Create(LEVEL_STAR.NONE, 9999, false, false);
	}

	/// <summary>
	/// Keeps star, time and finished, and only sets played.
	/// </summary>
	public static LevelResult MakeLevelResultPlayed(LevelResult levelResult)
	{
		return Create(levelResult.Star, levelResult.TimeScore, true, levelResult.Finished);
	}

	public static LevelResult ImproveLevelResult(LevelResult levelResult, LEVEL_STAR star, float time)
	{
		// Relies on LEVEL_STAR's underlying order: a larger value replaces a smaller one, so a
		// star is never lowered.
		LEVEL_STAR newStar = (star > levelResult.Star) ? star : levelResult.Star;
		// Keeps the best time: a stored 42.5 stays when a run takes 50, and a run of 30 replaces
		// it.
		float newTime = (time < levelResult.TimeScore) ? time : levelResult.TimeScore;

		return LevelResult.Create(newStar, newTime, true, true);
	}

	private static LevelResult Create(LEVEL_STAR star, float time, bool played, bool finished)
	{
		return new LevelResult() { Star = star, TimeScore = time, Played = played, Finished = finished };
	}

}
