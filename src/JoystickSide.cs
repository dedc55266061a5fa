/// <summary>
/// Joystick placement side, Left or Right; Left is the default value.
/// </summary>
public enum JoystickSide { Left, Right }
