/*
 * Drives the engine model that lives in the static Engine, Input, GUI and AudioSource state. Begin
 * loads scene 0 and runs one frame. Each Execute then turns a typed command into input, clicks or
 * collisions and runs frames until no scene load is pending. Load empties the engine, has Scenes
 * build the menu or a level, then awakes the new objects. Frame advances time by FrameTime scaled
 * by Time.timeScale, calls the scripts' messages in a fixed order and loads any scene they asked
 * for. Screen prints each active object's shown state under a path in the form Find reads back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads the scenes that Scenes builds, runs frames at a steady frame
/// time, takes the typed commands and prints the screen.
/// </summary>
public class Host
{
	/// <summary>
	/// One frame before scaling; "wait 1" gives round(1 / 0.02) = 50 frames, 49 from its own loop
	/// and at least one from the settling loop after the switch.
	/// </summary>
	public const float FrameTime = 0.02f;

	/// <summary>
	/// Scenes reads these when it builds a scene: imgui picks the IMGUI menu and HUD, keyboard goes
	/// to Joystick2Move, and tap gives the hero Tap2Move instead.
	/// </summary>
	public bool imgui;
	public bool keyboard;
	public bool tap;

	/// <summary>
	/// Scaled time not yet spent on fixed steps; the remainder carries into the next frame.
	/// </summary>
	private float fixedTime;
	/// <summary>
	/// The collider the hero last met through walk, so that the next walk can first send it an
	/// exit.
	/// </summary>
	private Collider touching;

	/// <summary>Loads scene 0 and runs its first frame.</summary>
	public string Begin()
	{
		// This frame lets Start, Update and OnGUI run before the first screen is printed.
		Load(0);
		Frame();
		return Screen();
	}

	/// <summary>Keeps PlayerPrefs, as the engine does when the game ends.</summary>
	public void End()
	{
		PlayerPrefs.Save();
	}

	/// <summary>Runs one command, then frames until a scene asked for is running, and returns the screen.</summary>
	public string Execute(string line)
	{
		// The argument is the whole line after the first word, so a path with spaces such as "Main
		// Camera" stays in one piece; choose, axis, touch and wait read the split words instead.
		string[] words = line.Trim().Split(' ');
		string argument = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "click":
				Click(argument);
				break;
			case "choose":
				// "choose path 2" sets the Dropdown to option 2; this path cannot hold a space.
				Find(words[1]).GetComponent<Dropdown>().value = int.Parse(words[2], CultureInfo.InvariantCulture);
				break;
			case "axis":
				Input.axes[words[1]] = float.Parse(words[2], CultureInfo.InvariantCulture);
				break;
			case "press":
				Input.buttonsDown.Add(words[1]);
				break;
			case "touch":
				// The first touch starts finger 0; while it is down, later touches move it.
				PutFinger(new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)));
				break;
			case "lift":
				// Every finger keeps its position, is marked Ended and is numbered by its place in
				// the list.
				for (int i = 0; i < Input.touches.Count; i++)
					Input.touches[i] = new Touch { fingerId = i, position = Input.touches[i].position, phase = TouchPhase.Ended };
				break;
			case "walk":
				Walk(Find(argument).GetComponent<Collider>());
				break;
			case "wait":
				// "wait 0.5" is 25 frames; the count starts at 1 because the settling loop below
				// runs the last one. A quitting game stops the loop early.
				int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime);
				for (int i = 1; i < frames && !Application.quitting; i++)
					Frame();
				break;
			default:
				return "unknown command: " + words[0];
		}
		// Frame returns true only when it loaded a scene, so at least one frame runs here, plus
		// one more after each load, which lets the new scene start before the screen is taken.
		while (Frame() && !Application.quitting)
		{
		}
		// An IMGUI button acts while its frame is drawn: the next frame shows what it did.
		while (words[0] == "click" && GUI.drawn.Count > 0 && Frame() && !Application.quitting)
		{
		}
		return Screen();
	}

	/// <summary>One frame: Start, FixedUpdate at its fixed step, Update, root motion, coroutines, the services' answers, OnGUI; then a scene asked for.</summary>
	public bool Frame()
	{
		Engine.frameCount++;
		// With timeScale 0 the step is 0, so time stands still and no fixed step runs.
		float dt = FrameTime * Time.timeScale;
		Time.time += dt;
		Time.deltaTime = dt;
		Engine.StartPending();
		fixedTime += dt;
		// Runs as many fixed steps as the stored time holds; the tolerance keeps float rounding
		// from dropping a step. If fixedDeltaTime is 0.02 and timeScale is 0.5, dt is 0.01 and a
		// step runs every second frame.
		while (fixedTime >= Time.fixedDeltaTime - 0.0001f)
		{
			fixedTime -= Time.fixedDeltaTime;
			// FixedUpdate and body movement read the fixed step; Update gets the frame's step back
			// below.
			Time.deltaTime = Time.fixedDeltaTime;
			Engine.Broadcast("FixedUpdate");
			Engine.MoveBodies(Time.fixedDeltaTime);
		}
		Time.deltaTime = dt;
		Engine.Broadcast("Update");
		Engine.Animate(dt);
		Engine.StepCoroutines();
		Engine.RunAnswers();
		// Cleared before OnGUI so that drawn lists only this frame's controls.
		GUI.drawn.Clear();
		Engine.Broadcast("OnGUI");
		// A clicked IMGUI button is offered to one OnGUI pass only.
		GUI.click = null;
		Input.EndFrame();
		if (Engine.sceneToLoad < 0)
			return false;
		Load(Engine.sceneToLoad);
		return true;
	}

	private void Load(int index)
	{
		// Cleared first, so a load asked for while the new scene builds or awakes survives for the
		// next Frame.
		Engine.sceneToLoad = -1;
		Engine.UnloadScene();
		// The old scene's collider must not get an exit after the load.
		touching = null;
		Engine.loading = true;
		Engine.activeScene = index;
		if (index == 0)
			Scenes.Menu(this);
		else
			Scenes.Level(this, index);
		Engine.loading = false;
		Engine.AwakeAll();
	}

	/// <summary>Invokes the Button at the path or flips the Toggle there; else clicks the IMGUI button of that text.</summary>
	private void Click(string path)
	{
		// A Toggle is tried before a Button. With no object at the path, the path is taken as an
		// IMGUI button's text and is acted on in the next frame's OnGUI.
		GameObject target = Find(path);
		if (target != null && target.GetComponent<Toggle>() != null)
			target.GetComponent<Toggle>().isOn = !target.GetComponent<Toggle>().isOn;
		else if (target != null && target.GetComponent<Button>() != null)
			target.GetComponent<Button>().onClick.Invoke();
		else
			GUI.click = path;
	}

	private void PutFinger(Vector2 position)
	{
		if (Input.touches.Count == 0)
			Input.touches.Add(new Touch { position = position, phase = TouchPhase.Began });
		else
			Input.touches[0] = new Touch { position = position, phase = TouchPhase.Moved };
	}

	/// <summary>In place of physics: the hero leaves what it touched and meets the collider, as a trigger or a collision.</summary>
	private void Walk(Collider other)
	{
		// The hero's behaviours are gathered once, so each one gets every message below.
		MonoBehaviour[] hero = HeroManager.Instance.gameObject.components.OfType<MonoBehaviour>().ToArray();
		// The exit goes out before the enter, so leaving a teleporter clears its JustCame before
		// the next object is met; a solid collider gets no exit.
		if (touching && touching.isTrigger)
			foreach (MonoBehaviour mb in hero)
				Engine.Send(mb, "OnTriggerExit", touching);
		touching = other;
		// A trigger gets OnTriggerEnter with the collider itself; a solid one gets
		// OnCollisionEnter with a Collision built around it.
		foreach (MonoBehaviour mb in hero)
			if (other.isTrigger)
				Engine.Send(mb, "OnTriggerEnter", other);
			else
				Engine.Send(mb, "OnCollisionEnter", new Collision(other));
	}

	/// <summary>An object by its path of names from the scene's root; a name shared by siblings takes #n.</summary>
	public GameObject Find(string path)
	{
		// Each part is matched by Name among the active children of the last match, starting at
		// the active roots. If a part fails, the whole path is looked up as a plain name among all
		// active objects, so "click OKButton" takes the first active OKButton. Gives null when
		// that fails too.
		IEnumerable<GameObject> level = Engine.roots.Where(g => g.activeInHierarchy);
		GameObject found = null;
		foreach (string part in path.Split('/'))
		{
			found = level.FirstOrDefault(g => Name(g) == part);
			if (found == null)
				return Engine.AllObjects().FirstOrDefault(g => g.activeInHierarchy && g.name == path);
			level = found.transform.children.Select(c => c.gameObject).Where(g => g.activeInHierarchy);
		}
		return found;
	}

	private static string Name(GameObject go)
	{
		// Siblings count whether active or not, and n is the 1-based place: two roots named Text
		// become Text#1 and Text#2, while a lone Text keeps its name.
		List<GameObject> same = (go.transform.parent == null ? Engine.roots : go.transform.parent.children.Select(c => c.gameObject))
			.Where(g => g.name == go.name).ToList();
		return same.Count > 1 ? go.name + "#" + (same.IndexOf(go) + 1) : go.name;
	}

	private static string PathOf(GameObject go)
	{
		return go.transform.parent == null ? Name(go) : PathOf(go.transform.parent.gameObject) + "/" + Name(go);
	}

	/// <summary>The scene, the texts and controls of its active objects, the level's objects, IMGUI's controls and the sounds since the last screen.</summary>
	public string Screen()
	{
		var screen = new StringBuilder("scene " + Engine.activeScene + "\n");
		// One line for each shown component of each active object, prefixed by its path.
		foreach (GameObject go in Engine.AllObjects().Where(g => g.activeInHierarchy))
			foreach (string shown in Show(go))
				screen.Append(PathOf(go) + ": " + shown + "\n");
		foreach (string control in GUI.drawn)
			screen.Append(control + "\n");
		// Each sound is listed once, in first-played order, with xN when it played more than once:
		// click, click, timeIsUp gives "sounds: click x2, timeIsUp".
		if (AudioSource.played.Count > 0)
			screen.Append("sounds: " + string.Join(", ", AudioSource.played.Distinct()
				.Select(s => s + (AudioSource.played.Count(p => p == s) > 1 ? " x" + AudioSource.played.Count(p => p == s) : string.Empty))) + "\n");
		AudioSource.played.Clear();
		return screen.ToString().TrimEnd('\n');
	}

	private static IEnumerable<string> Show(GameObject go)
	{
		// Components are read in their order on the object, and one that matches no case adds
		// nothing. An AudioSource with no clip falls through to the later cases.
		foreach (Component c in go.components)
		{
			if (c is Text text)
				yield return text.text.Replace("\r\n", " ").Replace("\n", " ") + Tint(text.color);
			else if (c is Toggle toggle)
				yield return (toggle.isOn ? "on" : "off") + Tint(toggle.image.color);
			else if (c is Slider slider)
				yield return slider.value.ToString("0.0", CultureInfo.InvariantCulture) + "/" + slider.maxValue.ToString("0", CultureInfo.InvariantCulture)
					+ Tint(slider.fillRect.GetComponent<Image>().color);
			else if (c is Dropdown dropdown)
				yield return dropdown.options[dropdown.value].text;
			else if (c is AudioSource source && source.clip != null)
				yield return "music " + source.clip.name + (source.isPlaying ? " playing" : " stopped");
			else if (c is MainMenuHero)
				yield return "menu hero " + go.GetComponent<Animator>().currentState;
			else if (c is HeroManager hero)
				yield return Hero(hero);
			else if (c is Field field)
				yield return "field " + field.fieldColor + (field.GetComponent<Collider>().isTrigger ? " passable" : " solid") + (field.isLocked ? " locked" : string.Empty)
					+ (field.GetComponent<Renderer>().sharedMaterial.color.a < 1f ? " half transparent" : string.Empty);
			else if (c is Field_One_Way oneWay)
				yield return "one-way field " + oneWay.fieldColor + " along " + oneWay.arrowGameObject.transform.forward + (oneWay.bCanIPass ? " open" : " closed");
			else if (c is ColorChanger changer)
				yield return "colour changer " + changer.changerColor;
			else if (c is KeyPickup key)
				yield return "key " + key.FieldToUnlock.GetComponent<Field>().fieldColor;
			else if (c is Teleporter teleporter)
				yield return "teleporter " + teleporter.teleporterColor + " to " + teleporter.destination.name + (teleporter.JustCame ? " (just came)" : string.Empty);
			else if (c is PortalExit exit)
				yield return "exit to " + exit.nextLevelID;
			else if (c is Image && go.transform.parent != null && go.transform.parent.GetComponent<Button>() != null)
				yield return "image";
			else if (c is Joystick joystick)
				yield return "joystick zone x " + joystick.touchZone.x.ToString("0", CultureInfo.InvariantCulture) + " to " + (joystick.touchZone.x + joystick.touchZone.width).ToString("0", CultureInfo.InvariantCulture) + ", position " + joystick.position;
		}
	}

	private static string Tint(Color color)
	{
		return color == Color.white ? string.Empty : " (" + GUI.ColorName(color) + ")";
	}

	private static string Hero(HeroManager hero)
	{
		Animator anim = hero.GetComponent<Animator>();
		Tap2Move tap2Move = hero.GetComponent<Tap2Move>();
		Joystick2Move joystick2Move = hero.GetComponent<Joystick2Move>();
		// The hero must carry Tap2Move or Joystick2Move; each marks a bump in its own way.
		bool bumped = tap2Move ? tap2Move._controlState == ControlState.Bumped : joystick2Move.bumped;
		// Tap movement shows in the body's velocity, joystick movement in the Animator's Moving
		// flag.
		bool moving = tap2Move ? hero.GetComponent<Rigidbody>().velocity.magnitude > 0 : anim.GetBool("Moving");
		return "hero " + hero.heroColor + " at " + hero.transform.position + " facing " + hero.transform.forward
			+ (moving ? " moving" : string.Empty) + (bumped ? " bumped" : string.Empty)
			+ (anim.speed != 1f ? " speed " + anim.speed.ToString("0.0", CultureInfo.InvariantCulture) : string.Empty)
			+ (hero.heroState == HeroState.Alive ? " alive" : " dead");
	}
}
