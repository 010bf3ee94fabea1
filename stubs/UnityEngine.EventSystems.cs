// Engine stand-in: the drag handlers of UnityEngine.EventSystems, which the host calls.
namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IBeginDragHandler
	{
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}
}
