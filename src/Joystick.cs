using UnityEngine;

/// <summary>
/// The on-screen joystick: a square touch zone in a bottom corner, on GameManager's joystickSide.
/// A finger in the zone sets position from its offset to the zone's centre, held inside the
/// boundary; with no finger there, position is zero.
/// </summary>
public class Joystick : MonoBehaviour
{
	public Vector2 position;

	public Rect touchZone;

	public Boundary boundary = new Boundary { min = new Vector2(-1, -1), max = new Vector2(1, 1) };

	void Start ()
	{
		calculateSizeAndPosition();
	}

	public void calculateSizeAndPosition ()
	{
		// A third of the screen's height wide, a twentieth of it from the corner.
		float size = Screen.height / 3f;
		float margin = Screen.height / 20f;
		float x = (GameManager.Instance().joystickSide == JoystickSide.Left) ? margin : Screen.width - margin - size;
		touchZone = new Rect(x, margin, size, size);
	}

	void Update ()
	{
		position = Vector2.zero;
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && touchZone.Contains(touch.position))
			{
				Vector2 offset = (touch.position - touchZone.center) / (touchZone.width / 2);
				position = new Vector2(Mathf.Clamp(offset.x, boundary.min.x, boundary.max.x), Mathf.Clamp(offset.y, boundary.min.y, boundary.max.y));
			}
		}
	}
}
