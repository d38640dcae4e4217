// Stand-in for Unity's UI: buttons with their click event, texts and images. Click is the
// player's click, which a locked or hidden button ignores.
using System;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		Action calls;
		public void AddListener(Action call) { calls += call; }
		public void Invoke() { calls?.Invoke(); }
	}
}

namespace UnityEngine.UI
{
	public class Button : Component
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
		public bool interactable = true;
		public void Click() { if (interactable && gameObject.activeSelf) onClick.Invoke(); }
	}

	public class Text : Component
	{
		public string text;
		public Color color;
	}

	public class Image : Component { }
}
