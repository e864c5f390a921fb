// Stand-in for the Unity engine's UI (UnityEngine.UI): what a text, an image and a slider would
// show, kept as state.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour { }

    public class Slider : Behaviour
    {
        public float minValue;
        public float maxValue = 1f;
        float current;

        public float value
        {
            get { return current; }
            set { current = value < minValue ? minValue : value > maxValue ? maxValue : value; }
        }
    }
}
