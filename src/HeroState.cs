/// <summary>
/// Whether the hero is Alive or Dead; Alive is the default value.
/// </summary>
public enum HeroState { Alive, Dead }
