/// <summary>
/// Game phases; MusicPlayer pauses its music whenever the state is Paused.
/// </summary>
public enum GameState { MainMenu, Playing, Paused, GameOver, Ended, LoadingNextLevel }
