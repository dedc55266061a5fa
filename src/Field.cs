/*
 * Shows a colored field that can be locked. Each frame it puts lockedTexture or unlockedTexture on
 * its own material copy; while unlocked it turns half transparent and a trigger when the hero's
 * color from GameManager equals fieldColor, and opaque and solid otherwise. UnlockField destroys
 * the whole GameObject.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Field : MonoBehaviour {

	public GameColor fieldColor;

	public bool isLocked;

	public Texture unlockedTexture;
	public Texture lockedTexture;

	private Material tempMaterial;
	// Use this for initialization
	void Start () {
		// Copying the shared material keeps texture and alpha changes off other objects that use
		// the original.
		tempMaterial = new Material(GetComponent<Renderer>().sharedMaterial);
		tempMaterial.color=GameManager.Instance().getColorFromGameColor(fieldColor);
		GetComponent<Renderer>().sharedMaterial =tempMaterial;
	}
	
	// Update is called once per frame
	void Update () {

		if(!isLocked){
			tempMaterial.mainTexture = unlockedTexture;
			GetComponent<Renderer>().sharedMaterial = tempMaterial;

			CheckColor();
		}else{
			tempMaterial.mainTexture = lockedTexture;
			GetComponent<Renderer>().sharedMaterial = tempMaterial;
		}

	}

	private void CheckColor(){
		Color tempColor;
		if(GameManager.Instance().heroColor == fieldColor){
			tempColor = GetComponent<Renderer>().sharedMaterial.color;
			tempColor.a = 0.5f;
			tempMaterial.color= tempColor;
			GetComponent<Renderer>().sharedMaterial = tempMaterial;
			GetComponent<Collider>().isTrigger=true;
		}else{
			tempColor = GetComponent<Renderer>().sharedMaterial.color;
			tempColor.a = 1f;
			tempMaterial.color= tempColor;
			GetComponent<Renderer>().sharedMaterial = tempMaterial;
			GetComponent<Collider>().isTrigger=false;
		}
	}

	public void UnlockField(){
		Destroy(gameObject);
	}
}
