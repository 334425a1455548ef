// Stand-in for Unity's UI package (UnityEngine.UI): the components' values only, nothing is drawn
// and nothing takes input; the example sets what a player's input would.
using System;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Toggle : MonoBehaviour
    {
        public bool interactable = true;
        public bool isOn;
    }

    public class Slider : MonoBehaviour
    {
        public float minValue, maxValue = 1;
        float current;

        public float value
        {
            get { return current; }
            set { current = Math.Clamp(value, minValue, maxValue); }
        }
    }

    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
    }
}
