// Stand-in for Unity's UI components: what the scripts set on them, and the click that the player
// sends to a button.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public float fillAmount = 1f;
		public Sprite sprite;
	}

	public class Button : Component
	{
		public bool interactable = true;
		public Action onClick;
	}
}
