/*
 * A Windows Forms dialog that adds a run of service-table entries, one per channel index, to the
 * service table given to its constructor. At construction it reads the compressed channel tables
 * from the configured file and lists each table that has at least one from-to band entry. Picking
 * a band puts the largest step increment of that table into the increment box and into
 * _baseIncrement. Add checks the start, stop and band inputs, requires both channels to lie inside
 * one from-to entry, and checks the increment. It then steps from start to stop, building each
 * entry from that channel's frequency range and the widest RBW allowed for that width.
 * _channelTables and the current combo box selection are shared by most of the helpers.
 */
#region Using directives

using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Jalvanor.SRM3006.ObjectModel.CompressedChannels.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Persistency.CompressedChannels;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl;

#endregion

namespace Jalvanor.SRM3006.Configuration.Views.ServiceAddRangeDialogView
{
  /// <summary>
  /// Entries go straight into the caller's table, and Add does not close the dialog, so several
  /// ranges can be added before Close.
  /// </summary>
  public class ServiceAddRangeDialogView : TZM2007Form
  {
    #region Fields

    /// <summary>
    /// Only FillBandComboBox and CreateValidRangesString check this for null; the other helpers
    /// dereference it directly.
    /// </summary>
    private ICompressedChannelTables _channelTables;
    private IServiceTable _actualServiceTable;
    /// <summary>
    /// Stays 0 until a band is selected. CheckIncrement compares the user's increment against it by
    /// whole versus fractional value.
    /// </summary>
    private float _baseIncrement;

    #endregion

    #region Construktion, Initialisation, Dispose

    public ServiceAddRangeDialogView(IServiceTable service)
    {
      // The controls must exist before the combo box is filled and the texts are localized.
      InitializeComponent();
      _actualServiceTable = service;
      InitChannelFactoryItems();
      LocalizeView();
    }

    private void InitChannelFactoryItems()
    {
      CompressedChannelTableReader compressedChannelTableReader = new CompressedChannelTableReader();
      string pathAndFileName = Globals.GetCompressedChannelTablePathAndFilename();
      // The tables are read once per dialog instance; all later lookups by band name go through
      // this object.
      _channelTables = compressedChannelTableReader.ReadChannelTables(pathAndFileName);
      FillBandComboBox();
    }

    private void FillBandComboBox()
    {
      if (_channelTables == null)
      {
        return;
      }
      foreach (ICompressedChannelTable table in _channelTables)
      {
        foreach (ICompressedBandEntry entry in table)
        {
          // A table is listed only if it has a from-to entry. The break stops at the first such
          // entry, so each name is added once.
          if (entry.IsBandFromTo)
          {
            cbBandSelection.Items.Add(table.Name);
            break;
          }
        }
      }
    }

    private void LocalizeView()
    {
      Text = LanguagePicker.Instance.GetValueForID("ID_ServiceTableAddViewTitle");
      lblChannel.Text = LanguagePicker.Instance.GetValueForID("ID_ServiceChannelFrom");
      _lblChannelTo.Text = LanguagePicker.Instance.GetValueForID("ID_ServiceChannelTo");
      _lblIncrement.Text = LanguagePicker.Instance.GetValueForID("ID_ServiceIncrement");
      gbGsmServiceFactory.Text = LanguagePicker.Instance.GetValueForID("ID_ChannelFactory");
      lblBandSelection.Text = LanguagePicker.Instance.GetValueForID("ID_BandSelection");
      btnAdd.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonAdd");
      btnCancel.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonClose");
    }
    #endregion
    

    #region Event Handling

    private void btnAdd_Click(object sender, EventArgs e)
    {
      float inputStartChannel;
      float inputStopChannel;
      // Empty text gets its own message before parsing, so the user can tell a missing value from
      // a malformed one.
      if (string.IsNullOrEmpty(_tbStartChannel.Text) || string.IsNullOrEmpty(_tbStopChannel.Text))
      {
        MessageBoxView viewStartOrStopChannelIsNotValid = new MessageBoxView(
          LanguagePicker.Instance.GetValueForID("ID_ChannelInputIsMissing"),
          LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);
        viewStartOrStopChannelIsNotValid.ShowDialog();
        return;
      }


      bool isValidStartChannel = float.TryParse(_tbStartChannel.Text, out inputStartChannel);
      bool isValidStopChannel = float.TryParse(_tbStopChannel.Text, out inputStopChannel);
      if (!isValidStartChannel || !isValidStopChannel)
      {
        MessageBoxView viewStartOrStopChannelIsNotValid = new MessageBoxView(
          LanguagePicker.Instance.GetValueForID("ID_InvalidChannelInput"),
          LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);
        viewStartOrStopChannelIsNotValid.ShowDialog();
        return;
      }

      // A missing selection casts to null and is caught by IsNullOrEmpty.
      string selectedBand = (string) cbBandSelection.SelectedItem;
      if (string.IsNullOrEmpty(selectedBand))
      {
        MessageBoxView viewBandIsNotValid = new MessageBoxView(
          LanguagePicker.Instance.GetValueForID("ID_InvalidChannelInput"),
          LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);
        viewBandIsNotValid.ShowDialog();
        return;
      }

      // The range check runs before the increment is read, so an out-of-range channel reports the
      // valid ranges even if the increment is also wrong.
      bool isInputOk = CheckIsInputOK(inputStartChannel, inputStopChannel, selectedBand);
      //Eingegebene Werte für Start und End-Kanal prüfen
      if (!isInputOk)
      {
        string validRanges = CreateValidRangesString(selectedBand);
        string message = string.Format(LanguagePicker.Instance.GetValueForID("ID_ChannelIsInNoValidRange"), validRanges);
        MessageBoxView viewBandIsNotValid = new MessageBoxView(
          message,
          LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);
        viewBandIsNotValid.ShowDialog();
        return;
      }
      
      float increment;
      // A blank, unparsable or zero increment falls back to 1, which also keeps the loop below
      // from never advancing.
      if (!float.TryParse(_tbIncrement.Text, out increment) || increment == 0)
      {
        increment = 1;
      }

      // On failure the message shows the band's base increment, so the user sees which kind of
      // step is expected.
      if (!CheckIncrement(increment))
      {
        string baseValue = _baseIncrement.ToString();
        string message = string.Format(
          LanguagePicker.Instance.GetValueForID("ID_ServiceRangeDialogIncrementWarning"),
          baseValue);
        MessageBoxView viewBandIsNotValid = new MessageBoxView(
          message,
          LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);
        viewBandIsNotValid.ShowDialog();
        return;
      }

      // Anhand Eingabe -> Liste der hinzuzufügenden Servicetablezeilen erzeugen und hinzufügen
      decimal channelIndex = (decimal) inputStartChannel;
      // The index is carried as decimal so fractional steps add without float drift. For example,
      // start 1, stop 2 and increment 0.2 give 1.0, 1.2, 1.4, 1.6, 1.8 and 2.0, six entries, with
      // the last one landing exactly on the stop value.
      while (channelIndex <= (decimal) inputStopChannel)
      {
        try
        {
          // A false result from AddService is ignored. Only an exception ends the loop, and any
          // entries already added stay in the table.
          AddService((float) channelIndex);
        }
        catch (Exception)
        {
          MessageBoxView viewMessage = new MessageBoxView(
            LanguagePicker.Instance.GetValueForID("ID_InvalidValue"),
            LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
          viewMessage.ShowDialog();
          break;
        }

        channelIndex += (decimal) increment;
      }
    }

    /// <summary>
    /// Rejects only a fractional increment when the base increment is whole. For example, base 1
    /// with 0.5 fails, base 1 with 3 passes, and base 0.5 with 2 or 0.25 passes.
    /// </summary>
    private bool CheckIncrement(float increment)
    {
      if (_baseIncrement%1 == 0 && increment%1 == 0)
      {
        return true;
      }
      if (_baseIncrement%1 != 0 && increment%1 != 0)
      {
        return true;
      }
      if (_baseIncrement%1 != 0 && increment%1 == 0)
      {
        return true;
      }
      return false;

    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Builds one entry for the channel from its MHz bounds, its shortened name and the RBW chosen
    /// for its width. Returns false when there is no channel information or when TryAdd does not
    /// accept the entry.
    /// </summary>
    private bool AddService(float channelIndex)
    {
      var channelInformation = GetChannelInformation(channelIndex);
      if (channelInformation == null)
      {
        return false;
      }

      double startFrequency = channelInformation.StartFrequencyInMHz;
      double stopFrequency = channelInformation.StopFrequencaInMHz;
      string channelName = channelInformation.ChannelName;

      channelName = CheckAndCorrectServiceTableName(channelName);

      var startUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
      var stopUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
      // The RBW is chosen per channel from that channel's own frequency width, so channels of
      // different widths can get different RBW values.
      AvailableRbwValueEntry rbwConfig = GetMaxRbwForEntry(channelIndex);

      ServiceTableEntry entry = new ServiceTableEntry(
        startFrequency, 
        startUnit, 
        stopFrequency,
        stopUnit,
        rbwConfig.RbwValue, 
        rbwConfig.RbwUnit,
        channelName,
        RbwSetMode.Individual);

      if (_actualServiceTable.Services.TryAdd(entry))
      {
        return true;
      }
      return false;
    }

    private ICompressedChannelInformation GetChannelInformation(float channelIndex)
    {
      //Roachverbindung zur aktuell in der Combobox gewählten Bandtabelle
      string selectedBand = (string) cbBandSelection.SelectedItem;
      // The combo box is read on each call, so the band that counts is the one selected when Add
      // runs.
      ICompressedChannelInformation channelInformation = _channelTables.GetChannelInformationForChannel(selectedBand, channelIndex);
      return channelInformation;
    }

    /// <summary>
    /// Converts the channel's MHz bounds to Hz and returns the difference. For example, 890.0 to
    /// 890.2 MHz gives 200000 Hz. Returns false with 0 when stop is below start.
    /// </summary>
    private bool GetEnteredFrequencyRangeInHertz(float channelIndex, out double rangeInHertz)
    {
      rangeInHertz = 0;

      ICombinedSIUnit baseUnitMhz = 
        UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
      ICombinedSIUnit targetUnitHz =
        UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);

      // Umrechnung von MHz in Hz
      double startFrequency = SrmUnitConverter.Convert(GetChannelInformation(channelIndex).StartFrequencyInMHz, baseUnitMhz, targetUnitHz);
      double stopFrequency = SrmUnitConverter.Convert(GetChannelInformation(channelIndex).StopFrequencaInMHz, baseUnitMhz, targetUnitHz);

      if (stopFrequency < startFrequency)
      {
        return false;
      }
      rangeInHertz = stopFrequency - startFrequency;
      return true;
    }

    /// <summary>
    /// Turns the width into a maximum RBW in Hz, then takes an entry from AvailableRbwValueList
    /// through GetNearestEntryFromBottom. Returns null if the width cannot be computed.
    /// </summary>
    private AvailableRbwValueEntry GetMaxRbwForEntry(float channelIndex)
    {
      double rangeInHertz;
      bool gotValue = GetEnteredFrequencyRangeInHertz(channelIndex, out rangeInHertz);
      if (!gotValue)
      {
        return null;
      }

      double maxRbwInHertz = ServiceTableEntryCollection.GetMaxRbwInHertzForFrequencyRange(rangeInHertz);

      return AvailableRbwValueList.GetNearestEntryFromBottom(maxRbwInHertz);
    }

    /// <summary>
    /// Builds the text for the out-of-range message, one "[start- stop (step)]" per from-to entry.
    /// For example, entries 1–10 step 1 and 20–30 step 2 give "\n[1- 10 (1)],\n[20- 30 (2)]".
    /// </summary>
    private string CreateValidRangesString(string selectedBand)
    {
      string validRanges = string.Empty;

      if (_channelTables == null)
      {
        return validRanges;
      }

      ICompressedChannelTable selectedTable = _channelTables.GetTableByName(selectedBand);
      foreach (ICompressedBandEntry entry in selectedTable)
      {
        if (entry.IsBandFromTo)
        {
          // The first range is preceded only by a newline, and every later one by a comma and a
          // newline, so the list starts on its own line.
          validRanges += string.IsNullOrEmpty(validRanges) ? "\n" : ",\n";
          validRanges += "[" +
                         entry.ChannelStartIndex + "- " +
                         entry.ChannelStopIndex + " (" +
                         entry.StepChannelIncrement + ")]";
        }
      }

      return validRanges;
    }

    /// <summary>
    /// Names longer than 15 characters become their first 12 characters plus "...", exactly 15 in
    /// total. A 20-character name therefore loses its last 8 characters.
    /// </summary>
    private static string CheckAndCorrectServiceTableName(string channelName)
    {
      if (channelName.Length > 15)
      {
        channelName = channelName.Substring(0, 12) + "...";
      }
      return channelName;
    }

    /// <summary>
    /// Both channels must lie in the same from-to entry, with inclusive bounds. For example, with
    /// entries 1–10 and 20–30, the range 2..8 passes but 5..25 fails, because no single entry holds
    /// both ends.
    /// </summary>
    private bool CheckIsInputOK(float inputStartChannel, float inputStopChannel, string selectedBand)
    {
      ICompressedChannelTable bandTable = _channelTables.GetTableByName(selectedBand);

      bool isOk = false;
      foreach (ICompressedBandEntry entry in bandTable)
      {
        if (entry.ChannelStartIndex <= inputStartChannel && entry.ChannelStopIndex >= inputStartChannel
         && entry.ChannelStartIndex <= inputStopChannel && entry.ChannelStopIndex >= inputStopChannel
         && entry.IsBandFromTo)
        {
          isOk = true;
        }
      }
      return isOk;
    }

    /// <summary>
    /// Sets the increment box and _baseIncrement to the largest StepChannelIncrement in the chosen
    /// table, skipping null entries. For example, steps 1 and 0.2 give 1. Any exception is
    /// swallowed, and the previous values stay.
    /// </summary>
    private void cbBandSelection_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        if (cbBandSelection != null && cbBandSelection.SelectedItem != null)
        {
          string selectedChannel = (string)cbBandSelection.SelectedItem;
          ICompressedChannelTable table = _channelTables.GetTableByName(selectedChannel);
          // An unknown band name leaves the increment box and _baseIncrement unchanged.
          if (table == null) return;

          float minIncrement = 0;
          foreach (ICompressedBandEntry entry in table)
          {
            if (entry!=null && minIncrement < entry.StepChannelIncrement)
            {
              minIncrement = entry.StepChannelIncrement;
            }
          }

          _tbIncrement.Text = minIncrement.ToString();
          _baseIncrement = minIncrement;
        }
      }
      catch (Exception)
      {
      }
      
    }

    /// <summary>
    /// All three text boxes pass their keystrokes, current text and selection to the same helper
    /// for positive numeric input.
    /// </summary>
    private void _tbStartChannel_KeyPress(object sender, KeyPressEventArgs e)
    {
      ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValues(
        e,
        _tbStartChannel.Text,
        _tbStartChannel.SelectionStart,
        _tbStartChannel.SelectionLength);
    }

    private void _tbStopChannel_KeyPress(object sender, KeyPressEventArgs e)
    {
      ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValues(
        e,
        _tbStopChannel.Text,
        _tbStopChannel.SelectionStart,
        _tbStopChannel.SelectionLength);
    }

    private void _tbIncrement_KeyPress(object sender, KeyPressEventArgs e)
    {
      ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValues(
        e,
        _tbIncrement.Text,
        _tbIncrement.SelectionStart,
        _tbIncrement.SelectionLength);
    }
    #endregion

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposes only the designer container, and only on an explicit dispose, before the base
      // form cleans up.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.btnAdd = new DevComponents.DotNetBar.ButtonX();
      this.btnCancel = new DevComponents.DotNetBar.ButtonX();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this._tbStartChannel = new System.Windows.Forms.TextBox();
      this.cbBandSelection = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.lblChannel = new System.Windows.Forms.Label();
      this.lblBandSelection = new System.Windows.Forms.Label();
      this._tbStopChannel = new System.Windows.Forms.TextBox();
      this._lblChannelTo = new System.Windows.Forms.Label();
      this._tbIncrement = new System.Windows.Forms.TextBox();
      this._lblIncrement = new System.Windows.Forms.Label();
      this.gbGsmServiceFactory = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel2.SuspendLayout();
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
      this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.tableLayoutPanel2.Location = new System.Drawing.Point(5, 80);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 1;
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.Size = new System.Drawing.Size(374, 34);
      this.tableLayoutPanel2.TabIndex = 2;
      // 
      // btnAdd
      // 
      this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnAdd.AutoSize = true;
      this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnAdd.Location = new System.Drawing.Point(239, 3);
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
      this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnCancel.Location = new System.Drawing.Point(296, 3);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 11;
      this.btnCancel.Text = "btnClose";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // tableLayoutPanel3
      // 
      this.tableLayoutPanel3.ColumnCount = 4;
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel3.Controls.Add(this._tbStartChannel, 1, 1);
      this.tableLayoutPanel3.Controls.Add(this.cbBandSelection, 0, 1);
      this.tableLayoutPanel3.Controls.Add(this.lblChannel, 1, 0);
      this.tableLayoutPanel3.Controls.Add(this.lblBandSelection, 0, 0);
      this.tableLayoutPanel3.Controls.Add(this._tbStopChannel, 2, 1);
      this.tableLayoutPanel3.Controls.Add(this._lblChannelTo, 2, 0);
      this.tableLayoutPanel3.Controls.Add(this._tbIncrement, 3, 1);
      this.tableLayoutPanel3.Controls.Add(this._lblIncrement, 3, 0);
      this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
      this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
      this.tableLayoutPanel3.RowCount = 2;
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel3.Size = new System.Drawing.Size(368, 57);
      this.tableLayoutPanel3.TabIndex = 0;
      // 
      // _tbStartChannel
      // 
      this._tbStartChannel.Location = new System.Drawing.Point(153, 33);
      this._tbStartChannel.Name = "_tbStartChannel";
      this._tbStartChannel.Size = new System.Drawing.Size(61, 20);
      this._tbStartChannel.TabIndex = 7;
      this._tbStartChannel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._tbStartChannel_KeyPress);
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
      this.cbBandSelection.Size = new System.Drawing.Size(144, 20);
      this.cbBandSelection.TabIndex = 6;
      this.cbBandSelection.SelectedIndexChanged += new System.EventHandler(this.cbBandSelection_SelectedIndexChanged);
      // 
      // lblChannel
      // 
      this.lblChannel.AutoSize = true;
      this.lblChannel.Location = new System.Drawing.Point(153, 10);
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
      // _tbStopChannel
      // 
      this._tbStopChannel.Location = new System.Drawing.Point(220, 33);
      this._tbStopChannel.Name = "_tbStopChannel";
      this._tbStopChannel.Size = new System.Drawing.Size(67, 20);
      this._tbStopChannel.TabIndex = 18;
      this._tbStopChannel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._tbStopChannel_KeyPress);
      // 
      // _lblChannelTo
      // 
      this._lblChannelTo.AutoSize = true;
      this._lblChannelTo.Location = new System.Drawing.Point(220, 10);
      this._lblChannelTo.Name = "_lblChannelTo";
      this._lblChannelTo.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
      this._lblChannelTo.Size = new System.Drawing.Size(35, 18);
      this._lblChannelTo.TabIndex = 19;
      this._lblChannelTo.Text = "label1";
      // 
      // _tbIncrement
      // 
      this._tbIncrement.Location = new System.Drawing.Point(293, 33);
      this._tbIncrement.Name = "_tbIncrement";
      this._tbIncrement.Size = new System.Drawing.Size(72, 20);
      this._tbIncrement.TabIndex = 20;
      this._tbIncrement.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._tbIncrement_KeyPress);
      // 
      // _lblIncrement
      // 
      this._lblIncrement.AutoSize = true;
      this._lblIncrement.Location = new System.Drawing.Point(293, 10);
      this._lblIncrement.Name = "_lblIncrement";
      this._lblIncrement.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
      this._lblIncrement.Size = new System.Drawing.Size(35, 18);
      this._lblIncrement.TabIndex = 21;
      this._lblIncrement.Text = "label1";
      // 
      // gbGsmServiceFactory
      // 
      this.gbGsmServiceFactory.Controls.Add(this.tableLayoutPanel3);
      this.gbGsmServiceFactory.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbGsmServiceFactory.Location = new System.Drawing.Point(5, 5);
      this.gbGsmServiceFactory.Name = "gbGsmServiceFactory";
      this.gbGsmServiceFactory.Size = new System.Drawing.Size(374, 75);
      this.gbGsmServiceFactory.TabIndex = 1;
      this.gbGsmServiceFactory.TabStop = false;
      this.gbGsmServiceFactory.Text = "Channel Factory";
      // 
      // ServiceAddRangeDialogView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
      this.ClientSize = new System.Drawing.Size(384, 119);
      this.ControlBox = false;
      this.Controls.Add(this.gbGsmServiceFactory);
      this.Controls.Add(this.tableLayoutPanel2);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ServiceAddRangeDialogView";
      this.Padding = new System.Windows.Forms.Padding(5);
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "ServiceAddRangeDialogView";
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      this.gbGsmServiceFactory.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Fields for the designer-created controls, assigned in InitializeComponent; the localized
    /// texts replace their design-time placeholder texts.
    /// </summary>
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private ButtonX btnAdd;
    private ButtonX btnCancel;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.TextBox _tbStartChannel;
    private System.Windows.Forms.Label lblChannel;
    private System.Windows.Forms.GroupBox gbGsmServiceFactory;
    private ComboBoxEx cbBandSelection;
    private System.Windows.Forms.Label lblBandSelection;
    private System.Windows.Forms.TextBox _tbStopChannel;
    private System.Windows.Forms.Label _lblChannelTo;
    private System.Windows.Forms.TextBox _tbIncrement;
    private System.Windows.Forms.Label _lblIncrement;
  }
}
