// Stand-in for Unity's UI package (UnityEngine.UI): the components the scripts use, keeping their
// state; a Toggle fires onValueChanged and its ToggleGroup keeps one toggle on.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class ToggleGroup : Behaviour
    {
        public bool allowSwitchOff;
        internal readonly List<Toggle> toggles = new List<Toggle>();
    }

    public class Toggle : Selectable
    {
        [SerializeField]
        private bool m_IsOn;
        [SerializeField]
        private ToggleGroup m_Group;

        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                m_Group?.toggles.Remove(this);
                m_Group = value;
                m_Group?.toggles.Add(this);
            }
        }

        public bool isOn
        {
            get { return m_IsOn; }
            set { Set(value, true); }
        }

        public void SetIsOnWithoutNotify(bool value)
        {
            Set(value, false);
        }

        /// <summary>
        /// Turning one toggle of a group on turns the others off; the last one on stays on unless
        /// the group allows switching off.
        /// </summary>
        private void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value)
                return;
            m_IsOn = value;
            // Unity applies the group only while the group and this toggle are active and enabled;
            // this stub applies it regardless.
            if (m_Group != null)
            {
                if (!value && !m_Group.allowSwitchOff && !m_Group.toggles.Exists(t => t.m_IsOn))
                {
                    // Unity still invokes onValueChanged with true when it forces the toggle back
                    // on; this stub returns without a callback.
                    m_IsOn = true;
                    return;
                }
                if (value)
                    foreach (var other in m_Group.toggles.ToArray())
                        if (other != this && other.m_IsOn)
                        {
                            other.m_IsOn = false;
                            if (sendCallback)
                                other.onValueChanged.Invoke(false);
                        }
            }
            if (sendCallback)
                onValueChanged.Invoke(m_IsOn);
        }
    }

    public class Dropdown : Selectable
    {
        [System.Serializable]
        public class OptionData
        {
            public string text;
        }
    }
}
