// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events): the widgets' state only. No event
// fires by itself: the host calls the handler that Unity's inspector would have wired.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call) { listeners.Add (call); }

		public void Invoke ()
		{
			foreach (UnityAction call in listeners.ToArray ())
				call ();
		}

		internal UnityEvent Copy ()
		{
			UnityEvent copy = new UnityEvent ();
			copy.listeners.AddRange (listeners);
			return copy;
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public UnityEvent onClick = new UnityEvent ();

		// Each copy gets its own click event.
		internal override Component CopyFor (GameObject owner)
		{
			Button copy = (Button)base.CopyFor (owner);
			copy.onClick = onClick.Copy ();
			return copy;
		}
	}

	public class Toggle : Selectable
	{
		/// <summary>
		/// Only a field here; in Unity, setting isOn fires onValueChanged and the group turns the
		/// other toggles off.
		/// </summary>
		public bool isOn;
		public ToggleGroup group;
	}

	public class ToggleGroup : MonoBehaviour
	{
	}

	public class Dropdown : Selectable
	{
		public class OptionData
		{
			public string text;

			public OptionData (string text) { this.text = text; }
		}

		public List<OptionData> options = new List<OptionData> ();
		/// <summary>
		/// Unity clamps value to the options and fires onValueChanged; here it only stores.
		/// </summary>
		public int value;

		public void AddOptions (List<string> optionNames)
		{
			foreach (string optionName in optionNames)
				options.Add (new OptionData (optionName));
		}
	}

	public class InputField : Selectable
	{
		public string text = string.Empty;
	}

	public class HorizontalLayoutGroup : MonoBehaviour
	{
		public float spacing;
		public RectOffset padding = new RectOffset ();
	}
}
