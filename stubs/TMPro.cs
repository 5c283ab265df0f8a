// Stand-in for TextMesh Pro (TMPro): a text in the world.
namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component
    {
        public string text = "";
    }
}
