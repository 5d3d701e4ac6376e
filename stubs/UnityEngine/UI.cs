// Stand-in for the Unity engine, not Unity's code: the UI components the game's scripts set.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text;
    }
}
