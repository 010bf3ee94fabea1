// Engine stand-in: the UI components of UnityEngine.UI that the scripts use, holding what they set.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class RawImage : MonoBehaviour
	{
		public Texture texture;
	}

	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();

		/// <summary>
		/// A copy gets a click event of its own, with no listeners.
		/// </summary>
		internal override Component CopyTo(GameObject owner)
		{
			Button copy = (Button)base.CopyTo(owner);
			copy.onClick = new UnityEvent();
			return copy;
		}
	}

	public class ScrollRect : MonoBehaviour
	{
		public float horizontalNormalizedPosition;
	}
}
