// Stand-in for UnityEngine.UI.Slider: holds a value kept within 0..maxValue and raises
// onValueChanged when the value changes.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        private const float m_MinValue = 0f;
        private float m_MaxValue = 1f;
        private float m_Value;
        private SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged
        {
            get { return m_OnValueChanged; }
        }

        public float value
        {
            get { return m_Value; }
            set { Set(value); }
        }

        // A new maximum clamps the value again, which is reported like any other change.
        public float maxValue
        {
            get { return m_MaxValue; }
            set
            {
                m_MaxValue = value;
                Set(m_Value);
            }
        }

        private void Set(float input)
        {
            float newValue = input < m_MinValue ? m_MinValue : input > m_MaxValue ? m_MaxValue : input;
            if (m_Value == newValue)
                return;
            m_Value = newValue;
            m_OnValueChanged.Invoke(newValue);
        }
    }
}
