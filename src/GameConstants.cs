public class GameConstants {

	// Index 1 is the second episode's price; the first episode is free.
	public static float[] episodesPrices = {0f, 1.99f};
	// A field, not a const, so that EpisodeMenuData's both branches stay reachable.
	public static bool LevelMenuAdded = true;
	public const int LevelfailBonus = 10;
}
