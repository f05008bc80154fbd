// Stand-in for Unity's UI Button (not Unity's code): the host presses it by calling the public
// method it is wired to, and only while it is interactable.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
