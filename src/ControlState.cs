/// <summary>
/// Touch-control phases; Tap2Move's reset never moves a Bumped controller back to
/// WaitingForFirstTouch.
/// </summary>
public enum ControlState { WaitingForFirstTouch, MovingCharacter, WaitingForRelease, Bumped }
