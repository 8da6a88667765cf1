// Stand-in for the Unity engine's UI (not rebuilt): the widgets' values that src/ reads and sets;
// nothing is drawn.
using System;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : MonoBehaviour
	{
		float fill = 1;
		public Color color = Color.white;

		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
	}

	public class Slider : MonoBehaviour
	{
		float current;
		public float maxValue = 1;

		/// <summary>Kept between 0 and maxValue.</summary>
		public float value { get => current; set => current = Math.Max(0, Math.Min(maxValue, value)); }
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>A click reaches it on the collider under the pointer, seen from the main camera.</summary>
	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public class PointerEventData { }
}
