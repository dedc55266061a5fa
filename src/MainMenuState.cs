/// <summary>
/// MainMenu is the first value and therefore the default.
/// </summary>
public enum MainMenuState { MainMenu, Start_Game, Very_Easy, Easy, Normal, Hard, Options }
