// Stand-in for UnityEngine's built-in components and assets: Camera, Renderer, Material,
// colliders, Rigidbody, Physics (a floor at y = 0 and no more), Animator (with root motion),
// audio, textures, Gizmos and the script attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				GameObject go = Engine.AllObjects().FirstOrDefault(o => o.activeInHierarchy && o.tag == "MainCamera" && o.GetComponent<Camera>() != null);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>The camera looks straight down, the screen's up being the world's +z.</summary>
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float halfHeight = Screen.height / 2f;
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			var direction = new Vector3((pos.x - Screen.width / 2f) / halfHeight * tan, -1f, (pos.y - halfHeight) / halfHeight * tan);
			return new Ray(transform.position, direction);
		}
	}

	public static class Physics
	{
		/// <summary>Meets the floor, the plane y = 0.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			if (ray.direction.y * ray.origin.y >= 0f)
				return false;
			hitInfo.point = ray.origin + ray.direction * (-ray.origin.y / ray.direction.y);
			return true;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;

		internal Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Renderer : Component
	{
		public Material sharedMaterial = new Material();

		public Material material
		{
			get { return sharedMaterial; }
			set { sharedMaterial = value; }
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class CapsuleCollider : Collider
	{
	}

	public class Collision
	{
		public Collider collider { get; private set; }

		public GameObject gameObject
		{
			get { return collider.gameObject; }
		}

		internal Collision(Collider collider)
		{
			this.collider = collider;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public struct AnimatorStateInfo
	{
		public int fullPathHash { get; internal set; }
	}

	/// <summary>
	/// Parameters, speed and the current state. A bool that turns true plays the state of that
	/// name once, for its length, when the host gave one; otherwise the default state plays.
	/// While a state's bool is on, a speed the host gave it moves the object along its forward.
	/// </summary>
	public class Animator : Behaviour
	{
		internal Dictionary<string, bool> bools = new Dictionary<string, bool>();
		internal Dictionary<string, float> stateLengths = new Dictionary<string, float>();
		internal Dictionary<string, float> stateSpeeds = new Dictionary<string, float>();
		internal string defaultState = "Idle";
		private string playing;
		private float playingUntil;

		public float speed { get; set; } = 1f;

		internal string currentState
		{
			get { return playing != null && Time.time < playingUntil ? playing : defaultState; }
		}

		public static int StringToHash(string name)
		{
			int hash = 17;
			foreach (char c in name)
				hash = hash * 31 + c;
			return hash;
		}

		public bool GetBool(string name)
		{
			return bools.TryGetValue(name, out bool value) && value;
		}

		public void SetBool(string name, bool value)
		{
			if (value && !GetBool(name) && stateLengths.ContainsKey(name))
			{
				playing = name;
				playingUntil = Time.time + stateLengths[name] / speed;
			}
			bools[name] = value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { fullPathHash = StringToHash("Base Layer." + currentState) };
		}

		public bool IsInTransition(int layerIndex)
		{
			return false;
		}

		internal void Move(float step)
		{
			foreach (KeyValuePair<string, float> state in stateSpeeds)
				if (GetBool(state.Key))
					transform.position += transform.forward * (state.Value * speed * step);
		}
	}

	public sealed class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	/// <summary>Keeps the names of the clips played since the host last read them.</summary>
	public class AudioSource : Behaviour
	{
		internal static List<string> played = new List<string>();

		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }

		/// <summary>With no clip, plays nothing, as the engine does.</summary>
		public void Play()
		{
			if (clip == null)
				return;
			isPlaying = true;
			played.Add(clip.name);
		}

		public void Pause()
		{
			isPlaying = false;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
		{
			if (clip)
				played.Add(clip.name);
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public sealed class GUITexture : Behaviour
	{
	}

	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}

		public static void DrawSphere(Vector3 center, float radius)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}
}
