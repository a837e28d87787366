/// <summary>
/// A player's progress as BB_menu.SavePlayerData writes it: one entry a location in each array.
/// </summary>
public class PlayerData
{
	public int LocationsCount;

	public int Location;

	public int Score;

	public int[] LevelsCurrent;

	public int[] LevelsEnded;

	public int[] LevelsCount;
}
