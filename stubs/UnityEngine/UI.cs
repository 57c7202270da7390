// Stand-in for Unity's UI: RectTransform and CanvasRenderer (UnityEngine) and UnityEngine.UI's graphics (Image, Text) and controls (Button, Slider, Toggle, InputField).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	// The pivot sits at anchoredPosition from the anchors' reference point in the parent's rect; with the default
	// centred anchors under a centred parent, anchoredPosition is localPosition's x and y.
	public class RectTransform : Transform
	{
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta = new Vector2(100, 100);

		Vector2 AnchorReference()
		{
			if (!(parent is RectTransform p)) return Vector2.zero;
			Rect r = p.rect;
			return new Vector2(r.x + (anchorMin.x + (anchorMax.x - anchorMin.x) * pivot.x) * r.width,
				r.y + (anchorMin.y + (anchorMax.y - anchorMin.y) * pivot.y) * r.height);
		}
		public Vector2 anchoredPosition
		{
			get { return (Vector2)localPosition - AnchorReference(); }
			set { Vector2 a = AnchorReference(); localPosition = new Vector3(value.x + a.x, value.y + a.y, localPosition.z); }
		}
		public Vector3 anchoredPosition3D
		{
			get { Vector2 a = anchoredPosition; return new Vector3(a.x, a.y, localPosition.z); }
			set { anchoredPosition = value; localPosition = new Vector3(localPosition.x, localPosition.y, value.z); }
		}
		public Rect rect
		{
			get
			{
				Vector2 size = sizeDelta;
				if (parent is RectTransform p)
				{
					Rect pr = p.rect;
					size += new Vector2((anchorMax.x - anchorMin.x) * pr.width, (anchorMax.y - anchorMin.y) * pr.height);
				}
				return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
			}
		}
	}

	public class CanvasRenderer : Component
	{
		Material material;
		Texture texture;
		public void SetMaterial(Material material, Texture texture) { this.material = material; this.texture = texture; }
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		static Material defaultMaterial;
		public static Material defaultGraphicMaterial { get { return defaultMaterial ?? (defaultMaterial = new Material(Shader.Find("UI/Default"))); } }
		public Color color { get; set; } = Color.white;
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		float fill = 1f;
		public Sprite sprite { get; set; }
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
		public virtual bool IsInteractable() { return interactable; }
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
		/// <summary>
		/// eventData is ignored, so any pointer button clicks here, unlike Unity's Button, which
		/// reacts only to the left button.
		/// </summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (IsActive() && IsInteractable()) onClick.Invoke();
		}
	}

	public class Slider : Selectable
	{
		[Serializable] public class SliderEvent : UnityEvent<float> { }
		float min, max = 1f, val;
		public SliderEvent onValueChanged { get; set; } = new SliderEvent();

		public float minValue { get { return min; } set { if (min != value) { min = value; Set(val); } } }
		public float maxValue { get { return max; } set { if (max != value) { max = value; Set(val); } } }
		public virtual float value { get { return val; } set { Set(value); } }

		protected virtual void Set(float input)
		{
			float v = Mathf.Clamp(input, min, max);
			if (val == v) return;
			val = v;
			onValueChanged.Invoke(v);
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }
		bool on;
		public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				onValueChanged.Invoke(on);
			}
		}
		/// <summary>
		/// eventData is ignored, so any pointer button flips the toggle here, unlike Unity's
		/// Toggle, which reacts only to the left button.
		/// </summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (IsActive() && IsInteractable()) isOn = !isOn;
		}
	}

	public class InputField : Selectable
	{
		[Serializable] public class OnChangeEvent : UnityEvent<string> { }
		string txt = "";
		public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

		public string text
		{
			get { return txt; }
			set
			{
				if (txt == value) return;
				txt = value ?? "";
				onValueChanged.Invoke(txt);
			}
		}
	}
}
