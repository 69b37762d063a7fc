// Stand-in for the Unity engine (UnityEngine.EventSystems): not Unity's code. There is no input here:
// a test or the start calls OnPointerClick itself.
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData { }
}
