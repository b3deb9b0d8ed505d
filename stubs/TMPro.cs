// Stand-in for TextMesh Pro (namespace TMPro), which is not rebuilt here: texts, input fields,
// fonts and the dropdown with only the members the flyer editor's scripts and its host call.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : Object
    {
    }

    public enum FontStyles { Normal = 0, Bold = 1 }

    public class TextMeshProUGUI : Graphic
    {
        public string text = "";
        public float fontSize = 36;
        public TMP_FontAsset font;
        public FontStyles fontStyle;
    }

    /// <summary>
    /// Setting text also sets the text component, and the placeholder shows only while the text
    /// is empty.
    /// </summary>
    public class TMP_InputField : Behaviour
    {
        string current = "";
        public TextMeshProUGUI textComponent;
        public Graphic placeholder;

        public string text
        {
            get { return current; }
            set
            {
                current = value;
                textComponent.text = value;
                placeholder.enabled = value == "";
            }
        }
    }

    /// <summary>
    /// Setting value runs onValueChanged when it changes.
    /// </summary>
    public class TMP_Dropdown : Behaviour
    {
        int current;
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        public int value
        {
            get { return current; }
            set
            {
                if (current != value)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}
