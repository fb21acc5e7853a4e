// Stand-in for Unity's UI (UnityEngine.UI): a text label, and a button whose tap runs its handler.
using System;

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
		public Color color = Color.black;
	}

	public class Button : Component {
		public bool enabled = true;
		public Action onClick;

		// A tap on a button whose object is inactive, or that is not enabled, does nothing.
		public void OnPointerClick(){
			if (enabled && gameObject.activeInHierarchy) onClick();
		}
	}
}
