// Plain stand-in for TextMeshPro, which is not rebuilt here: a text component that keeps its text.
namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text;
    }
}
