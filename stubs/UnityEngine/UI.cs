// Stand-in for the Unity engine (not Unity itself): the UI components the scripts set; nothing is
// drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0, 0, 0);
        public int fontSize = 14;
    }

    public class Slider : Behaviour
    {
        float current;
        internal float minValue;
        public float maxValue = 1;

        public float value
        {
            get => current;
            set => current = System.Math.Clamp(value, minValue, maxValue);
        }
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1);
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class Button : Behaviour { }
}
