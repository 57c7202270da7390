// Stand-in for UnityEngine.EventSystems: UIBehaviour, the pointer handler interfaces and event data, and a host helper that delivers pointer events.
using System.Linq;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

	public class BaseEventData { }
	public class PointerEventData : BaseEventData
	{
		public Vector2 position;
		public GameObject pointerPress;
	}

	// Host helper: kind is down, up, enter, exit or click. As Unity's event system does, down/up/click go to the
	// nearest object (itself, then its parents) with an active, enabled handler; enter/exit go to the object and
	// every parent. Returns whether any handler ran.
	public static class PointerEvents
	{
		static readonly string[] kinds = { "down", "up", "enter", "exit", "click" };
		public static bool Send(GameObject g, string kind, Vector2 position = default(Vector2))
		{
			if (!kinds.Contains(kind)) throw new System.ArgumentException("pointer event kind: " + kind);
			var data = new PointerEventData { position = position, pointerPress = g };
			bool bubble = kind != "enter" && kind != "exit", any = false;
			for (Transform t = g.transform; t != null && !(any && bubble); t = t.parent)
				foreach (var c in t.gameObject.GetComponents<IEventSystemHandler>())
				{
					if (!((Component)c).gameObject.activeInHierarchy || c is Behaviour b && !b.enabled) continue;
					try
					{
						if (kind == "down" && c is IPointerDownHandler d) { any = true; d.OnPointerDown(data); }
						else if (kind == "up" && c is IPointerUpHandler u) { any = true; u.OnPointerUp(data); }
						else if (kind == "enter" && c is IPointerEnterHandler e) { any = true; e.OnPointerEnter(data); }
						else if (kind == "exit" && c is IPointerExitHandler x) { any = true; x.OnPointerExit(data); }
						else if (kind == "click" && c is IPointerClickHandler k) { any = true; k.OnPointerClick(data); }
					}
					catch (System.Exception ex) { Engine.LogException(ex); }
				}
			return any;
		}
	}
}
