/*
 * Text editor for DataGridView cells that hold a number followed by a space and a unit. Pressing
 * Space shows the subclass's UsedPopUpList below the control through a PopupWindowHelper. When
 * that popup closes, everything after the first space is replaced by the chosen unit and the caret
 * returns to the end of the number. Key handlers hold typing to numeric input, and entering edit
 * with select-all highlights only the number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jalvanor.SRM3006.Windows.Forms.Controls;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl;

namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
    /// <summary>
    /// Control to by used by CustomCombinedSIUnitCell as editing control of DataGridViewCell
    /// </summary>
    public abstract class UnitTextBoxEditingControl : DataGridViewTextBoxEditingControl
    {
        /// <summary>
        /// Created once per control and subscribed in the constructor; every popup this control
        /// shows goes through it.
        /// </summary>
        private readonly PopupWindowHelper _helper;
        /// <summary>
        /// Set by ShowPopup to the first Form found above the grid.
        /// </summary>
        private Form _form;

        protected abstract PopUpList UsedPopUpList
        {
            get;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitTextBoxEditingControl"/> class.
        /// </summary>
        public UnitTextBoxEditingControl()
        {
            _helper = new PopupWindowHelper();
            _helper.PopupClosed += _helper_PopupClosed;
        }

        void _helper_PopupClosed(object sender, PopupClosedEventArgs e)
        {
            var list = (PopUpList)e.Popup;

            // This is the first space: '12.5 dB' becomes '12.5 ', text that starts with a space
            // becomes empty, and '12.5' gets a trailing space.
            int lastWhiteSpacePosition = Text.IndexOf(' ');
            if (lastWhiteSpacePosition > 0)
                Text = Text.Substring(0, (lastWhiteSpacePosition + 1)); //white space inclusive
            else if (lastWhiteSpacePosition == 0)
                Text = string.Empty;
            else
                Text = Text + " ";


            // SelectedItem is tested as a string; with no choice, only the caret moves to the end.
            if (!String.IsNullOrEmpty(list.SelectedItem))
                if (Text.EndsWith(" "))
                {
                    // This is the index of the trailing space, so the caret lands right after the
                    // number: '12.5 ' plus 'dB' leaves the caret at 4.
                    var positionForNewSelection = Text.Length - 1;
                    Text = Text + list.SelectedItem;
                    Select(positionForNewSelection, 0);
                }
                else
                {
                    // Reached only when the text was emptied above; the unit gets a leading space
                    // and the caret goes to the start for typing the number.
                    Text = " " + list.SelectedItem;
                    Select(0, 0);
                }
            else
                Select(TextLength, 0);

            return;
        }

        /// <summary>
        /// See msdn 
        /// </summary>
        /// <param name="keyData"></param>
        /// <param name="dataGridViewWantsInputKey"></param>
        /// <returns></returns>
        public override bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Modifier bits are masked off, so Shift+Space also opens the popup.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Space:
                    // break rather than return, so the base class still decides who gets the Space
                    // key.
                    ShowPopup();
                    break;

                case Keys.Next:
                case Keys.Prior:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Delete:
                    // Returning true keeps paging, caret and Delete keys in the editor instead of
                    // letting the grid handle them.
                    return true;
            }

            return base.EditingControlWantsInputKey(keyData, dataGridViewWantsInputKey);
        }

        /// <summary>
        /// See msdn
        /// </summary>
        /// <param name="e"></param>
        /// <remarks>from msdn. Override the OnKeyPress event so that only decimal input is allowed.</remarks>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // The positive-number check runs before the base handler; subclasses that call base
            // first add their checks after it.
            ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValues(e, Text, SelectionStart, SelectionLength);
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // disallow e and E, as we might once introduce the engineering format #.##e+###
            if (e.KeyValue == 69 || e.KeyValue == 101)
            {
                // These two key values end handling here, without calling base.OnKeyDown.
                e.Handled = true;
                return;
            }

            if (e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)
            {
                // Letters are flagged as handled but still passed to the base handler.
                e.Handled = true;
                base.OnKeyDown(e);
                return;
            }

            switch (e.KeyCode)
            {
                case Keys.End:       // allowed
                case Keys.Home:
                case Keys.Left:
                case Keys.Right:
                    break;

                case Keys.Back:
                    // Backspace, including its KeyPress, is suppressed when the helper rejects the
                    // caret or selection as a numeric edit position.
                    if (ValidatingKeyPressHelper.CheckForValidNumericInputPosition(Text, SelectionStart, SelectionLength) == false)
                    {
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                    }
                    break;

                case Keys.Delete:
                    // Delete is suppressed when the helper places the caret or selection in the
                    // unit part.
                    if (ValidatingKeyPressHelper.CheckIsUnitPosition(Text, SelectionStart, SelectionLength))
                    {
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                    }
                    break;

                default:
                    // Any other key is explicitly let through.
                    e.SuppressKeyPress = false;
                    e.Handled = false;
                    break;
            }

            base.OnKeyDown(e);
        }

        public override void PrepareEditingControlForEdit(bool selectAll)
        {
            base.PrepareEditingControlForEdit(selectAll);
            if (selectAll)
            {
                // For '12.5 dB' a position of 4 selects '12.5'; without a space, the selection
                // collapses where it starts.
                var whiteSpacePosition = ValidatingKeyPressHelper.GetWhiteSpacePos(Text);
                if (whiteSpacePosition < 0)
                {
                    SelectionLength = 0;
                    return;
                }

                // select numeric value only
                SelectionStart = 0;
                SelectionLength = whiteSpacePosition;
            }
        }

        private void ShowPopup()
        {
            if (IsDisposed)
                return;

            Control ctrl = EditingControlDataGridView.Parent;
            bool found = false;
            // The loop's only exit is finding a Form, so the grid must sit inside one.
            do
            {
                if (ctrl is Form)
                {
                    _form = (Form)ctrl;
                    found = true;
                }
                else
                    ctrl = ctrl.Parent;
            } while (!found);

            // Left and Bottom are given to PointToScreen as this control's client coordinates, and
            // the result anchors the popup.
            Point lb = PointToScreen(new Point(Left, Bottom));
            _helper.ShowPopup(_form, UsedPopUpList, lb);
        }
    }
}
