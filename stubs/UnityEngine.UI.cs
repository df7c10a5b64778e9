// Stand-in for Unity UI (UnityEngine.UI): the text and image components the scripts set.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount = 1;
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }
}
