namespace Kono_Rank
{
	// Achievements, reported by name: a creature tier of 5, 10, 15, 20, 25 discovered.
	public class DataAchievement
	{
		public enum achieve { achievement_DEV5Z, achievement_DEV10Z, achievement_DEV15Z, achievement_DEV20Z, achievement_DEV25Z }
	}
}
