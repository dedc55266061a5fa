/// <summary>
/// Colors a teleporter can take; GameManager maps each one to a Color.
/// </summary>
public enum GameColor { Blue, Green, Orange, Purple, Red, Yellow, White, Grey }
