using UnityEngine;

/// <summary>
/// Holds the level to load when this exit is used.
/// </summary>
public class PortalExit : MonoBehaviour {

	public int nextLevelID;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
