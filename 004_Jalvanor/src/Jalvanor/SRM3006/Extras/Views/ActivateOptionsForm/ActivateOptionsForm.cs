/*
 * Dialog that lists the device's optional features and lets the user activate one with a code
 * typed into four 4-character boxes, or deactivate one. On load, and after each successful
 * activate or deactivate, it reads the option list through the communication manager and rebuilds
 * the tree. Each node is tagged with its option and ticked when that option is free. The Activate
 * and Deactivate buttons are re-evaluated from the selected option's state, and for Activate also
 * from whether all four boxes are full, on every selection and text change. With a null manager
 * every device call returns false, so the tree stays empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Windows.Forms.Controls;
using Node=DevComponents.AdvTree.Node;

namespace Jalvanor.SRM3006.Extras.Views.ActivateOptionsForm
{
    /// <summary>
    /// Form zum Aktivieren / Deaktivieren von Optionen im Device
    /// </summary>
    public partial class ActivateOptionsForm : TZM2007Form
    {
        #region Constant definitions
        /// <summary>
        /// Characters per code box; with four boxes a complete code is 4 × 4 = 16 characters, and
        /// both SwitchToNextBox and ActivateActivateButton compare against this value.
        /// </summary>
        private const int numberCharactersPerToken = 4;
        #endregion Constant definitions
        #region Private fields
        /// <summary>
        /// May be null when the parameterless constructor is used; ReadOptions, ActivateOption and
        /// DeactivateOption each return false in that case instead of calling it.
        /// </summary>
        private readonly ICommunicationManagerService _cm;
        #endregion Private fields
        #region Maintenance
        /// <summary>
        /// Constructor
        /// </summary>
        public ActivateOptionsForm()
            : this( null )
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manager">Communication Manager</param>
        public ActivateOptionsForm( ICommunicationManagerService manager )
        {
            // Controls must exist before InitView and the button checks touch them. The button
            // checks do not use _cm, so calling them before it is assigned is harmless; no node is
            // selected yet, so both buttons start disabled.
            InitializeComponent();
            InitView();
            ActivateActivateButton();
            ActivateDeactivateButton();
            LocalizeView();
            _cm = manager;
            if( _cm == null )
            {
            }
        }

        private void InitView()
        {
            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable( this, eOffice2007ColorScheme.Silver );
            this.BackColor                 = Globals.ControlBackgroundColor;
            // MaxLength caps each box at the token size, which lets SwitchToNextBox advance focus
            // exactly when a box becomes full; the designer already forces upper case, so
            // lowercase input ends up in upper case.
            _tbToken1.MaxLength = numberCharactersPerToken;
            _tbToken2.MaxLength = numberCharactersPerToken;
            _tbToken3.MaxLength = numberCharactersPerToken;
            _tbToken4.MaxLength = numberCharactersPerToken;
        }

        private void LocalizeView()
        {
            TitleText = LanguagePicker.Instance.GetValueForID( "ID_ActivateOptionsTitle" );
            Text = LanguagePicker.Instance.GetValueForID( "ID_ActivateOptionsTitle" );
            _btnActivate.Text = LanguagePicker.Instance.GetValueForID( "ID_ButtonActivate" );
            _btnDeactivate.Text = LanguagePicker.Instance.GetValueForID( "ID_ButtonDeactivate" );
            _btnClose.Text = LanguagePicker.Instance.GetValueForID( "ID_ButtonClose" );
            _lblAvailableOptions.Text = LanguagePicker.Instance.GetValueForID( "ID_AvailableOptions" );
            _lblOptionCode.Text = LanguagePicker.Instance.GetValueForID( "ID_OptionCode" );
        }

        #endregion Maintenance
        #region Update controls functions
        /// <summary>
        /// Liefert die AN/AUS Zustände der Optionen im Tree
        /// </summary>
        /// <param name="options">Options List</param>
        private void FillData( List<DeviceOption> options )
        {
            // Clearing first means a null list, as passed by FetchNewDataAndShow on failure,
            // leaves an empty tree rather than stale entries.
            _optionsTree.Nodes.Clear();
            if( options == null )
            {
                return;
            }
            foreach( DeviceOption option in options )
            {
                Node node = new Node();
                // Clearing the cells leaves only the two cells added below, so they line up with
                // the check-box column and the option-name column.
                node.Cells.Clear();
                Cell cellOn = new Cell();
                cellOn.CheckBoxVisible = true;
                // The check cell is disabled and _optionsTree_BeforeCheck cancels user toggles, so
                // the tick only mirrors the device state.
                cellOn.Enabled = false;
                node.Cells.Add( cellOn );
                Cell cellName = new Cell( option.Name );
                node.Cells.Add( cellName );
                // GetSelectedOption reads this tag back, so the selected node maps directly to the
                // option sent to the device.
                node.Tag = option;
                // Only OptionState.Free is shown as ticked; every other state leaves the box
                // unticked.
                cellOn.Checked = ( option.State == OptionState.Free );
                node.Editable = false;
                _optionsTree.Nodes.Add( node );
            }
        }
        #endregion Update controls functions   
        #region Communication with Device
        /// <summary>
        /// Liest den Zustand der Optionen im Device.
        /// </summary>
        /// <param name="options">Optionsliste.</param>
        /// <param name="errorMessage">Fehlermeldung.</param>
        /// <returns><b>True</b>, wenn die Optionszustände erfolgreich
        /// eingelesen wurden, <b>False</b> andernfalls.</returns>
        private bool ReadOptions( out List<DeviceOption> options, out string errorMessage )
        {
            // Out values are set before the manager check so callers always get a null list and an
            // empty message when not connected.
            options = null;
            errorMessage = string.Empty;
            //
            // Noch nicht verbunden?
            //
            if( _cm == null )
            {
                return false;
            }
            return _cm.GetAvailableOptions( out options, out errorMessage );
        }

        /// <summary>
        /// Aktivierung einer optionalen Komponente im Device
        /// </summary>
        /// <param name="option">Die zu aktivierende Option.</param>
        /// <param name="code">Aktivierungscode.</param>
        /// <param name="errorMessage">Fehlermeldung.</param>
        /// <returns><b>True</b> bei erfolgreicher Aktivierung, <b>false</b> sonst.</returns>
        private bool ActivateOption( DeviceOption option, string code, out string errorMessage )
        {
            // With a null option or no manager the result is false with an empty message, which
            // the caller still shows in an error box.
            errorMessage = string.Empty;
            if( option == null )
            {
                return false;
            }
            //
            // Noch nicht verbunden?
            //
            if( _cm == null )
            {
                return false;
            }
            return _cm.ActivateOption( option, code, out errorMessage );
        }
        #endregion Communication with Device   
        #region Event handlers
        /// <summary>
        /// Clicking the 'Activate' Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonActivate_Click( object sender, EventArgs e )
        {
            // The selection is checked before the wait form opens, so an empty selection returns
            // without leaving a wait form behind.
            DeviceOption selectedOption = GetSelectedOption();
            if( selectedOption == null )
            {
                return;
            }
            // The four boxes are joined in order, e.g. "AB12", "CD34", "EF56", "GH78" give
            // "AB12CD34EF56GH78"; no length check happens here, since the button is only enabled
            // when all boxes are full.
            string code = GetEnteredCode();
            string errorMessage;
            WaitFormHelper whf = new WaitFormHelper( this );
            // The wait form is closed before each message box so the error dialog is not hidden
            // behind it.
            if( !ActivateOption( selectedOption, code, out errorMessage ) )
            {
                whf.WaitFormClose();
                MessageBoxView messageBox = new MessageBoxView( errorMessage, LanguagePicker.Instance.GetValueForID( "ID_ErrorMessageTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
                messageBox.ShowDialog( this );
                return;
            }
            // Fetch the new data from the connected device for showing the (de)activated option in the list
            if( !FetchNewDataAndShow( out errorMessage ) )
            {
                whf.WaitFormClose();
                MessageBoxView messageBox = new MessageBoxView( errorMessage, LanguagePicker.Instance.GetValueForID( "ID_ErrorMessageTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
                messageBox.ShowDialog( this );
                return;
            }
            // The code is cleared only after activation and refresh both succeed, so a failed
            // attempt keeps the typed code for a retry; clearing raises TextChanged, which
            // disables Activate again.
            ClearEnteredCode();
            whf.WaitFormClose();
        }

        private void ClearEnteredCode()
        {
            _tbToken1.Text = string.Empty;
            _tbToken2.Text = string.Empty;
            _tbToken3.Text = string.Empty;
            _tbToken4.Text = string.Empty;
        }

        private string GetEnteredCode()
        {
            return _tbToken1.Text + _tbToken2.Text + _tbToken3.Text + _tbToken4.Text;
        }
        #endregion Event handlers

        #region Communication with Device
        /// <summary>
        /// Deaktivierung einer optionalen Komponente im Device.
        /// </summary>
        /// <param name="option">Die zu deaktivierende Option.</param>
        /// <param name="errorMessage">Fehlermeldung.</param>
        /// <returns><b>True</b> bei erfolgreicher Deaktivierung, <b>false</b> sonst.</returns>
        private bool DeactivateOption( DeviceOption option, out string errorMessage )
        {
            // Mirrors ActivateOption without a code: null option or missing manager yields false
            // with an empty message.
            errorMessage = string.Empty;
            if( option == null )
            {
                return false;
            }
            //
            // Noch nicht verbunden?
            //
            if( _cm == null )
            {
                return false;
            }
            return _cm.DeactivateOption( option, out errorMessage );
        }

        private void _btnDeactivate_Click( object sender, EventArgs e )
        {
            // Warte-Fenster anzeigen
            WaitFormHelper whf = new WaitFormHelper( this );
            // The wait form has already been opened at this point, before the selection is
            // checked.
            DeviceOption selectedOption = GetSelectedOption();
            if( selectedOption == null )
            {
                return;
            }
            string errorMessage;
            if( !DeactivateOption( selectedOption, out errorMessage ) )
            {
                whf.WaitFormClose();
                MessageBoxView messageBox = new MessageBoxView( errorMessage, LanguagePicker.Instance.GetValueForID( "ID_ErrorMessageTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
                messageBox.ShowDialog( this );
                return;
            }
            // Fetch the new data from the connected device for showing the (de)activated option in the list
            if( !FetchNewDataAndShow( out errorMessage ) )
            {
                whf.WaitFormClose();
                MessageBoxView messageBox = new MessageBoxView( errorMessage, LanguagePicker.Instance.GetValueForID( "ID_ErrorMessageTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
                messageBox.ShowDialog( this );
                return;
            }
            // Unlike activation there is no code to clear; the refreshed tree shows the option's
            // new state.
            whf.WaitFormClose();
        }

        /// <summary>
        /// Shared refresh step for Load, Activate and Deactivate: on a failed read it empties the
        /// tree and passes the read's error message back to the caller.
        /// </summary>
        private bool FetchNewDataAndShow( out string errorMessage  )
        {
            // Fetch the new data from the connected device for showing the (de)activated option in the list
            List<DeviceOption> options;
            if( !ReadOptions( out options, out errorMessage ) )
            {
                FillData( null );
                return false;
            }
            FillData( options );
            return true;
        }
        #endregion Communication with Device

        private void _btnClose_Click( object sender, EventArgs e )
        {
            this.Close();
        }

        private void ActivateOptionsForm_Load( object sender, EventArgs e )
        {
            // Warte-Fenster anzeigen
            WaitFormHelper whf = new WaitFormHelper( this );
            string errorMessage;
            // The wait form is closed and the form brought to the front before any error box, so
            // the message appears on top of this dialog.
            bool result = FetchNewDataAndShow( out errorMessage );
            whf.WaitFormClose();
            this.Activate();
            if( !result )
            {
                string title = LanguagePicker.Instance.GetValueForID( "ID_ErrorMessageTitle" );
                if( _cm != null )
                {
                    // Extra error details from the manager are appended to the title only when a
                    // manager exists; the message body stays the read's error text.
                    title += _cm.ErrorDetails;
                }
                MessageBoxView messageBox = new MessageBoxView( errorMessage, title, MessageBoxButtons.OK, MessageBoxIcon.Error );
                messageBox.ShowDialog( this );
            }
        }

        private void _tbToken1_TextChanged( object sender, EventArgs e )
        {
            // Each box hands focus to the next once full (1→2→3→4→Activate button) and then
            // re-evaluates whether Activate can be enabled.
            SwitchToNextBox( sender, _tbToken2 );
            ActivateActivateButton();
        }

        private void _tbToken2_TextChanged( object sender, EventArgs e )
        {
            SwitchToNextBox( sender, _tbToken3 );
            ActivateActivateButton();
        }

        private void _tbToken3_TextChanged( object sender, EventArgs e )
        {
            SwitchToNextBox( sender, _tbToken4 );
            ActivateActivateButton();
        }

        private void _tbToken4_TextChanged( object sender, EventArgs e )
        {
            SwitchToNextBox( sender, _btnActivate );
            ActivateActivateButton();
        }

        private void SwitchToNextBox( Object sender, Control nextControl )
        {
            TextBoxX source = sender as TextBoxX;
            if( source != null )
            {
                // Advances only when the box is exactly full, e.g. after typing the fourth
                // character of "AB12"; deleting a character never moves focus back.
                if( source.Text.Length == numberCharactersPerToken )
                {
                    // Einruecken des Cursors
                    source.SelectionStart = source.Text.Length;
                    // Sprung zum naechsten Tokenfeld
                    if( nextControl != _btnActivate )
                        ( (TextBox)nextControl ).SelectAll();
                    // Before this, the next box's text is fully selected, so typing replaces an
                    // earlier entry instead of being blocked by MaxLength; the Activate button is
                    // skipped because it is not a text box.
                    nextControl.Focus();
                }
            }
        }

        private DeviceOption GetSelectedOption()
        {
            if ( _optionsTree.SelectedNode == null )
            {
                return null;
            }
            // The tag is the DeviceOption set in FillData; a node with no such tag yields null,
            // which both click handlers treat as no selection.
            return _optionsTree.SelectedNode.Tag as DeviceOption;
        }

        private void _optionsTree_SelectedIndexChanged( object sender, EventArgs e )
        {
            ActivateActivateButton();
            ActivateDeactivateButton();
        }

        private void ActivateActivateButton()
        {
            DeviceOption option = GetSelectedOption();
            // Activate requires all four boxes to hold exactly 4 characters and a selected option
            // in the Closed state; one short box or any other state disables it.
            if( _tbToken1.Text.Length == numberCharactersPerToken &&
                _tbToken2.Text.Length == numberCharactersPerToken &&
                _tbToken3.Text.Length == numberCharactersPerToken &&
                _tbToken4.Text.Length == numberCharactersPerToken &&
                ( option != null && option.State == OptionState.Closed ) )
            {
                this._btnActivate.Enabled = true;
            }
            else
            {
                this._btnActivate.Enabled = false;
            }
        }

        private void ActivateDeactivateButton()
        {
            DeviceOption option = GetSelectedOption();
            // Deactivate is enabled for any selected option that is not Closed, which includes
            // Free and any other state.
            if( option == null || option.State == OptionState.Closed )
            {
                this._btnDeactivate.Enabled = false;
            }
            else
            {
                this._btnDeactivate.Enabled = true;
            }
        }

        private void _optionsTree_AfterCheck( object sender, AdvTreeCellEventArgs e )
        {
        }

        private void _optionsTree_BeforeCheck( object sender, AdvTreeCellBeforeCheckEventArgs e )
        {
            // Only changes made from code pass; a check toggle started by the user is cancelled,
            // so the tree cannot be used to switch options directly.
            if( e.Action != eTreeAction.Code )
            {
                e.Cancel = true;
            }
        }
    }
}
