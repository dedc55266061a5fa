/// <summary>
/// Offline or online connection choice, with NotSet as the third value.
/// </summary>
public enum ConnectionMode { Offline, Online, NotSet }
