/*
 * The store platform an achievement id belongs to.
 */
namespace BaseFramework
{
	public enum AchievementPlatform
	{
		GooglePlay,
		GameCenter
	}
}
