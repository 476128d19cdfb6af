/// <summary>
/// The run's counters: the score won so far.
/// </summary>
public static class GameData
{
	public enum SCORE_TYPE
	{
		TORNADO,
	}

	static int totalScore;

	/// <summary>
	/// Adds a score of the kind to the run's total; x and y are where on the field it was won.
	/// </summary>
	public static void AddScore(SCORE_TYPE scoreType, int score, float x, float y)
	{
		totalScore += score;
	}

	public static int GetTotalScore()
	{
		return totalScore;
	}
}
