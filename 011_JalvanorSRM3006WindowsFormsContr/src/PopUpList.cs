using System;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
    /// <summary>
    /// Base of the unit lists that an editing control opens on the space key. A subclass fills
    /// listBox1 in PopulateList; a click or Enter picks the marked entry, Escape closes without a
    /// pick.
    /// </summary>
    public abstract partial class PopUpList : UserControl
    {
        #region Declarations and Constructor

        private string _selectedItem;

        /// <summary>
        /// Raised when the list is done: after a pick, or after Escape without a pick.
        /// </summary>
        internal event EventHandler ListFinished;

        /// <summary>
        /// Initializes a new instance of the <see cref="PopUpList"/> class and fills the list.
        /// </summary>
        protected PopUpList()
        {
            InitializeComponent();
            PopulateList();
            if (listBox1.Items.Count > 0)
            {
                listBox1.SelectedIndex = 0;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The text of the picked entry, or null if nothing was picked.
        /// </summary>
        public string SelectedItem
        {
            get { return _selectedItem; }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Adds the entries of the list to listBox1.
        /// </summary>
        protected virtual void PopulateList()
        {
        }

        #endregion

        #region Event Handler

        private void listBox1_Click(object sender, EventArgs e)
        {
            Pick();
        }

        private void listBox1_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    e.Handled = true;
                    Pick();
                    break;

                case Keys.Escape:
                    e.Handled = true;
                    Finish();
                    break;
            }
        }

        #endregion

        #region Methods

        private void Pick()
        {
            if (listBox1.SelectedItem != null)
            {
                _selectedItem = listBox1.SelectedItem.ToString();
            }
            Finish();
        }

        private void Finish()
        {
            if (ListFinished != null)
            {
                ListFinished(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
