using UnityEngine;

/// <summary>
/// Gives the hero that passes through it its colour; HeroManager makes the change.
/// </summary>
public class ColorChanger : MonoBehaviour
{
	public GameColor changerColor;

	private Material tempMaterial;

	void Start ()
	{
		// A copy, as Teleporter makes, so the tint does not recolour other objects.
		tempMaterial = new Material(GetComponent<Renderer>().sharedMaterial);
		tempMaterial.color = GameManager.Instance().getColorFromGameColor(changerColor);
		GetComponent<Renderer>().sharedMaterial = tempMaterial;
	}
}
