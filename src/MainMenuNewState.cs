/// <summary>
/// The difficulty whose levels the menu shows.
/// </summary>
public enum MainMenuNewState { Very_Easy, Easy, Normal, Hard }
