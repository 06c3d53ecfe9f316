// Stand-in for Unity's UI module: the text, bar and button members that src/ and the example use.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1f;
	}

	public class Button : Behaviour
	{
		// What the scene wires to the button's click.
		public Action onClick;

		// The event system's part: a press reaches onClick only while the button is shown and enabled.
		public bool Click()
		{
			if (!enabled || !gameObject.activeInHierarchy)
				return false;
			onClick();
			return true;
		}
	}
}
