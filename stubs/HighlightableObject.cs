// Stand-in for the Highlighting System's HighlightableObject: it draws nothing, and keeps whether
// the part flashes and with what.
using UnityEngine;

public class HighlightableObject : MonoBehaviour
{
    public bool flashing { get; private set; }
    public Color flashingStartColor { get; private set; }
    public Color flashingEndColor { get; private set; }
    public float flashingFrequency { get; private set; }

    public void FlashingOn(Color color1, Color color2, float freq)
    {
        flashing = true;
        flashingStartColor = color1;
        flashingEndColor = color2;
        flashingFrequency = freq;
    }

    public void FlashingOff()
    {
        flashing = false;
    }
}
