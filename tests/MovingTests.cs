/*
 * Moves the hero by keyboard axes, by a finger on the on-screen joystick and by tap-to-walk
 * (host.keyboard and host.tap choose the input), and checks position, facing and the joystick's
 * zone and output. HeroAt and Stick look their objects up again on each access. Touches are screen
 * pixels. The right-hand joystick zone is the 360 px square starting at (1506, 54), so its centre
 * is (1686, 234).
 */
using UnityEngine;
using Xunit;

public class MovingTests : GameTest
{
	private string EnterFirstLevel()
	{
		OfflinePlayer();
		Start();
		return Do("click mainMenuPanel/StartGameButton", "click startGameMenuPanel/VeryEasyModeButton", "click levelsMenuPanel/LevelButton(Clone)#1");
	}

	private static Joystick Stick
	{
		get { return Find<Joystick>("Joystick"); }
	}

	private static Vector3 HeroAt
	{
		get { return HeroManager.Instance.transform.position; }
	}

	[Fact]
	public void TheKeyboardWalksTheHeroAndJumpWalksItFaster()
	{
		host.keyboard = true;
		EnterFirstLevel();
		// One second of Horizontal -1 turns the hero to -x and carries it 2 to 4 units left;
		// releasing the axes stops it where it stands.
		Assert.Contains("facing (-1.0, 0.0, 0.0) moving alive", Do("axis Horizontal -1", "wait 1"));
		Assert.InRange(HeroAt.x, -4f, -2f);
		Assert.Contains("facing (0.0, 0.0, -1.0) alive", Do("axis Horizontal 0", "axis Vertical -1", "axis Vertical 0"));
		Vector3 stopped = HeroAt;
		Do("wait 1");
		Assert.Equal(stopped, HeroAt);

		Do("axis Vertical -1");
		float z = HeroAt.z;
		// The distance covered during the Jump press divided by the distance in the next 0.02 s
		// step should be 1.5, the jump speed factor shown on screen.
		Assert.Contains("moving speed 1.5 alive", Do("press Jump"));
		float jumping = z - HeroAt.z;
		z = HeroAt.z;
		Do("wait 0.02");
		Assert.Equal(1.5f, jumping / (z - HeroAt.z), 3);
	}

	[Fact]
	public void AFingerOnTheJoystickWalksTheHeroItsWayAndOutsideItsZoneNot()
	{
		EnterFirstLevel();
		// (1776, 234) lies 90 px right of the zone centre, so the hero walks toward +x. A touch at
		// (1000, 300) is outside the zone and does not move it.
		Assert.Contains("facing (1.0, 0.0, 0.0) moving alive", Do("touch 1776 234", "wait 1"));
		Assert.InRange(HeroAt.x, 2f, 4f);
		Assert.Contains("facing (1.0, 0.0, 0.0) alive", Do("lift", "wait 0.1"));
		Vector3 stopped = HeroAt;
		Do("touch 1000 300", "wait 1");
		Assert.Equal(stopped, HeroAt);

		Do("lift", "click PauseToggle", "click optionsMenuPanel/Panel/joystickButton", "click optionsMenuPanel/Panel/resumeGameButton");
		// After switching sides, the zone is 54 to 414 px, so (1686, 324) is outside it. (234,
		// 324) is 90 px above the new centre (234, 234), which walks the hero toward +z.
		Assert.Contains("facing (1.0, 0.0, 0.0) alive", Do("touch 1686 324", "wait 0.1"));
		Assert.Contains("facing (0.0, 0.0, 1.0) moving alive", Do("lift", "touch 234 324", "wait 0.1"));
		Assert.True(HeroAt.z > stopped.z);
	}

	[Fact]
	public void TapWalksTheHeroToTheFingerAndStopsWithinOneUnit()
	{
		host.tap = true;
		EnterFirstLevel();
		Do("touch 1460 540", "wait 0.1");
		float x = HeroAt.x;
		Assert.Contains("facing (1.0, 0.0, 0.0)", Do("wait 0.1"));
		Assert.True(HeroAt.x > x);

		Do("wait 2");
		// Expected x = camera height * (1460 - 960) / 540 * 0.57735 ≈ camera height * 0.5346,
		// clamped to 0–10. The hero must stop within 0.01 of it.
		float target = Camera.main.transform.position.y * Mathf.Clamp((1460f - 960f) / 540f * 0.57735f, 0f, 10f);
		Assert.Equal(target, HeroAt.x, 2);
		Assert.True(HeroManager.Instance.GetComponent<Rigidbody>().velocity.magnitude < 0.1f);
	}

	[Fact]
	public void AHeroTappedOnStopsSoonAfterTheFingerIsLifted()
	{
		host.tap = true;
		EnterFirstLevel();
		Do("touch 1460 540", "wait 0.3", "lift");
		float x = HeroAt.x;
		Do("wait 3");
		Assert.InRange(HeroAt.x - x, 0f, 3f);
		// Lifting the finger halts the hero within 3 units and leaves its velocity at exactly
		// zero.
		Assert.Equal(Vector3.zero, HeroManager.Instance.GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void ATapCloserThanTheMinimumDistanceKeepsTheOldTarget()
	{
		host.tap = true;
		EnterFirstLevel();
		Do("touch 1460 540", "wait 0.3");
		Vector3 hero = HeroAt;
		// The tap position inverts the formula above with 17 as the height factor, which puts it
		// on the hero itself, closer than the minimum distance. The hero therefore keeps walking
		// to the first target and moves on by more than 0.5.
		Do("touch " + (960f + hero.x / 17f / 0.57735f * 540f) + " 540", "wait 0.2");
		Assert.True(HeroAt.x > hero.x + 0.5f);
	}

	[Fact]
	public void TheJoystickZoneIsInTheBottomCornerOfItsSide()
	{
		EnterFirstLevel();
		Assert.Equal(new Rect(1506f, 54f, 360f, 360f), Stick.touchZone);
		Game.joystickSide = JoystickSide.Left;
		Stick.calculateSizeAndPosition();
		Assert.Equal(new Rect(54f, 54f, 360f, 360f), Stick.touchZone);
	}

	[Fact]
	public void TheJoystickGivesTheFingersOffsetHeldInsideItsBoundaryAndZeroOutsideItsZone()
	{
		EnterFirstLevel();
		Do("touch 1776 324");
		// (1776, 324) is (90, 90) px from the centre of a zone half 180 px wide, giving 90 / 180 =
		// 0.5 on each axis.
		Assert.Equal(new Vector2(0.5f, 0.5f), Stick.position);

		Stick.boundary.max = new Vector2(0.25f, 0.25f);
		// (1865, 413) would be near (1, 1), but the output is held at the lowered boundary of
		// 0.25.
		Do("touch 1865 413");
		Assert.Equal(new Vector2(0.25f, 0.25f), Stick.position);

		Do("touch 1000 300");
		Assert.Equal(Vector2.zero, Stick.position);
	}
}
