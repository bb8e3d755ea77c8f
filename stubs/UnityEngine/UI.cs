// Stand-in for the Unity engine's UI components and its advertisements module (an empty namespace:
// mainmenu only names it in a using). Only the members that src/ calls.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.Advertisements
{
}
