/*
 * Provides a dialog for entering a service table entry: a lower and an upper frequency, each with
 * its own unit, a name of at most 15 characters, and a resolution bandwidth (RBW). The RBW is
 * either picked from a list or calculated. The constructor needs a non-null service table and an
 * optional entry whose values fill the fields. The channel factory section reads compressed
 * channel tables and turns a band plus a channel number into start and stop frequencies in MHz and
 * a name. Add and OK validate the input, build a ServiceTableEntry and pass it to TryAdd on the
 * service's collection, showing any failure in a message box. Protected virtual members let
 * derived dialogs relabel the form and change what the action does.
 */
namespace Jalvanor.SRM3006.Configuration.Views.ServiceTableEditView
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using Jalvanor.SRM3006.Configuration.ViewHelper;
    using Jalvanor.SRM3006.ObjectModel.CompressedChannels.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
    using Jalvanor.SRM3006.ObjectModel.Persistency.CompressedChannels;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
    using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Jalvanor.SRM3006.Infrastructure.Interface;
    using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
    

    public class ServiceTableAddView : TZM2007Form
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel1;
        private TextBox tbUpperFrequencyValue;
        private ComboBoxEx cbUpperFrequencyUnit;
        private Label lblLowerFrequency;
        private ComboBoxEx cbLowerFrequencyUnit;
        protected TextBox tbServiceNameValue;
        private Label lblServiceName;
        private Label lblUpperFrequency;
        private TextBox tbLowerFrequencyValue;
        private TableLayoutPanel tableLayoutPanel3;
        /// <summary>
        /// Channel number input for the channel factory, read only by btnAssign_Click.
        /// </summary>
        private TextBox textBox3;
        private Label lblChannel;
        private GroupBox gbGsmServiceFactory;
        private Label lblRBW;
        private ComboBoxEx cbBandSelection;
        private Label lblBandSelection;
        private ComboBoxEx cbAvailableRbw;
        /// <summary>
        /// When checked, the RBW is calculated from the frequency range and the manual list
        /// cbAvailableRbw is disabled; when unchecked, the list's selection is used.
        /// </summary>
        private CheckBoxX _cbCalcRbw;
        private ButtonX btnCancel;
        private ButtonX btnOk;
        private ButtonX btnAdd;
        private ButtonX btnAssign;
        /// <summary>
        /// Target table for new entries; the constructor rejects null, so later code dereferences
        /// it without checks.
        /// </summary>
        private IServiceTable _actualService;
        /// <summary>
        /// Entry whose values were shown at construction, or the last entry added successfully;
        /// null means a blank form.
        /// </summary>
        private IServiceTableEntry _actualEntry;
        /// <summary>
        /// Band tables loaded once per dialog; may stay null, which leaves the band list empty and
        /// makes CreateValidRangesString return an empty string.
        /// </summary>
        private ICompressedChannelTables _channelTables;

        #region IDisposable Support

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), not from a finalizer,
        /// and then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Builds three areas: a top grid with rows for lower frequency, upper frequency, name and
        /// RBW; a group box with band, channel and the assign button; and a bottom row with Add, OK
        /// and Cancel. The placeholder texts set here are overwritten by LocalizeView.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblRBW = new System.Windows.Forms.Label();
            this.tbUpperFrequencyValue = new System.Windows.Forms.TextBox();
            this.cbUpperFrequencyUnit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblLowerFrequency = new System.Windows.Forms.Label();
            this.cbLowerFrequencyUnit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tbServiceNameValue = new System.Windows.Forms.TextBox();
            this.lblServiceName = new System.Windows.Forms.Label();
            this.lblUpperFrequency = new System.Windows.Forms.Label();
            this.tbLowerFrequencyValue = new System.Windows.Forms.TextBox();
            this.cbAvailableRbw = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this._cbCalcRbw = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.btnAssign = new DevComponents.DotNetBar.ButtonX();
            this.cbBandSelection = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblChannel = new System.Windows.Forms.Label();
            this.lblBandSelection = new System.Windows.Forms.Label();
            this.gbGsmServiceFactory = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.gbGsmServiceFactory.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.btnAdd, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnOk, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(6, 209);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(398, 34);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdd.AutoSize = true;
            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnAdd.Location = new System.Drawing.Point(182, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(51, 23);
            this.btnAdd.TabIndex = 9;
            this.btnAdd.Text = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.AutoSize = true;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnCancel.Location = new System.Drawing.Point(320, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "btnClose";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.AutoSize = true;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnOk.Location = new System.Drawing.Point(239, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "btnEdit";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 138F));
            this.tableLayoutPanel1.Controls.Add(this.lblRBW, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.tbUpperFrequencyValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbUpperFrequencyUnit, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblLowerFrequency, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbLowerFrequencyUnit, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbServiceNameValue, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblServiceName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblUpperFrequency, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbLowerFrequencyValue, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbAvailableRbw, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this._cbCalcRbw, 2, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(398, 127);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblRBW
            // 
            this.lblRBW.AutoSize = true;
            this.lblRBW.Location = new System.Drawing.Point(3, 97);
            this.lblRBW.Name = "lblRBW";
            this.lblRBW.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblRBW.Size = new System.Drawing.Size(33, 18);
            this.lblRBW.TabIndex = 15;
            this.lblRBW.Text = "RBW";
            // 
            // tbUpperFrequencyValue
            // 
            this.tbUpperFrequencyValue.Location = new System.Drawing.Point(109, 42);
            this.tbUpperFrequencyValue.Name = "tbUpperFrequencyValue";
            this.tbUpperFrequencyValue.Size = new System.Drawing.Size(126, 20);
            this.tbUpperFrequencyValue.TabIndex = 2;
            this.tbUpperFrequencyValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbUpperFrequencyValue_KeyPress);
            // 
            // cbUpperFrequencyUnit
            // 
            this.cbUpperFrequencyUnit.DisplayMember = "Text";
            this.cbUpperFrequencyUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbUpperFrequencyUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUpperFrequencyUnit.FocusCuesEnabled = false;
            this.cbUpperFrequencyUnit.FormattingEnabled = true;
            this.cbUpperFrequencyUnit.Location = new System.Drawing.Point(263, 42);
            this.cbUpperFrequencyUnit.Name = "cbUpperFrequencyUnit";
            this.cbUpperFrequencyUnit.Size = new System.Drawing.Size(78, 21);
            this.cbUpperFrequencyUnit.TabIndex = 3;
            // 
            // lblLowerFrequency
            // 
            this.lblLowerFrequency.AutoSize = true;
            this.lblLowerFrequency.Location = new System.Drawing.Point(3, 10);
            this.lblLowerFrequency.Name = "lblLowerFrequency";
            this.lblLowerFrequency.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblLowerFrequency.Size = new System.Drawing.Size(82, 18);
            this.lblLowerFrequency.TabIndex = 12;
            this.lblLowerFrequency.Text = "lower frequency";
            // 
            // cbLowerFrequencyUnit
            // 
            this.cbLowerFrequencyUnit.DisplayMember = "Text";
            this.cbLowerFrequencyUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbLowerFrequencyUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLowerFrequencyUnit.FocusCuesEnabled = false;
            this.cbLowerFrequencyUnit.FormattingEnabled = true;
            this.cbLowerFrequencyUnit.Location = new System.Drawing.Point(263, 13);
            this.cbLowerFrequencyUnit.Name = "cbLowerFrequencyUnit";
            this.cbLowerFrequencyUnit.Size = new System.Drawing.Size(78, 21);
            this.cbLowerFrequencyUnit.TabIndex = 1;
            // 
            // tbServiceNameValue
            // 
            this.tbServiceNameValue.Location = new System.Drawing.Point(109, 71);
            this.tbServiceNameValue.Name = "tbServiceNameValue";
            this.tbServiceNameValue.Size = new System.Drawing.Size(126, 20);
            this.tbServiceNameValue.TabIndex = 4;
            // 
            // lblServiceName
            // 
            this.lblServiceName.AutoSize = true;
            this.lblServiceName.Location = new System.Drawing.Point(3, 68);
            this.lblServiceName.Name = "lblServiceName";
            this.lblServiceName.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblServiceName.Size = new System.Drawing.Size(70, 18);
            this.lblServiceName.TabIndex = 14;
            this.lblServiceName.Text = "service name";
            // 
            // lblUpperFrequency
            // 
            this.lblUpperFrequency.AutoSize = true;
            this.lblUpperFrequency.Location = new System.Drawing.Point(3, 39);
            this.lblUpperFrequency.Name = "lblUpperFrequency";
            this.lblUpperFrequency.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblUpperFrequency.Size = new System.Drawing.Size(84, 18);
            this.lblUpperFrequency.TabIndex = 13;
            this.lblUpperFrequency.Text = "upper frequency";
            // 
            // tbLowerFrequencyValue
            // 
            this.tbLowerFrequencyValue.Location = new System.Drawing.Point(109, 13);
            this.tbLowerFrequencyValue.Name = "tbLowerFrequencyValue";
            this.tbLowerFrequencyValue.Size = new System.Drawing.Size(126, 20);
            this.tbLowerFrequencyValue.TabIndex = 0;
            this.tbLowerFrequencyValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLowerFrequencyValue_KeyPress);
            // 
            // cbAvailableRbw
            // 
            this.cbAvailableRbw.DisplayMember = "Text";
            this.cbAvailableRbw.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAvailableRbw.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAvailableRbw.FormattingEnabled = true;
            this.cbAvailableRbw.ItemHeight = 14;
            this.cbAvailableRbw.Location = new System.Drawing.Point(109, 100);
            this.cbAvailableRbw.Name = "cbAvailableRbw";
            this.cbAvailableRbw.Size = new System.Drawing.Size(129, 20);
            this.cbAvailableRbw.TabIndex = 5;
            // 
            // _cbCalcRbw
            // 
            this._cbCalcRbw.AutoSize = true;
            // 
            // 
            // 
            this._cbCalcRbw.BackgroundStyle.Class = "";
            this._cbCalcRbw.Location = new System.Drawing.Point(263, 100);
            this._cbCalcRbw.Name = "_cbCalcRbw";
            this._cbCalcRbw.Size = new System.Drawing.Size(42, 15);
            this._cbCalcRbw.TabIndex = 16;
            this._cbCalcRbw.Text = "calc";
            this._cbCalcRbw.CheckedChanged += new System.EventHandler(this._cbCalcRbw_CheckedChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel3.Controls.Add(this.textBox3, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.btnAssign, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.cbBandSelection, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblChannel, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblBandSelection, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(392, 56);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(163, 33);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(65, 20);
            this.textBox3.TabIndex = 7;
            this.textBox3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox3_KeyPress);
            // 
            // btnAssign
            // 
            this.btnAssign.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAssign.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnAssign.Location = new System.Drawing.Point(234, 33);
            this.btnAssign.Name = "btnAssign";
            this.btnAssign.Size = new System.Drawing.Size(80, 20);
            this.btnAssign.TabIndex = 8;
            this.btnAssign.Text = "btnAssign";
            this.btnAssign.Click += new System.EventHandler(this.btnAssign_Click);
            // 
            // cbBandSelection
            // 
            this.cbBandSelection.DisplayMember = "Text";
            this.cbBandSelection.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbBandSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBandSelection.FormattingEnabled = true;
            this.cbBandSelection.ItemHeight = 14;
            this.cbBandSelection.Location = new System.Drawing.Point(3, 33);
            this.cbBandSelection.Name = "cbBandSelection";
            this.cbBandSelection.Size = new System.Drawing.Size(154, 20);
            this.cbBandSelection.TabIndex = 6;
            // 
            // lblChannel
            // 
            this.lblChannel.AutoSize = true;
            this.lblChannel.Location = new System.Drawing.Point(163, 10);
            this.lblChannel.Name = "lblChannel";
            this.lblChannel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblChannel.Size = new System.Drawing.Size(46, 18);
            this.lblChannel.TabIndex = 17;
            this.lblChannel.Text = "Channel";
            // 
            // lblBandSelection
            // 
            this.lblBandSelection.AutoSize = true;
            this.lblBandSelection.Location = new System.Drawing.Point(3, 10);
            this.lblBandSelection.Name = "lblBandSelection";
            this.lblBandSelection.Size = new System.Drawing.Size(31, 13);
            this.lblBandSelection.TabIndex = 16;
            this.lblBandSelection.Text = "band";
            // 
            // gbGsmServiceFactory
            // 
            this.gbGsmServiceFactory.Controls.Add(this.tableLayoutPanel3);
            this.gbGsmServiceFactory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbGsmServiceFactory.Location = new System.Drawing.Point(6, 132);
            this.gbGsmServiceFactory.Name = "gbGsmServiceFactory";
            this.gbGsmServiceFactory.Size = new System.Drawing.Size(398, 77);
            this.gbGsmServiceFactory.TabIndex = 1;
            this.gbGsmServiceFactory.TabStop = false;
            this.gbGsmServiceFactory.Text = "Channel Factory";
            // 
            // ServiceTableAddView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(410, 248);
            this.ControlBox = false;
            this.Controls.Add(this.gbGsmServiceFactory);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServiceTableAddView";
            this.Padding = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ServiceTableAddView";
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.gbGsmServiceFactory.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        /// <summary>
        /// The setter is private, so only the constructor in this class assigns the service.
        /// </summary>
        protected IServiceTable ActualService
        {
            get { return this._actualService; }
            private set { this._actualService = value; }
        }

        /// <summary>
        /// Reassigned after every successful TryAdd, so the next time the RBW list gains focus it
        /// shows the RBW of the entry just added.
        /// </summary>
        protected IServiceTableEntry ActualEntry
        {
            get { return this._actualEntry; }
            private set { this._actualEntry = value; }
        }

        #region Constructors

        // Konstruktor für die AddView
        public ServiceTableAddView(IServiceTableEntry entry, IServiceTable service)
        {
            // Only the service is required; a null entry is allowed and means nothing is
            // pre-filled.
            if (service == null)
            {
                throw new ArgumentException("Collection must not be null");
            }
            // Both properties must be set before FillViewEntries runs, because it reads
            // ActualEntry and GetOptimalRbwEntry reads ActualService.
            this.ActualService = service;
            this.ActualEntry = entry;
            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Black);
            // Controls exist only after this call, so every step below that touches a control must
            // stay after it.
            InitializeComponent();
            this.cbAvailableRbw.Enter += new EventHandler(this.cbAvailableRbw_Enter);
            // LocalizeView is virtual and called from the constructor, so a derived override runs
            // before the derived class's own constructor body.
            LocalizeView();
            this.InitChannelFactoryItems();
            FillViewEntries();
            // The limit applies to typing only; text assigned in code is not limited, which is why
            // channel names are shortened separately to the same 15 characters.
            this.tbServiceNameValue.MaxLength = 15;
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// Each time the RBW list gains focus it is rebuilt for the currently typed range, then its
        /// selection is reset: to the entry's stored RBW when there is an entry, otherwise to no
        /// selection.
        /// </summary>
        private void cbAvailableRbw_Enter(object sender, EventArgs e)
        {
            FillAvailableRbwComboxItems();
            this.SetRbwValueInAvailableCombobox();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Lets derived dialogs hide the Add button, leaving only OK and Cancel.
        /// </summary>
        protected bool ShowAddButton
        {
            get { return this.btnAdd.Visible; }
            set { this.btnAdd.Visible = value; }
        }

        #endregion

        #region Event-handling

        /// <summary>
        /// Reads the channel table file on every construction of the dialog and then fills the band
        /// list from the result.
        /// </summary>
        private void InitChannelFactoryItems()
        {
            CompressedChannelTableReader metaReader = new CompressedChannelTableReader();
            string path = Jalvanor.SRM3006.Infrastructure.Interface.Constants.Globals.GetCompressedChannelTablePathAndFilename();
            this._channelTables = metaReader.ReadChannelTables(path);
            this.FillBandComboBox();
        }

        private void FillBandComboBox()
        {
            if (_channelTables == null)
            {
                return;
            }

            foreach (var item in this._channelTables)
            {
                // Bands are stored as plain name strings; btnAssign_Click casts the selection back
                // to string and looks the table up by that name.
                this.cbBandSelection.Items.Add(item.Name); 
            }
        }

        /// <summary>
        /// Each CombinedSIUnitKeys value adds one unit object to both unit lists, so a fixed index
        /// selects the same unit in both. The index chosen below depends on the enum's declaration
        /// order.
        /// </summary>
        private void FillViewEntries()
        {
            // hier die Einheiten eintragen
            foreach (CombinedSIUnitKeys key in Enum.GetValues(typeof(CombinedSIUnitKeys)))
            {
                this.cbLowerFrequencyUnit.Items.Add(UnitFlyweightFactory.Instance.GetCombinedSIUnit(key));
                this.cbUpperFrequencyUnit.Items.Add(UnitFlyweightFactory.Instance.GetCombinedSIUnit(key));
            }
            // Standardeinheiten auf MHz setzen
            this.cbLowerFrequencyUnit.SelectedIndex = 1;
            this.cbUpperFrequencyUnit.SelectedIndex = 1;

            // Checking the box fires _cbCalcRbw_CheckedChanged, which disables the manual RBW
            // list, so a blank form starts in calculated mode.
            this._cbCalcRbw.Checked = true;
            
            if (ActualEntry == null)
            {
                return;
            }

            // Unchecking fires the handler again, which enables the list and refreshes it. The
            // text boxes are still empty at this point, so the list is filled with a 0 Hz limit;
            // the refresh below, after the fields are filled, replaces it.
            this._cbCalcRbw.Checked = false;

            // Value and unit both come from ShownEntryHelper with the same arguments, so the
            // displayed number and the selected unit stay consistent.
            this.tbLowerFrequencyValue.Text = ShownEntryHelper.Instance.ShownFreqValue(ActualEntry.ServiceFrequencyLow,
                ActualEntry.UnitFrequencyLow).ToString();

            this.tbUpperFrequencyValue.Text = ShownEntryHelper.Instance.ShownFreqValue(ActualEntry.ServiceFrequencyHigh,
                ActualEntry.UnitFrequencyHigh).ToString();

            this.tbServiceNameValue.Text = ActualEntry.ServiceName;
            this.cbLowerFrequencyUnit.SelectedItem = ShownEntryHelper.Instance.ShownFreqUnit(ActualEntry.ServiceFrequencyLow,
                ActualEntry.UnitFrequencyLow);
            this.cbUpperFrequencyUnit.SelectedItem = ShownEntryHelper.Instance.ShownFreqUnit(ActualEntry.ServiceFrequencyHigh,
                ActualEntry.UnitFrequencyHigh);

            // The list is rebuilt for the entry's range first, so the stored RBW can be selected
            // in it afterwards.
            this.RefreshAndSelectFirstRbwEntry();
            SetRbwValueInAvailableCombobox();
            // If the stored RBW is the one that would be calculated, the box is checked again and
            // the list is disabled, so reopening an entry keeps its calculated mode.
            if (CheckIsOptimalRbw(ActualEntry.ServiceFrequencyLow, ActualEntry.UnitFrequencyLow, ActualEntry.ServiceFrequencyHigh, ActualEntry.UnitFrequencyHigh))
            {
                this._cbCalcRbw.Checked = true;
            }
        }

        /// <summary>
        /// When the list ends up empty the selection is left untouched.
        /// </summary>
        private void RefreshAndSelectFirstRbwEntry()
        {
            this.FillAvailableRbwComboxItems();
            if (this.cbAvailableRbw.Items.Count > 0)
            {
                this.cbAvailableRbw.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Compares the list's current selection with the calculated entry using ==.
        /// </summary>
        private bool CheckIsOptimalRbw(double freqLow, ICombinedSIUnit freqLowUnit, double freqHigh, ICombinedSIUnit frewHighUnit)
        {
            AvailableRbwValueEntry optimalEntry = GetOptimalRbwEntry(freqLow, freqLowUnit, freqHigh, frewHighUnit);
            if (this.cbAvailableRbw.SelectedItem == optimalEntry)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks the service collection for the largest RBW allowed for the range, converts it to
        /// Hertz, then maps it to an entry of AvailableRbwValueList with GetNearestEntryFromBottom.
        /// </summary>
        private AvailableRbwValueEntry GetOptimalRbwEntry(double freqLow, ICombinedSIUnit freqLowUnit, double freqHigh, ICombinedSIUnit frewHighUnit)
        {
            double rbwValue;
            ICombinedSIUnit rbwUnit;
            this.ActualService.Services.GetMaxRbwValue(freqLow, freqLowUnit, freqHigh, frewHighUnit, out rbwValue, out rbwUnit);
            ICombinedSIUnit rbwValueUnitInHertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            double rbw = SrmUnitConverter.Convert(rbwValue, rbwUnit, rbwValueUnitInHertz);
            return AvailableRbwValueList.GetNearestEntryFromBottom(rbw);
        }

        /// <summary>
        /// Without a valid typed range the list is filled with a 0 Hz upper limit instead of being
        /// left as it was.
        /// </summary>
        private void FillAvailableRbwComboxItems()
        {
            AvailableRbwValueEntry maxRbwForEntry = this.GetMaxRbwForEntry();
            if (maxRbwForEntry != null)
            {
                SRMUserControls.AvailableRbwComboboxHelper.FillAvailableRbwComboList(this.cbAvailableRbw.Items, maxRbwForEntry.RbwValue, maxRbwForEntry.RbwUnit);
            }
            else
            {
                SRMUserControls.AvailableRbwComboboxHelper.FillAvailableRbwComboList(this.cbAvailableRbw.Items, 0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz));
            }
        }

        /// <summary>
        /// Returns null when either frequency does not parse or the upper one is below the lower
        /// one; otherwise the range is mapped to an allowed maximum RBW and then to a list entry.
        /// </summary>
        private AvailableRbwValueEntry GetMaxRbwForEntry()
        {
            double frequencyRangeInHertz;
            if (!this.GetEnteredFrequencyRangeInHertz(out frequencyRangeInHertz))
            {
                return null;
            }
            double rbwInHertz = ServiceTableEntryCollection.GetMaxRbwInHertzForFrequencyRange(frequencyRangeInHertz);
            AvailableRbwValueEntry maxPossibleRbw = AvailableRbwValueList.GetNearestEntryFromBottom(rbwInHertz);
            return maxPossibleRbw;
        }

        /// <summary>
        /// Both values are parsed, converted to Hertz through their selected units and subtracted.
        /// For example, 900 and 915 with MHz selected give a range of 15,000,000 Hz. Equal values
        /// give 0 and still succeed.
        /// </summary>
        private bool GetEnteredFrequencyRangeInHertz(out double rangeInHertz)
        {
            rangeInHertz = 0;
            double lowFrequency;
            double highFrequency;
            if (!this.GetLowerEnteredFrequencyValue(out lowFrequency))
            {
                return false;
            }
            if (!this.GetUpperEnteredFrequencyValue(out highFrequency))
            {
                return false;
            }
            ICombinedSIUnit enteredLowFrequencyUnit = this.GetLowerEnteredFrequencyUnit();
            ICombinedSIUnit enteredHighFrequencyUnit = this.GetUpperEnteredFrequencyUnit();
            ICombinedSIUnit entryLowFrequencyUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            
            double lowFrequencyAsDouble = SrmUnitConverter.Convert(lowFrequency, enteredLowFrequencyUnit, entryLowFrequencyUnit);
            double highFrequencyAsDouble = SrmUnitConverter.Convert(highFrequency, enteredHighFrequencyUnit, entryLowFrequencyUnit);
            if (highFrequencyAsDouble < lowFrequencyAsDouble)
            {
                return false;
            }
            rangeInHertz = highFrequencyAsDouble - lowFrequencyAsDouble;
            return true;
        }

        private double GetFrequencaRangeInHertz(IServiceTableEntry entry)
        {
            if (entry == null)
            {
                return 0;
            }
            ICombinedSIUnit rangeUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            double frequencyStart = SrmUnitConverter.Convert(entry.ServiceFrequencyLow, entry.UnitFrequencyLow, rangeUnit);
            double frequencyEnd = SrmUnitConverter.Convert(entry.ServiceFrequencyHigh, entry.UnitFrequencyHigh, rangeUnit);
            return (frequencyEnd - frequencyStart);
        }

        /// <summary>
        /// With an entry, its stored RBW value and unit are looked up in AvailableRbwValueList and
        /// selected; without one, the selection is cleared when the list has items.
        /// </summary>
        private void SetRbwValueInAvailableCombobox()
        {
            if (ActualEntry != null)
            {
                this.cbAvailableRbw.SelectedItem = AvailableRbwValueList.GetEntry(ActualEntry.ServiceRBW,
                    ActualEntry.UnitRBW);
            }
            else
            {
                if (this.cbAvailableRbw.Items.Count > 0)
                {
                    this.cbAvailableRbw.SelectedItem = null;
                }
            }
        }

        /// <summary>
        /// Replaces every designer placeholder text with the localized string for its ID; Add is
        /// labeled "add", OK "add and close", Cancel "close".
        /// </summary>
        protected virtual void LocalizeView()
        {
            this.Text = LanguagePicker.Instance.GetValueForID("ID_ServiceTableAddViewTitle");

            this.lblLowerFrequency.Text = LanguagePicker.Instance.GetValueForID("ID_FrequencyLow");
            this.lblChannel.Text = LanguagePicker.Instance.GetValueForID("ID_ServiceChannel");
            this.lblUpperFrequency.Text = LanguagePicker.Instance.GetValueForID("ID_FrequencyHigh");
            this.lblServiceName.Text = LanguagePicker.Instance.GetValueForID("ID_ServiceName");
            this.btnAssign.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonAssign");
            this.lblRBW.Text = LanguagePicker.Instance.GetValueForID("ID_RBWIDA");
            this._cbCalcRbw.Text = LanguagePicker.Instance.GetValueForID("ID_CalculateRbw");
            this.gbGsmServiceFactory.Text = LanguagePicker.Instance.GetValueForID("ID_ChannelFactory");
            this.lblBandSelection.Text = LanguagePicker.Instance.GetValueForID("ID_BandSelection");

            this.btnAdd.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonAdd");
            this.btnOk.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonAddAndClose");
            this.btnCancel.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonClose");
        }

        /// <summary>
        /// Lets derived dialogs relabel the OK button with another text ID.
        /// </summary>
        protected void LocalizeEditButton(string textId)
        {
            this.btnOk.Text = LanguagePicker.Instance.GetValueForID(textId);
        }

        /// <summary>
        /// Checks run in a fixed order: lower value parses, upper value parses, upper is not below
        /// lower in Hertz, then the RBW choice is within the limit. Each failure shows its message
        /// and returns false, leaving the unit and RBW outputs null and the numbers 0 or whatever
        /// was parsed. setMode is Individual in every path, including calculated mode.
        /// </summary>
        protected bool GetValuesEntered(out double lowerFrequency,
            out ICombinedSIUnit lowerFrequencyUnit,
            out double upperFrequency,
            out ICombinedSIUnit upperFrequencyUnit,
            out double RBWValue,
            out ICombinedSIUnit RBWUnit,
            out RbwSetMode setMode)
        {
            lowerFrequencyUnit = null;
            upperFrequency = 0;
            upperFrequencyUnit = null;
            RBWValue = 0;
            RBWUnit = null;
            setMode = RbwSetMode.Individual;
            if (!this.GetLowerEnteredFrequencyValue(out lowerFrequency))
            {
                MessageBoxView messageBox = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_LowerFrequencyValueLowerZero"), LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                messageBox.ShowDialog();
                return false;
            }
            if (!this.GetUpperEnteredFrequencyValue(out upperFrequency))
            {
                MessageBoxView messageBox = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_UpperFrequencyValueLowerZero"), LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                messageBox.ShowDialog();
                return false;
            }
            lowerFrequencyUnit = this.GetLowerEnteredFrequencyUnit();
            upperFrequencyUnit = this.GetUpperEnteredFrequencyUnit();
            ICombinedSIUnit unitInHertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            double lowerFrequencyValueInHertz = SrmUnitConverter.Convert(lowerFrequency, lowerFrequencyUnit, unitInHertz);
            double upperFrequencyValueInHertz = SrmUnitConverter.Convert(upperFrequency, upperFrequencyUnit, unitInHertz);
            // Equal frequencies pass; only an upper value strictly below the lower one is
            // rejected.
            if (upperFrequencyValueInHertz < lowerFrequencyValueInHertz)
            {
                MessageBoxView messageBox = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_LowFrequencyHigherThanHighFrequency"), LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                messageBox.ShowDialog();
                return false;
            }

            // The range has been validated above, so the maximum RBW computed inside this check
            // comes from the same parsed text.
            if (!CheckForValidRbwSelection(lowerFrequency, lowerFrequencyUnit, upperFrequency, upperFrequencyUnit))
            {
                MessageBoxView messageBox = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_WrongRbwSelection"), LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                messageBox.ShowDialog();
                return false;
            }
 
            // A null result here means no RBW was selected in manual mode; the method returns
            // false without a message.
            AvailableRbwValueEntry enteredRbw = this.GetEnteredRbw(lowerFrequency, lowerFrequencyUnit, upperFrequency, upperFrequencyUnit);
            if (enteredRbw == null)
            {
                return false;
            }
            RBWValue = enteredRbw.RbwValue;
            RBWUnit = enteredRbw.RbwUnit;
            setMode = RbwSetMode.Individual;
            return true;
        }

        /// <summary>
        /// In calculated mode the optimal entry is computed from the arguments; otherwise the
        /// list's selection is returned, or null when nothing is selected.
        /// </summary>
        private AvailableRbwValueEntry GetEnteredRbw(double freqLow, ICombinedSIUnit freqLowUnit, double freqHigh, ICombinedSIUnit frewHighUnit)
        {
            if (this._cbCalcRbw.Checked)
            {
                return GetOptimalRbwEntry(freqLow, freqLowUnit, freqHigh, frewHighUnit);
            }
            return this.cbAvailableRbw.SelectedItem as AvailableRbwValueEntry;
        }

        private ICombinedSIUnit GetUpperEnteredFrequencyUnit()
        {
            return this.cbUpperFrequencyUnit.SelectedItem as ICombinedSIUnit;
        }

        private ICombinedSIUnit GetLowerEnteredFrequencyUnit()
        {
            return this.cbLowerFrequencyUnit.SelectedItem as ICombinedSIUnit;
        }

        /// <summary>
        /// Parsed with the current culture; the KeyPress handlers limit what can be typed, but
        /// pasted text is only checked here.
        /// </summary>
        private bool GetUpperEnteredFrequencyValue(out double upperFrequency)
        {
            return double.TryParse(this.tbUpperFrequencyValue.Text, out upperFrequency);
        }

        private bool GetLowerEnteredFrequencyValue(out double lowerFrequency)
        {
            return double.TryParse(this.tbLowerFrequencyValue.Text, out lowerFrequency);
        }

        #endregion

        #region EventHandling 

        /// <summary>
        /// Adds the entry and leaves the dialog open, so several entries can be added one after
        /// another.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.PerformAction(sender, e);
        }

        /// <summary>
        /// Closes only when the entry was added, so invalid input keeps the dialog open with its
        /// values.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.PerformAction(sender, e))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Virtual so derived dialogs can do something other than add. Returns true only after
        /// TryAdd succeeds, and then makes the new entry the current one.
        /// </summary>
        protected virtual bool PerformAction(object sender, EventArgs e)
        {
            double lowFrequency;
            double highFrequency;
            double rbw;
            ICombinedSIUnit lowFrequencyUnit;
            ICombinedSIUnit highFrequencyUnit;
            ICombinedSIUnit RBWUnit;
            RbwSetMode rbw1;

            bool valuesEntered = this.GetValuesEntered(out lowFrequency, out lowFrequencyUnit, out highFrequency, out highFrequencyUnit, out rbw, out RBWUnit, out rbw1);
            if (!valuesEntered)
            {
                return false;
            }

            ServiceTableEntry newEntry;
            try
            {
                // The entry constructor may throw on values it rejects; its exception message is
                // shown as is.
                newEntry = new ServiceTableEntry(lowFrequency, lowFrequencyUnit, highFrequency, highFrequencyUnit, rbw, RBWUnit, this.tbServiceNameValue.Text, rbw1);
            }
            catch (Exception ex)
            {
                MessageBoxView messageBox = new MessageBoxView(ex.Message, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                messageBox.ShowDialog();
                return false;
            }

            if (ActualService.Services.TryAdd(newEntry))
            {
                this.ActualEntry = newEntry;
                return true;
            }

            // When TryAdd fails, the collection's last error text is shown as the message.
            string ds = this.ActualService.Services.GetLastError();

            MessageBoxView messageBox2 = new MessageBoxView(ds, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            messageBox2.ShowDialog();

            return false;
        }

        /// <summary>
        /// Always true in calculated mode. In manual mode the selected RBW is converted into the
        /// unit of the maximum entry and both are rounded to whole numbers before comparing. For
        /// example, a maximum of 100 kHz and a selection of 100.4 kHz give 100 against 100 and
        /// pass.
        /// </summary>
        private bool CheckForValidRbwSelection(double freqLow, ICombinedSIUnit freqLowUnit, double freqHigh, ICombinedSIUnit frewHighUnit)
        {
            if (this._cbCalcRbw.Checked)
            {
                return true;
            }
            AvailableRbwValueEntry maxRbwEntry = this.GetMaxRbwForEntry();
            AvailableRbwValueEntry selectedRbw = GetEnteredRbw(freqLow, freqLowUnit, freqHigh, frewHighUnit);
            if (selectedRbw == null)
            {
                return false;
            }
            double selectedRbwValue = SrmUnitConverter.Convert(selectedRbw.RbwValue, selectedRbw.RbwUnit, maxRbwEntry.RbwUnit);
            if(Math.Round(selectedRbwValue, 0) > Math.Round(maxRbwEntry.RbwValue, 0))
            {
                return false;
            }
            return true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks in order: channel text present, band selected, channel text parses as a float. It
        /// then looks the channel up in the chosen band. On success it fills both frequencies in
        /// MHz, the name and both units; the RBW list is refreshed the next time it gains focus.
        /// </summary>
        private void btnAssign_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.textBox3.Text))
            {
                MessageBoxView messageBox = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_ChannelInputIsMissing"), LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                messageBox.ShowDialog();
                return;
            }
            if (this.cbBandSelection.SelectedItem == null)
            {
                MessageBoxView messageBox = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_InvalidChannelInput"), LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                messageBox.ShowDialog();
                return;
            }
            float channelValue;
            bool converted = float.TryParse(this.textBox3.Text, out channelValue);
            if (!converted)
            {
                MessageBoxView messageBox = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_InvalidChannelInput"), LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                messageBox.ShowDialog();
                return;
            }
            string selectedBand = (string)this.cbBandSelection.SelectedItem;
            ICompressedChannelInformation channelInformation = this._channelTables.GetChannelInformationForChannel(selectedBand, channelValue);
            if (channelInformation == null)
            {
                // Shows the band's valid channel ranges in the error message, built by
                // CreateValidRangesString.
                string getValidChannelRangesAsString = this.CreateValidRangesString(selectedBand);
                string messageString = string.Format(LanguagePicker.Instance.GetValueForID("ID_ChannelIsInNoValidRange"), getValidChannelRangesAsString);
                MessageBoxView messageBox = new MessageBoxView(messageString, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                messageBox.ShowDialog();
                return;
            }
            this.tbLowerFrequencyValue.Text = channelInformation.StartFrequencyInMHz.ToString();
            this.tbUpperFrequencyValue.Text = channelInformation.StopFrequencaInMHz.ToString();
            string serviceTableEntry = channelInformation.ChannelName;
            serviceTableEntry = this.CheckAndCorrectServiceTableEntry(serviceTableEntry);
            this.tbServiceNameValue.Text = serviceTableEntry;
            // Units are forced to MHz because the channel information supplies its frequencies in
            // MHz.
            this.cbLowerFrequencyUnit.SelectedItem = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
            this.cbUpperFrequencyUnit.SelectedItem = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
        }

        /// <summary>
        /// Names longer than 15 characters are cut to 12 characters plus "...", which is exactly
        /// 15. A 16-character name becomes its first 12 characters followed by "...", while a
        /// 15-character name is kept unchanged.
        /// </summary>
        private string CheckAndCorrectServiceTableEntry(string channelName) 
        {
            if (channelName.Length > 15)
            {
                channelName = channelName.Substring(0, 12) + "...";
            }
            return channelName;
        }

        /// <summary>
        /// Lists each range of the band as "[start- stop (step)]", each on its own line. The first
        /// one is preceded by a line break and the others by a comma and a line break, so ranges
        /// 10–20 step 2 and 30–40 step 1 give "\r\n[10- 20 (2)],\r\n[30- 40 (1)]".
        /// </summary>
        private string CreateValidRangesString(string selectedBand)
        {

            string stringRange = string.Empty;
            if (_channelTables == null)
            {
                return stringRange;
            }
            
            ICompressedChannelTable channelTable = this._channelTables.GetTableByName(selectedBand);
           
            foreach (var range in channelTable)
            {
                stringRange+= (string.IsNullOrEmpty(stringRange) ? "\r\n" : ",\r\n");
                stringRange += "[" + range.ChannelStartIndex + "- " + range.ChannelStopIndex + " (" + range.StepChannelIncrement.ToString() + ")]";
            }
            return stringRange;

        }

        /// <summary>
        /// Passes the current text and selection so the helper can judge the character in the
        /// context of the text it would replace.
        /// </summary>
        private void tbLowerFrequencyValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValuesFrequence(e, tbLowerFrequencyValue.Text, tbLowerFrequencyValue.SelectionStart, tbLowerFrequencyValue.SelectionLength);
        }

        private void tbUpperFrequencyValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValuesFrequence(e,tbUpperFrequencyValue.Text, tbUpperFrequencyValue.SelectionStart, tbUpperFrequencyValue.SelectionLength);
        }

        /// <summary>
        /// The channel box uses the plain positive-numeric check, unlike the two frequency boxes.
        /// </summary>
        private void textBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
            ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValues(e, textBox3.Text, textBox3.SelectionStart, textBox3.SelectionLength);
        }

        #endregion

        /// <summary>
        /// Calculated mode disables the manual list. Leaving that mode rebuilds the list for the
        /// current range and selects its first item, replacing any earlier manual choice.
        /// </summary>
        private void _cbCalcRbw_CheckedChanged(object sender, EventArgs e)
        {
            this.cbAvailableRbw.Enabled = !this._cbCalcRbw.Checked;
            if (this.cbAvailableRbw.Enabled)
            {
                this.RefreshAndSelectFirstRbwEntry();
            }
        }
   }
}
