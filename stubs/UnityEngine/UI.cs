// Engine stand-in: plain replacements for the engine's UI components (Text, Image, Slider, Toggle,
// Button). They draw nothing; each keeps the values set on it so that a host or a test can read them.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material;
        public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    /// <summary>The value stays within minValue and maxValue; normalizedValue maps onto that range.</summary>
    public class Slider : Selectable
    {
        float min;
        float max = 1;
        float current;

        public float minValue { get { return min; } set { min = value; this.value = current; } }
        public float maxValue { get { return max; } set { max = value; this.value = current; } }
        public float value { get { return current; } set { current = Mathf.Clamp(value, min, max); } }

        public float normalizedValue
        {
            get { return max == min ? 0 : (current - min) / (max - min); }
            set { this.value = min + (max - min) * value; }
        }
    }
}
