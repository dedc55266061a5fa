using UnityEngine;

/// <summary>
/// Recolors each teleporter with its own copy of its material and draws a gizmo line to its
/// destination. Because of ExecuteInEditMode, Start also runs in the editor.
/// </summary>
[ExecuteInEditMode]
public class Teleporter : MonoBehaviour
{

	public bool DrawGizmoLine;

	public GameColor teleporterColor;
	public GameObject destination;

	public bool JustCame;
	
    private Material tempMaterial;
    
	// Use this for initialization
	void Start ()
    {
        // new Material copies the shared material. Assigning that copy back tints only this
        // renderer and leaves the shared asset unchanged.
        tempMaterial = new Material(GetComponent<Renderer>().sharedMaterial);
        tempMaterial.color = GameManager.Instance().getColorFromGameColor(teleporterColor);
        GetComponent<Renderer>().sharedMaterial = tempMaterial;
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

	void OnDrawGizmos(){
		
		// The line and the 0.3-radius sphere at the destination are drawn only when the flag is
		// set and a destination is assigned.
		if (DrawGizmoLine) {
			Gizmos.color = GameManager.Instance().getColorFromGameColor(teleporterColor);
			if (destination) {
				Gizmos.DrawLine(this.transform.position, destination.transform.position);
				Gizmos.DrawSphere(destination.transform.position, 0.3F);
			}
		}
	}
}
