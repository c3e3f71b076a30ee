// Stand-in for Unity's UI components (UnityEngine.UI; Unity can't be had here): nothing is drawn; labels,
// images and input fields keep what the game puts in them.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class InputField : Component
    {
        public string text = "";
    }
}
