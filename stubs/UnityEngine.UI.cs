// Stand-in for the Unity engine's UI: Text, Slider, Button and Image, and the pointer event data of
// UnityEngine.EventSystems. Nothing is drawn.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Image : MonoBehaviour
    {
    }

    /// <summary>
    /// The value is kept between minValue and maxValue; onValueChanged is called when it changes.
    /// </summary>
    public class Slider : MonoBehaviour
    {
        float min, max = 1, current;
        public Action<float> onValueChanged;

        public float minValue { get { return min; } set { min = value; this.value = current; } }
        public float maxValue { get { return max; } set { max = value; this.value = current; } }

        public float value
        {
            get { return current; }
            set
            {
                float v = Mathf.Clamp(value, min, max);
                if (v == current)
                    return;
                current = v;
                if (onValueChanged != null)
                    onValueChanged(v);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }
}
