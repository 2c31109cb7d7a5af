/*
 * A single-line text box that holds one byte between Minimum and Maximum, edited by typing, by the
 * Up and Down keys or through a small context menu. Every text change passes OnTextChanged, which
 * uses ValidateText either to accept the text or to restore the last accepted text kept in
 * m_OldText. Committed text goes through ParseTextToValue into the Value setter, which clamps the
 * value, rewrites the shown text and raises ValueChanged. Leaving the control commits whatever was
 * typed. Subscribers of ShortcutCopy and ShortcutPaste take over copy and paste, and
 * ThreeDigitsEntered fires whenever accepted text reaches three characters or the period key is
 * pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SELNONO_NetworkConfiguration
{
    /// <summary>
    /// NumericUpDown for byte
    /// </summary>
    public class ByteBox : TextBox
    {
        /// <summary>
        /// Minimum
        /// </summary>
        private byte m_Minimum = 0;
        /// <summary>
        /// Maximum
        /// </summary>
        private byte m_Maximum = 255;
        /// <summary>
        /// klick behandeln
        /// </summary>
        private bool m_InterceptArrowKeys = true;
        /// <summary>
        /// Aktuelle Wert
        /// </summary>
        private byte m_Value = 0;
        /// <summary>
        /// Schritt
        /// </summary>
        private byte m_Increment = 1;
        /// <summary>
        /// Text
        /// </summary>
        private string m_OldText = "0";
        /// <summary>
        /// Leerer Wert erlaubt
        /// </summary>
        private bool m_AllowEmpty = false;

        /// <summary>
        /// Context menu components built in Initialize; the menu becomes this control's
        /// ContextMenuStrip, so right-click shows Undo, Copy and Paste instead of the TextBox
        /// default menu.
        /// </summary>
        ContextMenuStrip cmsMenue;
        ToolStripMenuItem tsmiUndo;
        ToolStripSeparator toolStripSeparator1;
        ToolStripMenuItem tsmiCopy;
        ToolStripMenuItem tsmiPaste;
        ToolStripSeparator toolStripSeparator2;
        ToolStripMenuItem tsmiSelectAll;
        /// <summary>
        /// Changed event
        /// </summary>
        public event EventHandler ValueChanged;
        /// <summary>
        /// Ziffern aufgenommen
        /// </summary>
        public event EventHandler ThreeDigitsEntered;
        /// <summary>
        /// Erzwinge Kopieren
        /// </summary>
        public event EventHandler ShortcutCopy;
        /// <summary>
        /// Erzwinge Einfuegen
        /// </summary>
        public event EventHandler ShortcutPaste;
        /// <summary>
        /// Constructor
        /// </summary>
        public ByteBox()
            : base()
        {
            // Builds the context menu and sets the starting text "0", width and three-character
            // limit before the control is used.
            Initialize();
        }
        /// <summary>
        /// Destructor
        /// </summary>
        ~ByteBox()
        {
        }
        #region Properties
        /// <summary>
        /// Multiline
        /// </summary>
        [Description("Text")]
        public override bool Multiline
        {
            get
            {
                return base.Multiline;
            }
            set
            {
                // Any assignment, true or false, throws, so the control can only be single-line.
                throw new NotImplementedException(
                    "In the ByteBox Control, the Multiline.Set " +
                    "property is not implemented!");
            }
        }
        /// <summary>
        /// Max Laenge
        /// </summary>
        [DefaultValue(3)]
        [Localizable(true)]
        public override int MaxLength
        {
            set
            {
                // Only lengths 1 to 3 are accepted, matching the at most three digits of a byte;
                // Initialize sets 3.
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException("MaxLength", value,
                        "The value assigned to the property is less than 1.");
                }
                if (value > 3)
                {
                    throw new ArgumentOutOfRangeException("MaxLength", value,
                        "The value assigned to the property is greater than 11.");
                }
                base.MaxLength = value;
            }
            get
            {
                return base.MaxLength;
            }
        }
        /// <summary>
        /// Schritt
        /// </summary>
        [DefaultValue(1)]
        public byte Increment
        {
            set
            {
                // For a byte this rejects only 0, which would make the Up and Down steps do
                // nothing.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("Increment", value,
                        "The assigned value is not a positive number.");
                }
                m_Increment = value;
            }
            get
            {
                return m_Increment;
            }
        }

        /// <summary>
        /// UP/Down Taste verarbeiten
        /// </summary>
        [DefaultValue(true)]
        public bool InterceptArrowKeys
        {
            set
            {
                m_InterceptArrowKeys = value;
            }
            get
            {
                return m_InterceptArrowKeys;
            }
        }

        /// <summary>
        /// Leeres Feld erlaubt
        /// </summary>
        [DefaultValue(false)]
        public bool AllowEmpty
        {
            set
            {
                m_AllowEmpty = value;
            }
            get
            {
                return m_AllowEmpty;
            }
        }

        /// <summary>
        /// Feld ist leer
        /// </summary>
        [DefaultValue(false)]
        public bool IsEmpty
        {
            set
            {
                // When AllowEmpty is false, assignments are ignored and the getter always returns
                // false.
                if (m_AllowEmpty)
                {
                    // Only a real change is acted on, so repeated assignments raise no extra
                    // ValueChanged events.
                    if (value != IsEmpty)
                    {
                        if (value)
                        {
                            // Clearing the box resets the stored value to 0; the empty text passes
                            // OnTextChanged because AllowEmpty is true.
                            m_Value = 0;
                            base.Text = string.Empty;
                            m_OldText = base.Text;
                        }
                        Invalidate();
                        OnValueChanged();
                    }
                }
            }
            get
            {
                // Empty text counts as "empty" only while AllowEmpty is set; otherwise an empty
                // box is treated as a value, not as missing.
                return m_AllowEmpty && (string.IsNullOrEmpty(Text));
            }
        }

        /// <summary>
        /// Maximal
        /// </summary>
        [DefaultValue(255)]
        [RefreshProperties(RefreshProperties.All)]
        public byte Maximum
        {
            set
            {
                m_Maximum = value;

                // Keeps Minimum <= Maximum: setting Maximum to 5 while Minimum is 10 pulls Minimum
                // down to 5.
                if (m_Minimum > value)
                {
                    m_Minimum = value;
                }

                // Goes through the Value setter so the shown text and ValueChanged follow; e.g.
                // Value 200 with a new Maximum of 100 becomes 100 and raises the event.
                if (Value > value)
                {
                    Value = value;
                }

                Invalidate();
            }
            get
            {
                return m_Maximum;
            }
        }

        /// <summary>
        /// Minimal
        /// </summary>
        [DefaultValue(0)]
        [RefreshProperties(RefreshProperties.All)]
        public byte Minimum
        {
            set
            {
                m_Minimum = value;

                // Mirror of the Maximum setter: raising Minimum above Maximum lifts Maximum too,
                // and a Value below the new Minimum is pushed up to it.
                if (m_Maximum < value)
                {
                    m_Maximum = value;
                }

                if (Value < value)
                {
                    Value = value;
                }
                Invalidate();
            }
            get
            {
                return m_Minimum;
            }
        }
        /// <summary>
        /// Text
        /// </summary>
        [DefaultValue("0")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Text that is above Maximum or not a number is silently ignored; the old text and
                // value stay. Text below Minimum is clamped up to Minimum.
                if (ValidateText(value))
                {
                    // Empty text accepted with AllowEmpty ends in IsEmpty = true; any other
                    // accepted text becomes a number through the Value setter.
                    ParseTextToValue(value);
                }
            }
        }
        /// <summary>
        /// Value
        /// </summary>
        [DefaultValue(0)]
        [Bindable(true)]
        public byte Value
        {
            set
            {
                // Clamps into [Minimum, Maximum]; e.g. Value = 250 with Maximum 200 stores 200.
                if (value > Maximum)
                {
                    value = Maximum;
                }
                else if (value < Minimum)
                {
                    value = Minimum;
                }

                // The text is rewritten even when the number is unchanged, so typed "05" committed
                // as 5 is shown as "5" without raising ValueChanged.
                base.Text = value.ToString();

                // ValueChanged fires only when the numeric value actually differs from the stored
                // one.
                if (value != m_Value)
                {
                    m_Value = value;
                    m_OldText = base.Text;

                    Invalidate();

                    OnValueChanged();
                }
            }
            get
            {
                return m_Value;
            }
        }
      
        #endregion
        #region public methods
        /// <summary>
        /// Klick auf down
        /// </summary>
        public void DownButton()
        {
            // When arrow-key handling is off, both the Down key and direct calls do nothing.
            if (!m_InterceptArrowKeys)
            {
                return;
            }

            try
            {
                // Stepping below 0 makes Convert.ToByte throw OverflowException, caught below, so
                // the value stays; e.g. 3 minus an increment of 5 leaves 3.
                byte tmpValue = Convert.ToByte(m_Value - m_Increment);

                // A step that would cross Minimum is not applied rather than clamped: value 5,
                // increment 2 and Minimum 4 stay at 5.
                if (tmpValue >= m_Minimum)
                {
                    Value = tmpValue;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Klick auf Up
        /// </summary>
        public void UpButton()
        {
            if (!m_InterceptArrowKeys)
                return;

            try
            {
                // Above 255 Convert.ToByte throws and the value stays; e.g. 250 plus an increment
                // of 10 leaves 250.
                byte tmpValue = Convert.ToByte(m_Value + m_Increment);

                // As with DownButton, a step past Maximum is dropped, not clamped to Maximum.
                if (tmpValue <= m_Maximum)
                {
                    Value = tmpValue;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// to String
        /// </summary>
        /// <returns>Text</returns>
        public override string ToString()
        {
            // Returns the shown text, which can be empty when AllowEmpty is set, rather than the
            // stored Value.
            return Text;
        }


        #endregion
        #region private methodes
        /// <summary>
        /// Initialisierung
        /// </summary>
        private void Initialize()
        {
            cmsMenue = new System.Windows.Forms.ContextMenuStrip();
            this.tsmiUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            // Layout is suspended while the menu is built and resumed at the end so the control
            // lays out once.
            this.cmsMenue.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsMenue
            // 
            this.cmsMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] 
                                                       {
                this.tsmiUndo,
                this.toolStripSeparator1,
                this.tsmiCopy,
                this.tsmiPaste });
            this.cmsMenue.Name = "cmsMenue";
            this.cmsMenue.Size = new System.Drawing.Size(153, 148);
            // 
            // tsmiUndo
            // 
            this.tsmiUndo.Name = "tsmiUndo";
            this.tsmiUndo.Size = new System.Drawing.Size(152, 22);
            this.tsmiUndo.Text = "Undo";
            this.tsmiUndo.Click += new System.EventHandler(this.tsmiUndo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.Size = new System.Drawing.Size(152, 22);
            this.tsmiCopy.Text = "Copy";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiPaste
            // 
            this.tsmiPaste.Name = "tsmiPaste";
            this.tsmiPaste.Size = new System.Drawing.Size(152, 22);
            this.tsmiPaste.Text = "Paste";
            this.tsmiPaste.Click += new System.EventHandler(this.tsmiPaste_Click);
            // Replaces the TextBox's built-in context menu with this one, so menu copy and paste
            // go through the handlers below.
            this.ContextMenuStrip = this.cmsMenue;
            // Goes through the overridden Text setter: "0" validates, parses to 0 and equals the
            // stored value, so no ValueChanged is raised.
            Text = "0";
            Width = 30;
            // Caps typing at three characters, the longest byte text, before OnTextChanged checks
            // the value against Maximum.
            MaxLength = 3;
            TextAlign = HorizontalAlignment.Right;
            // Resuming layout ends the suspension begun above.
            cmsMenue.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Uses TextBoxBase.Undo, which reverts the last edit of the text box; the result still
        /// passes OnTextChanged validation.
        /// </summary>
        void tsmiUndo_Click(object sender, EventArgs e)
        {
            this.Undo();
        }

        void tsmiCopy_Click(object sender, EventArgs e)
        {
            // With a ShortcutCopy subscriber, the subscriber takes over copying and the clipboard
            // is not touched here.
            if (null != ShortcutCopy)
            {
                ShortcutCopy(this, new EventArgs());
                return;
            }
            Clipboard.SetText(this.Text);
        }

        /// <summary>
        /// Pastes through the Text setter, so clipboard text that is not a byte or is above
        /// Maximum, e.g. "abc" or "300" with the default Maximum, is ignored.
        /// </summary>
        void tsmiPaste_Click(object sender, EventArgs e)
        {
            // With a ShortcutPaste subscriber, the subscriber handles the paste instead of reading
            // the clipboard.
            if (null != ShortcutPaste)
            {
                ShortcutPaste(this, new EventArgs());
                return;
            }
            this.Text = Clipboard.GetText();
        }

        /// <summary>
        /// Markiere den gesamten Text
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            // Selecting everything on click lets the next typed digit replace the whole number.
            SelectAll();
            base.OnClick(e);
        }
        /// <summary>
        /// Taste
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Up and Down step the value through UpButton and DownButton instead of moving the
            // caret.
            if (e.KeyCode == Keys.Down)
            {
                DownButton();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up)
            {
                UpButton();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.OemPeriod)
            {
               // The period key raises the same event as a completed three-digit entry.
               OnThreeDigitsEntered();
                e.Handled = true;
            }
            else if (e.Control && (e.KeyCode == Keys.C) && (null != ShortcutCopy))
            {
                // Ctrl+C and Ctrl+V are diverted only while someone subscribes; SuppressKeyPress
                // keeps the TextBox from also doing its own copy or paste.
                OnShortcutCopy(new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            else if (e.Control && (e.KeyCode == Keys.V) && (null != ShortcutPaste))
            {
                OnShortcutPaste(new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            else if (e.Control && (e.KeyCode == Keys.X))
            {
                // Ctrl+X is swallowed in every case, so cutting by keyboard is blocked.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            else
                e.Handled = false;
            // Base handling still runs for every key so KeyDown subscribers see the event, with
            // Handled already set.
            base.OnKeyDown(e);
        }
        /// <summary>
        /// Mirrors OnKeyDown for the key release: the diverted shortcuts and Ctrl+X return early,
        /// so KeyUp subscribers never see them.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.C))
            {
                if (null != ShortcutCopy)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
            }
            if (e.Control && (e.KeyCode == Keys.V))
            {
                if (null != ShortcutPaste)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
            }
            if (e.Control && (e.KeyCode == Keys.X))
            {
                e.Handled = true;
                return;
            }
            base.OnKeyUp(e);
        }
        /// <summary>
        /// Text in Wert umwandeln 
        /// </summary>
        /// <param name="Text"></param>
        private void ParseTextToValue(string Text)
        {
            // Starts at 0, so empty text without AllowEmpty and unparsable text both fall back to
            // 0 before the Value setter clamps.
            byte tmpValue = 0;

            if (string.IsNullOrEmpty(Text))
            {
                if (m_AllowEmpty)
                {
                    // Empty text with AllowEmpty clears the value through IsEmpty instead of
                    // storing 0.
                    IsEmpty = true;
                    return;
                }
                else// bei leerem Text und "AllowEmpty"=="false" wird der Wert "0" eingetragen!
                {
                    // Without AllowEmpty an empty box becomes 0, then Minimum if that is higher;
                    // e.g. Minimum 10 shows "10".
                    Value = tmpValue;
                    return;
                }
            }

            // Text that is not a byte, such as "abc" or "300", becomes 0 and is then clamped up to
            // Minimum.
            if (!byte.TryParse(Text, out tmpValue)) 
            { 
                tmpValue = 0; 
            }
            
            // The Value setter clamps, rewrites the text and raises ValueChanged if the number
            // changed.
            Value = tmpValue;
        }

        /// <summary>
        /// Enter verlassen
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {
            // Commits the typed text on leaving: with Minimum 10, a typed "5" passes ValidateText
            // while typing but becomes 10 here.
            ParseTextToValue(Text);
            base.OnLostFocus(e);
        }
        /// <summary>
        /// Event aufrufen
        /// </summary>
        protected virtual void OnValueChanged()
        {
            // Raised from the Value and IsEmpty setters whenever the stored value changes or the
            // box is emptied.
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }
        /// <summary>
        /// Event aufrufen
        /// </summary>
        protected virtual void OnThreeDigitsEntered()
        {
            // Raised when accepted text reaches three characters or the period key is pressed.
            if (null != ThreeDigitsEntered)
            {
                ThreeDigitsEntered(this, new EventArgs());
            }
        }
        /// <summary>
        /// Event aufrufen
        /// </summary>
        protected virtual void OnShortcutCopy(EventArgs e)
        {

            // Called only from OnKeyDown, which checks for subscribers first.
            if (null != ShortcutCopy)
            {
                ShortcutCopy(this, e);
            }
        }
        /// <summary>
        /// Event aufrufen
        /// </summary>
        protected virtual void OnShortcutPaste(EventArgs e)
        {
            if (null != ShortcutPaste)
            {
                ShortcutPaste(this, e);
            }
        }
        /// <summary>
        /// Validiere Text
        /// </summary>
        /// <param name="Text">Text</param>
        /// <returns>validiert?</returns>
        private bool ValidateText(string Text)
        {
            if (string.IsNullOrEmpty(Text))
            {
                // Without AllowEmpty, deleting the last digit is rejected and OnTextChanged
                // restores the earlier text, so the box cannot be left empty.
                return m_AllowEmpty;
            }
            byte tmpValue = 0;

            if (byte.TryParse(Text, out tmpValue))
            {
                // Input is checked against Maximum here, so typing "300" is rejected as it is
                // typed; a value below Minimum is clamped when the text is committed.
                if (tmpValue <= m_Maximum)
                {
                    return true;
                }
            }
            // Reached for text that does not parse as a byte or parses above Maximum; e.g. "256"
            // or "12a".
            return false;
        }
        /// <summary>
        /// Every text change, from typing or from base.Text assignments in this class, is either
        /// accepted and passed on or reverted here.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (ValidateText(base.Text))
            {
                // Three accepted characters fill a byte, so e.g. typing "192" raises
                // ThreeDigitsEntered on its third digit; Value assignments such as 200 raise it
                // too.
                if (base.Text.Length >= 3)
                {
                    // Substring trims anything past three characters to the first three.
                    base.Text = base.Text.Substring(0, 3);
                    OnThreeDigitsEntered();
                }
                // Remembers the accepted text so the next rejected edit can be rolled back to it.
                m_OldText = base.Text;
                base.OnTextChanged(e);
            }
            else
            {
                // Restores the last accepted text, e.g. "25" when a third digit would make "256",
                // and selects it so the next keystroke replaces it; base.OnTextChanged is skipped
                // for the rejected text.
                base.Text = m_OldText;
                SelectAll();
            }
        }
        #endregion
    }
}
