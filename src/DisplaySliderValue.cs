using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Display slider value as text.
/// Slider - Source of value.
/// Text - Target UI text.
/// Format - Format string to display with {0} for the min, {1} for the current 
/// value and {2} for the max.
/// </summary>
public class DisplaySliderValue : MonoBehaviour
{
    public Slider slider;

    [Tooltip("Use standard C# string.format with :\n{0} for the min, \n" +
        "{1} for the current value, \n" +
        "{2} for the max.")]
    public string format;

    public Text text;

    void Start()
    {
        RefreshDisplay();
    }

    public void RefreshDisplay()
    {
        // Example: the format "{1}/{2}" with value 3 and max 10 shows "3/10".
        text.text = string.Format(format, slider.minValue, slider.value, slider.maxValue);
    }
}
