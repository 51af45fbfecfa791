// Stand-in for Unity's events and UI components: the host shows them and taps the buttons.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	/// <summary>
	/// Listeners run in the order added; unlike Unity's UnityEvent, no listener can be removed
	/// here.
	/// </summary>
	public class UnityEvent
	{
		readonly List<Action> listeners = new List<Action>();

		public void AddListener(Action call)
		{
			listeners.Add(call);
		}

		public void Invoke()
		{
			listeners.ForEach(l => l());
		}
	}

	public class UnityEvent<T0>
	{
		readonly List<Action<T0>> listeners = new List<Action<T0>>();

		public void AddListener(Action<T0> call)
		{
			listeners.Add(call);
		}

		public void Invoke(T0 arg)
		{
			listeners.ForEach(l => l(arg));
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent : UnityEvent
		{
		}
	}

	public class InputField : Behaviour
	{
		public string text = "";
		public SubmitEvent onEndEdit = new SubmitEvent();

		public class SubmitEvent : UnityEvent<string>
		{
		}
	}
}
