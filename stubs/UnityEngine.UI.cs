// Stand-in for the Unity engine's UI: Text, Slider, Button and Image, and the pointer event data and
// the event trigger of UnityEngine.EventSystems. Nothing is drawn.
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
        /// <summary>The handler the scene wires, as the editor's On Click list.</summary>
        public Action onClick;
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

    /// <summary>Runs the handlers the scene gave it when a finger goes down on or comes up from its object.</summary>
    public class EventTrigger : MonoBehaviour
    {
        public Action pointerDown;
        public Action pointerUp;

        public void OnPointerDown(PointerEventData data)
        {
            if (pointerDown != null)
                pointerDown();
        }

        public void OnPointerUp(PointerEventData data)
        {
            if (pointerUp != null)
                pointerUp();
        }
    }
}
