// Stand-in for Unity's UI and in-app purchasing modules (Unity can't run here): the texts and
// images print what they show.
namespace UnityEngine.UI {

	public class Image : Behaviour {
		private Sprite current;
		private float fill = 1;

		public Sprite sprite {
			get { return current; }
			set { current = value; Debug.Log(name + " sprite " + value); }
		}

		public float fillAmount {
			get { return fill; }
			set { fill = value; Debug.Log(name + " fill " + value); }
		}

		public void SetNativeSize() { }
	}

	public class Text : Behaviour {
		private string shown;

		public string text {
			get { return shown; }
			set { shown = value; Debug.Log(name + " text " + value); }
		}
	}

	public class Button : Behaviour { }
}

namespace UnityEngine.Purchasing { }
