/*
 * Colors a one-way field and its arrow to match fieldColor, then each frame makes both half
 * transparent with bCanIPass true when the hero's color from GameManager equals fieldColor, or
 * opaque with bCanIPass false otherwise. No collider is changed here; whether the hero may pass is
 * exposed only through that public flag. With ExecuteInEditMode this also runs in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Field_One_Way : MonoBehaviour {

	public GameColor fieldColor;

	
	public GameObject arrowGameObject;
	public GameObject fieldGameObject;

	private Material arrowGameObjectMaterial;
	private Material fieldGameObjectMaterial;
	// Use this for initialization
	void Start () {

		// Each child gets its own copy of its shared material, so alpha changes don't reach other
		// objects using the original.
		arrowGameObjectMaterial = new Material(arrowGameObject.GetComponent<Renderer>().sharedMaterial);
		fieldGameObjectMaterial = new Material(fieldGameObject.GetComponent<Renderer>().sharedMaterial);

		arrowGameObjectMaterial.color=GameManager.Instance().getColorFromGameColor(fieldColor);
		fieldGameObjectMaterial.color=GameManager.Instance().getColorFromGameColor(fieldColor);

		arrowGameObject.GetComponent<Renderer>().sharedMaterial= arrowGameObjectMaterial;
		fieldGameObject.GetComponent<Renderer>().sharedMaterial= fieldGameObjectMaterial;
	}
	
	// Update is called once per frame
	void Update () {

		CheckColor();
	}
	/// <summary>
	/// Rewritten on every Update by CheckColor, so a value set from elsewhere lasts only until the
	/// next frame.
	/// </summary>
	public bool bCanIPass;
	private void CheckColor(){
		Color tempArrowColor,tempFieldColor;
		if(GameManager.Instance().heroColor == fieldColor){
			// Only alpha changes; the RGB values come from the copied material and keep the color
			// set in Start.
			tempArrowColor = arrowGameObject.GetComponent<Renderer>().sharedMaterial.color;
			tempArrowColor.a = 0.5f;

			tempFieldColor = fieldGameObject.GetComponent<Renderer>().sharedMaterial.color;
			tempFieldColor.a = 0.5f;

			arrowGameObjectMaterial.color= tempArrowColor;
			fieldGameObjectMaterial.color= tempFieldColor;

			arrowGameObject.GetComponent<Renderer>().sharedMaterial = arrowGameObjectMaterial;
			fieldGameObject.GetComponent<Renderer>().sharedMaterial = fieldGameObjectMaterial;

			bCanIPass=true;
		}else{
			tempArrowColor = arrowGameObject.GetComponent<Renderer>().sharedMaterial.color;
			tempArrowColor.a = 1f;
			
			tempFieldColor = fieldGameObject.GetComponent<Renderer>().sharedMaterial.color;
			tempFieldColor.a = 1f;
			
			arrowGameObjectMaterial.color= tempArrowColor;
			fieldGameObjectMaterial.color= tempFieldColor;
			
			arrowGameObject.GetComponent<Renderer>().sharedMaterial = arrowGameObjectMaterial;
			fieldGameObject.GetComponent<Renderer>().sharedMaterial = fieldGameObjectMaterial;

			bCanIPass=false;
		}
	}
}
