// Stand-in for the game engine's UI and events (UnityEngine.UI, UnityEngine.Events): texts,
// buttons, sliders, input fields and the grid layout, with only the members that src/ and
// example/ use. An event keeps the calls that a scene wires (copied with the object) and the
// listeners added at run time.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[Serializable]
	public class PersistentCall
	{
		public Object target;
		public string methodName;
		public string argument;
	}

	[Serializable]
	public class UnityEventBase
	{
		public List<PersistentCall> calls = new List<PersistentCall>();

		/// <summary>Wires a call as a scene does: the method by name on the target, with an optional argument.</summary>
		public void AddPersistentListener(Object target, string methodName, string argument = null)
		{
			calls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
		}

		protected void InvokeCalls()
		{
			foreach (PersistentCall p in calls.ToArray())
			{
				if (!p.target) continue;
				if (p.target is Component c) Engine.Call(c, p.methodName, p.argument);
				else
				{
					var m = typeof(GameObject).GetMethod(p.methodName);
					m.Invoke(p.target, new[] { Convert.ChangeType(p.argument, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
				}
			}
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		[NonSerialized] List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke()
		{
			InvokeCalls();
			foreach (UnityAction a in listeners.ToArray()) a();
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void Invoke(T0 arg0) { InvokeCalls(); }
	}
}

namespace UnityEngine
{
	[Serializable]
	public class RectTransform
	{
		public Rect rect;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class InputField : Behaviour
	{
		public string text = string.Empty;
	}

	public class Button : Behaviour
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Behaviour
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float> { }

		public float maxValue = 1f;
		public SliderEvent onValueChanged = new SliderEvent();
		[SerializeField] float m_Value;

		/// <summary>Setting a new value sends onValueChanged.</summary>
		public float value
		{
			get { return m_Value; }
			set
			{
				float v = Math.Clamp(value, 0f, maxValue);
				if (v == m_Value) return;
				m_Value = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class GridLayoutGroup : MonoBehaviour
	{
		public Vector2 spacing;
		public Vector2 cellSize;
		public RectOffset padding = new RectOffset();
		public RectTransform rectTransform = new RectTransform();

		public virtual void CalculateLayoutInputHorizontal() { }
	}
}
