// Stand-in for TextMeshPro (TMPro, Unity's text package, not rebuilt): texts, input fields and dropdowns hold their
// state and raise their events; nothing is drawn, so a text's mesh is empty.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    [Flags]
    public enum FontStyles { Normal = 0, Bold = 1, Italic = 2, Underline = 4, LowerCase = 8, UpperCase = 16, SmallCaps = 32 }

    public class TMP_FontAsset : ScriptableObject { }

    public class TMP_ColorGradient : ScriptableObject { }

    public class TMP_Text : Graphic
    {
        public string text { get; set; }
        public Mesh mesh { get; } = new();
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }

        public OnChangeEvent onValueChanged { get; set; } = new();
        public SubmitEvent onSubmit { get; set; } = new();
        /// <summary>
        /// Setting text here raises no event, unlike TMP_InputField, whose text setter also invokes
        /// onValueChanged.
        /// </summary>
        public string text { get; set; }
    }

    public class TMP_Dropdown : Selectable
    {
        [Serializable] public class DropdownEvent : UnityEvent<int> { }

        public class OptionData
        {
            public OptionData(string text) => this.text = text;
            public string text { get; set; }
        }

        private int _value;
        public List<OptionData> options { get; set; } = new();
        public DropdownEvent onValueChanged { get; set; } = new();

        public int value
        {
            get => _value;
            set
            {
                value = Mathf.Clamp(value, 0, Math.Max(0, options.Count - 1));
                if (_value == value) return;
                _value = value;
                onValueChanged.Invoke(value);
            }
        }

        /// <summary>
        /// The value is stored as given, without the clamp to the options that TMP_Dropdown applies
        /// here too.
        /// </summary>
        public void SetValueWithoutNotify(int input) => _value = input;
        public void ClearOptions() => options.Clear();
        public void AddOptions(List<string> texts) => options.AddRange(texts.ConvertAll(t => new OptionData(t)));
    }
}
