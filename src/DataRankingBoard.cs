namespace Kono_Rank
{
	// Leaderboards, reported by name.
	public class DataRankingBoard
	{
		public enum leaderboard { Zombie_Book_Per }
	}
}
