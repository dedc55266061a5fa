// Stand-in for UnityEngine.UI (Text, Image, Button, Toggle, Slider, Dropdown),
// UnityEngine.Events (UnityEvent and its listeners) and UnityEngine.SceneManagement.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		/// <summary>The same listeners in a list of the copy's own.</summary>
		internal abstract UnityEventBase Copy();
	}

	public class UnityEvent : UnityEventBase
	{
		private List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			calls.Add(call);
		}

		public void Invoke()
		{
			foreach (UnityAction call in calls.ToArray())
				call();
		}

		internal override UnityEventBase Copy()
		{
			var copy = (UnityEvent)MemberwiseClone();
			copy.calls = new List<UnityAction>(calls);
			return copy;
		}
	}

	public abstract class UnityEvent<T0> : UnityEventBase
	{
		private List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call)
		{
			calls.Add(call);
		}

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in calls.ToArray())
				call(arg0);
		}

		internal override UnityEventBase Copy()
		{
			var copy = (UnityEvent<T0>)MemberwiseClone();
			copy.calls = new List<UnityAction<T0>>(calls);
			return copy;
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = string.Empty;
	}

	public class Image : Graphic
	{
	}

	public class Selectable : Behaviour
	{
		public Image image { get; set; }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		private bool on;

		public Graphic graphic;
		public ToggleEvent onValueChanged = new ToggleEvent();

		/// <summary>A change calls the listeners.</summary>
		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Slider : Selectable
	{
		private float current;

		public RectTransform fillRect { get; set; }
		public float minValue { get; set; }
		public float maxValue { get; set; } = 1f;

		public float value
		{
			get { return current; }
			// Only clamps; unlike Unity's Slider, setting the value here raises no change event
			// and moves no fill rect.
			set { current = Mathf.Clamp(value, minValue, maxValue); }
		}
	}

	public class Dropdown : Selectable
	{
		public class OptionData
		{
			public string text { get; set; }

			public OptionData(string text)
			{
				this.text = text;
			}
		}

		public class DropdownEvent : UnityEvent<int>
		{
		}

		private int current;

		public List<OptionData> options { get; set; } = new List<OptionData>();
		public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

		/// <summary>A change calls the listeners.</summary>
		public int value
		{
			get { return current; }
			set
			{
				if (value == current || options.Count == 0)
					return;
				current = Mathf.RoundToInt(Mathf.Clamp(value, 0, options.Count - 1));
				onValueChanged.Invoke(current);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	/// <summary>A scene asked for is built by the host at the end of the frame.</summary>
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.sceneToLoad = sceneBuildIndex;
		}

		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = Engine.activeScene };
		}
	}
}
