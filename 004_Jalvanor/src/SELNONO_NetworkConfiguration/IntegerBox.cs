using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SELNONO_NetworkConfiguration
{
    /// <summary>
    /// TextBox for an integer within Minimum..Maximum
    /// </summary>
    public class IntegerBox : TextBox
    {
        /// <summary>
        /// Minimum
        /// </summary>
        private int m_Minimum = 0;
        /// <summary>
        /// Maximum
        /// </summary>
        private int m_Maximum = int.MaxValue;
        /// <summary>
        /// Aktuelle Wert
        /// </summary>
        private int m_Value = 0;

        /// <summary>
        /// Constructor
        /// </summary>
        public IntegerBox()
            : base()
        {
            base.Text = m_Value.ToString();
        }

        #region Properties
        /// <summary>
        /// Smallest value; a larger current value is kept, a smaller one is raised to it.
        /// </summary>
        [DefaultValue(0)]
        public int Minimum
        {
            get { return m_Minimum; }
            set
            {
                m_Minimum = value;
                if (m_Maximum < value)
                {
                    m_Maximum = value;
                }
                if (m_Value < value)
                {
                    Value = value;
                }
            }
        }

        /// <summary>
        /// Largest value; a smaller current value is kept, a larger one is lowered to it.
        /// </summary>
        [DefaultValue(int.MaxValue)]
        public int Maximum
        {
            get { return m_Maximum; }
            set
            {
                m_Maximum = value;
                if (m_Minimum > value)
                {
                    m_Minimum = value;
                }
                if (m_Value > value)
                {
                    Value = value;
                }
            }
        }

        /// <summary>
        /// The value shown. Typed text counts as soon as it is read; text that is no number keeps
        /// the last value, and numbers out of range are clamped.
        /// </summary>
        [DefaultValue(0)]
        [Bindable(true)]
        public int Value
        {
            get
            {
                ParseTextToValue(base.Text);
                return m_Value;
            }
            set
            {
                if (value > m_Maximum)
                {
                    value = m_Maximum;
                }
                else if (value < m_Minimum)
                {
                    value = m_Minimum;
                }
                m_Value = value;
                base.Text = value.ToString();
            }
        }
        #endregion

        #region private methodes
        /// <summary>
        /// Text in Wert umwandeln
        /// </summary>
        private void ParseTextToValue(string text)
        {
            int tmpValue;
            if (int.TryParse(text, out tmpValue))
            {
                Value = tmpValue;
            }
        }

        /// <summary>
        /// Only digits and control keys are taken.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Enter verlassen: the text is committed to Value, so it shows the clamped number.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            Value = Value;
            base.OnLostFocus(e);
        }
        #endregion
    }
}
