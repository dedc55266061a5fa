/*
 * Colors a key to match the Field it unlocks. When the hero has the same color, picking it up
 * unlocks the field and destroys the key's parent object. It also runs in edit mode to draw a
 * gizmo line to that field.
 */
using UnityEngine;

[ExecuteInEditMode]
public class KeyPickup : MonoBehaviour {

	public GameObject FieldToUnlock;
	public bool DrawGizmoLine = true;

	private GameColor keyColor;
	
	private Material tempMaterial;
	
	void Start () {
		// Works on a copy of the shared material, so recoloring this key does not recolor other
		// objects that share it.
		tempMaterial = new Material(GetComponent<Renderer>().sharedMaterial);

		keyColor = FieldToUnlock.GetComponent<Field>().fieldColor;

		tempMaterial.color = GameManager.Instance().getColorFromGameColor(keyColor);     // setting up the key color
		
		GetComponent<Renderer>().sharedMaterial = tempMaterial;
	}

	void Update () {
	}
	
	public void PickupKeyAndUnlockField(){

		if(GameManager.Instance().heroColor != keyColor)	// check the right color (not really necessary)
		{
			return;
		}

		FieldToUnlock.GetComponent<Field>().UnlockField();
		
		// Destroys the parent, so the key must sit as a child of its pickup root object.
		Destroy(transform.parent.gameObject);
	}
	
	void OnDrawGizmos()
	{
		if(DrawGizmoLine)
		{
			Gizmos.color 	=  GameManager.Instance().getColorFromGameColor(keyColor); 
			if(FieldToUnlock)
			{   
				Gizmos.DrawLine(transform.position, FieldToUnlock.transform.position);
			}
		}
	}
}
