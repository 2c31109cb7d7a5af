using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace SELNONO_NetworkConfiguration
{
    /// <summary>
    /// Entry of an IPv4 address: four ByteBoxes separated by dots.
    /// </summary>
    public class IPBox : UserControl
    {
        /// <summary>
        /// Number of bytes of an IPv4 address
        /// </summary>
        private const int NumberOfParts = 4;
        /// <summary>
        /// Die vier Felder
        /// </summary>
        private readonly ByteBox[] m_Parts = new ByteBox[NumberOfParts];
        private bool m_AllowEmpty = false;
        private bool m_ReadOnly = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public IPBox()
        {
            SuspendLayout();
            BorderStyle = BorderStyle.Fixed3D;
            BackColor = SystemColors.Window;
            int x = 0;
            for (int i = 0; i < NumberOfParts; i++)
            {
                ByteBox part = new ByteBox();
                part.BorderStyle = BorderStyle.None;
                part.TextAlign = HorizontalAlignment.Center;
                part.Location = new Point(x, 1);
                part.Width = 28;
                part.TabIndex = i;
                part.Tag = i;
                part.ThreeDigitsEntered += new EventHandler(Part_ThreeDigitsEntered);
                part.ShortcutCopy += new EventHandler(Part_ShortcutCopy);
                part.ShortcutPaste += new EventHandler(Part_ShortcutPaste);
                m_Parts[i] = part;
                Controls.Add(part);
                x += part.Width;

                if (i < NumberOfParts - 1)
                {
                    Label dot = new Label();
                    dot.Text = ".";
                    dot.AutoSize = false;
                    dot.Size = new Size(6, 16);
                    dot.Location = new Point(x, 1);
                    dot.TextAlign = ContentAlignment.BottomCenter;
                    Controls.Add(dot);
                    x += dot.Width;
                }
            }
            ResumeLayout(false);
        }

        #region Properties
        /// <summary>
        /// Leeres Feld erlaubt (the address may be left out).
        /// </summary>
        [DefaultValue(false)]
        public bool AllowEmpty
        {
            get { return m_AllowEmpty; }
            set
            {
                m_AllowEmpty = value;
                foreach (ByteBox part in m_Parts)
                {
                    part.AllowEmpty = value;
                }
            }
        }

        /// <summary>
        /// Whether the user can change the address.
        /// </summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return m_ReadOnly; }
            set
            {
                m_ReadOnly = value;
                foreach (ByteBox part in m_Parts)
                {
                    part.ReadOnly = value;
                }
            }
        }

        /// <summary>
        /// The address as dotted text, e.g. "192.168.1.2"; an empty address reads as an empty
        /// string and is set by "" or "...". Text of a part that does not fit a byte is ignored, as
        /// in ByteBox.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get
            {
                string[] texts = new string[NumberOfParts];
                bool empty = true;
                for (int i = 0; i < NumberOfParts; i++)
                {
                    texts[i] = m_Parts[i].Text;
                    empty &= string.IsNullOrEmpty(texts[i]);
                }
                return empty ? string.Empty : string.Join(".", texts);
            }
            set
            {
                string[] texts = (value ?? string.Empty).Split('.');
                for (int i = 0; i < NumberOfParts; i++)
                {
                    m_Parts[i].Text = (i < texts.Length) ? texts[i].Trim() : string.Empty;
                }
            }
        }

        /// <summary>
        /// The address, or null while a part is empty. Setting null clears the box.
        /// </summary>
        [Bindable(true)]
        public IPAddress Value
        {
            get
            {
                foreach (ByteBox part in m_Parts)
                {
                    if (part.IsEmpty)
                    {
                        return null;
                    }
                }
                return new IPAddress(new byte[] { m_Parts[0].Value, m_Parts[1].Value, m_Parts[2].Value, m_Parts[3].Value });
            }
            set
            {
                if (value == null)
                {
                    Clear();
                    return;
                }
                byte[] bytes = value.GetAddressBytes();
                for (int i = 0; i < NumberOfParts && i < bytes.Length; i++)
                {
                    m_Parts[i].Value = bytes[i];
                }
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Empties every part (or sets it to 0 where empty is not allowed).
        /// </summary>
        public void Clear()
        {
            foreach (ByteBox part in m_Parts)
            {
                if (m_AllowEmpty)
                {
                    part.IsEmpty = true;
                }
                else
                {
                    part.Value = 0;
                }
            }
        }
        #endregion

        #region private methodes
        /// <summary>
        /// A full part (or a typed dot) moves on to the next part.
        /// </summary>
        private void Part_ThreeDigitsEntered(object sender, EventArgs e)
        {
            int next = (int)((ByteBox)sender).Tag + 1;
            if (next < NumberOfParts)
            {
                m_Parts[next].Focus();
                m_Parts[next].SelectAll();
            }
        }

        /// <summary>
        /// Kopieren: the whole address goes to the clipboard.
        /// </summary>
        private void Part_ShortcutCopy(object sender, EventArgs e)
        {
            Clipboard.SetText(Text);
        }

        /// <summary>
        /// Einfuegen: dotted text from the clipboard fills all parts.
        /// </summary>
        private void Part_ShortcutPaste(object sender, EventArgs e)
        {
            if (!m_ReadOnly && Clipboard.ContainsText())
            {
                Text = Clipboard.GetText();
            }
        }
        #endregion
    }
}
