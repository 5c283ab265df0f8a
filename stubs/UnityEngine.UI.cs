// Stand-in for Unity's UI (UnityEngine.UI): the parts of Image, Text and Button that the project uses.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color;

        // Unity sizes the image's rectangle to its sprite; nothing is drawn here.
        public void SetNativeSize()
        {
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
    }
}
