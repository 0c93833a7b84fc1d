// Plain stand-in for Unity's UI module (UnityEngine.UI): the parts of Text, Image and Button that
// the scripts use.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public class Button : Component {
	}
}
