using UnityEngine;

/// <summary>
/// The level's hero: its colour, its death, and what it meets on its way (colour changers, keys,
/// teleporters, the exit and the fields it bumps into).
/// </summary>
public class HeroManager : MonoBehaviour
{
	public static HeroManager Instance;

	public HeroState heroState;

	public float bumpTime = 0.5f;

	private GameColor _heroColor;
	private float bumpTimeLeft;

	public GameColor heroColor
	{
		get
		{
			return _heroColor;
		}
		set
		{
			_heroColor = value;
			GetComponentInChildren<Renderer>().sharedMaterial.color = GameManager.Instance().getColorFromGameColor(value);
		}
	}

	// The level's own setting is the one start colour.
	public GameColor heroStartColor
	{
		get
		{
			return LevelManager.Instance.DefaultHeroColor;
		}
	}

	void Awake ()
	{
		// The hero of the scene just loaded replaces the one of the scene before.
		HeroManager.Instance = this;
	}

	void Update ()
	{
		if(bumpTimeLeft > 0)
		{
			bumpTimeLeft -= Time.deltaTime;
			if(bumpTimeLeft <= 0)
			{
				SetBumped(false);
			}
		}
	}

	public void GameOver ()
	{
		heroState = HeroState.Dead;
		Joystick2Move joystick2Move = GetComponent<Joystick2Move>();
		if(joystick2Move)
		{
			joystick2Move.enabled = false;
		}
		Tap2Move tap2Move = GetComponent<Tap2Move>();
		if(tap2Move)
		{
			tap2Move.isEnabled = false;
		}
	}

	void OnTriggerEnter (Collider other)
	{
		ColorChanger colorChanger = other.GetComponent<ColorChanger>();
		if(colorChanger)
		{
			GameManager.Instance().heroColor = colorChanger.changerColor;
			CountColor(colorChanger.changerColor);
			GameManager.Instance().checkAchievements();
		}

		KeyPickup keyPickup = other.GetComponentInChildren<KeyPickup>();
		if(keyPickup)
		{
			keyPickup.PickupKeyAndUnlockField();
		}

		Teleporter teleporter = other.GetComponent<Teleporter>();
		if(teleporter && teleporter.teleporterColor == heroColor && !teleporter.JustCame)
		{
			// The hero lands on the destination, which must not send it straight back.
			transform.position = teleporter.destination.transform.position;
			teleporter.destination.GetComponent<Teleporter>().JustCame = true;
		}

		PortalExit portalExit = other.GetComponent<PortalExit>();
		if(portalExit)
		{
			GameManager.Instance().changeLevel(portalExit.nextLevelID);
		}

		Field_One_Way oneWay = other.GetComponent<Field_One_Way>();
		if(oneWay && !(oneWay.bCanIPass && Vector3.Dot(oneWay.arrowGameObject.transform.forward, transform.forward) > 0))
		{
			SetBumped(true);
		}
	}

	void OnTriggerExit (Collider other)
	{
		Teleporter teleporter = other.GetComponent<Teleporter>();
		if(teleporter)
		{
			teleporter.JustCame = false;
		}
	}

	// Only a solid field reaches the hero as a collision: another colour, or locked.
	void OnCollisionEnter (Collision collision)
	{
		if(collision.gameObject.GetComponent<Field>())
		{
			SetBumped(true);
		}
	}

	void SetBumped (bool bumped)
	{
		bumpTimeLeft = bumped ? bumpTime : 0;
		Joystick2Move joystick2Move = GetComponent<Joystick2Move>();
		if(joystick2Move)
		{
			joystick2Move.bumped = bumped;
		}
		Tap2Move tap2Move = GetComponent<Tap2Move>();
		if(tap2Move)
		{
			tap2Move._controlState = bumped ? ControlState.Bumped : ControlState.WaitingForFirstTouch;
		}
		if(!bumped)
		{
			GetComponent<Rigidbody>().velocity = Vector3.zero;
		}
	}

	void CountColor (GameColor color)
	{
		ThePlayer thePlayer = GameManager.Instance().thePlayer;
		switch(color)
		{
			case GameColor.Blue:
				thePlayer.become_blue++;
				break;
			case GameColor.Green:
				thePlayer.become_green++;
				break;
			case GameColor.Orange:
				thePlayer.become_orange++;
				break;
			case GameColor.Purple:
				thePlayer.become_purple++;
				break;
			case GameColor.Red:
				thePlayer.become_red++;
				break;
			case GameColor.Yellow:
				thePlayer.become_yellow++;
				break;
		}
	}
}
