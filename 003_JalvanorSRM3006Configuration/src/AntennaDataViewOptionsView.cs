/*
 * Shows the view options for one antenna item: style, unit, graphical zoom and reset panels
 * stacked in a scrollable panel, or a centered error label when the item is null or invalid. The
 * constructor builds the panels and then subscribes to their grid, button and size events.
 * ShowItem stores the item and the shared ViewOptionsSettings, then fills the panels from it. Each
 * edit handler calls the presenter and then refills the affected panel from that same settings
 * object, so the panels show whatever it holds after the call. Any panel size change recomputes
 * the inner panel's scroll minimum.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.WinForms;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.Configuration.Views;
using DevComponents.DotNetBar;
using Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels;
using Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels.GraphicalZoomPointViews;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Microsoft.Practices.CompositeUI.SmartParts;
using Alritra.Logging;
using Microsoft.Practices.ObjectBuilder;

namespace Jalvanor.SRM3006.Configuration
{
  [SmartPart]
  public partial class AntennaDataViewOptionsView : UserControl, IAntennaDataViewOptionsView
  {
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Set only through the injected Presenter property; OnLoad and every handler dereference it
    /// directly, so it must be set before the view loads.
    /// </summary>
    private AntennaDataViewOptionsViewPresenter _presenter;
    /// <summary>
    /// Null until the first ShowItem with a valid item; every FillDatas refill reads from this one
    /// object.
    /// </summary>
    private ViewOptionsSettings _settings;
    /// <summary>
    /// Last valid antenna passed to ShowItem; a unit change hands it back to the presenter.
    /// </summary>
    private IAntenna _shownItem;

    /// <summary>
    /// Created in InitView and docked Top inside _mainPanelEx; the order of the Init calls fixes
    /// their stacking order.
    /// </summary>
    private DefaultOption _defaultOption;
    private GraphicalZoomOption _graphicalZoomOption;
    private StyleOption _styleOption;
    private UnitOption _unitOption;

    #region Properties

    #region public AntennaDataViewOptionsViewPresenter Presenter

    /// <summary>
    /// [CreateNew] has the ObjectBuilder build a fresh presenter when this view is built up; the
    /// setter gives the presenter its back reference to the view.
    /// </summary>
    [CreateNew]
    public AntennaDataViewOptionsViewPresenter Presenter
    {
      set
      {
        _presenter = value;
        _presenter.View = this;
      }
    }

    #endregion

    #endregion

    /// <summary>
    /// The view leaves the work item's Items first, because that step reads WorkItem through the
    /// presenter, which is disposed right after.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (_presenter != null && _presenter.WorkItem != null)
        {
          _presenter.WorkItem.Items.Remove(this);
        }
        if (_presenter != null)
        {
          _presenter.Dispose();
        }
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this._errorText = new System.Windows.Forms.Label();
      this._mainPanelEx = new DevComponents.DotNetBar.PanelEx();
      this.SuspendLayout();
      // 
      // _errorText
      // 
      this._errorText.AutoSize = true;
      this._errorText.Location = new System.Drawing.Point(19, 19);
      this._errorText.Name = "_errorText";
      this._errorText.Size = new System.Drawing.Size(49, 13);
      this._errorText.TabIndex = 0;
      this._errorText.Text = "errorText";
      // 
      // _mainPanelEx
      // 
      this._mainPanelEx.AutoScroll = true;
      this._mainPanelEx.CanvasColor = System.Drawing.Color.Transparent;
      this._mainPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this._mainPanelEx.Dock = System.Windows.Forms.DockStyle.Fill;
      this._mainPanelEx.Location = new System.Drawing.Point(0, 0);
      this._mainPanelEx.Name = "_mainPanelEx";
      this._mainPanelEx.Size = new System.Drawing.Size(332, 192);
      this._mainPanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
      this._mainPanelEx.Style.BackColor1.Alpha = ((byte)(0));
      this._mainPanelEx.Style.BackColor1.Color = System.Drawing.Color.Transparent;
      this._mainPanelEx.Style.BackColor2.Alpha = ((byte)(0));
      this._mainPanelEx.Style.BackColor2.Color = System.Drawing.Color.Transparent;
      this._mainPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this._mainPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this._mainPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this._mainPanelEx.Style.GradientAngle = 90;
      this._mainPanelEx.TabIndex = 1;
      // 
      // AntennaDataViewOptionsView
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.AutoScroll = true;
      this.AutoSize = true;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
      this.Controls.Add(this._mainPanelEx);
      this.Controls.Add(this._errorText);
      this.Name = "AntennaDataViewOptionsView";
      this.Size = new System.Drawing.Size(332, 192);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    private Label _errorText;

    /// <summary>
    /// InitializeComponent must run first because InitView uses _mainPanelEx and _errorText.
    /// RegisterEvents must follow InitView because it subscribes to the panels that InitView
    /// creates.
    /// </summary>
    public AntennaDataViewOptionsView()
    {
      InitializeComponent();
      InitView();

      RegisterEvents();
    }

    private void InitView()
    {
      this.BackColor = Globals.ControlBackgroundColor;

      InitStyleOption();
      InitUnitOption();
      InitGraphicalZoomOption();
      InitDefaultOption();

      // Runs after the four panels exist, because SetMinimumSize reads each panel's
      // GetControlMinSize.
      InitMainPanel();

      InitErrorText();
      
      SetVisibleOptions();
    }

    #region private void InitMainPanel()

    private PanelEx _mainPanelEx;

    private void InitMainPanel()
    {
      this._mainPanelEx.Style.BorderColor.Color = Globals.ControlBackgroundColor;
      SetMinimumSize();
    }
    #endregion
    
    private void InitStyleOption()
    {
      _styleOption = new StyleOption();
      this._mainPanelEx.Controls.Add(this._styleOption);
      this._styleOption.Dock = DockStyle.Top;
    }

    private void InitUnitOption()
    {
      _unitOption = new UnitOption();
      this._mainPanelEx.Controls.Add(this._unitOption);
      this._unitOption.Dock = DockStyle.Top;
    }

    private void InitGraphicalZoomOption()
    {
      _graphicalZoomOption = new GraphicalZoomOption();
      this._mainPanelEx.Controls.Add(this._graphicalZoomOption);
      this._graphicalZoomOption.Dock = DockStyle.Top;
    }

    private void InitDefaultOption()
    {
      _defaultOption = new DefaultOption();
      this._mainPanelEx.Controls.Add(this._defaultOption);
      this._defaultOption.Dock = DockStyle.Top;
    }

    /// <summary>
    /// The label fills the whole control, alongside _mainPanelEx; CheckForSingleItem shows exactly
    /// one of the two.
    /// </summary>
    private void InitErrorText()
    {
      this._errorText.BackColor = Globals.ControlBackgroundColor;
      this._errorText.AutoSize = false;
      this._errorText.Dock = DockStyle.Fill;
      this._errorText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    }

    public void LocalizeView()
    {
      LocalizeErrorText();
    }

    /// <summary>
    /// Sets only the text for the no-item case; CheckForSingleItem writes the invalid-item text
    /// itself.
    /// </summary>
    private void LocalizeErrorText()
    {
      _errorText.Text = LanguagePicker.Instance.GetValueForID("ID_NoSingleItem");
    }

    #region protected override void OnLoad(EventArgs e)
    /// <summary>
    /// The presenter is notified before base.OnLoad raises the Load event to other subscribers.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      _presenter.OnViewReady();
      base.OnLoad(e);
    }
    #endregion

    /// <summary>
    /// A null or invalid item returns early and leaves the previous _shownItem and _settings as
    /// they were. _defaultOption is not filled here; it only supplies the reset button.
    /// </summary>
    public void ShowItem(IAntenna actualItem, ViewOptionsSettings settings)
    {
      if (!CheckForSingleItem(actualItem))
      {
        return;
      }

      _shownItem = actualItem;
      _settings = settings;

      SetVisibleOptions();

      _styleOption.FillDatas(_settings);
      _unitOption.FillDatas(_settings);
      _graphicalZoomOption.FillDatas(_settings);

      // Filling can change the panels' sizes, so the scroll minimum is recomputed afterwards.
      SetMinimumSize();
    }

    /// <summary>
    /// Example cases: null hides the panel, shows the error with its current text and returns
    /// false; invalid data does the same but sets the configuration error text; valid data shows
    /// the panel, hides the error and returns true.
    /// </summary>
    private bool CheckForSingleItem(IAntenna actualItem)
    {
      _mainPanelEx.Visible = actualItem != null && actualItem.IsDataValid ? true : false;

      if ((actualItem != null) && (actualItem.IsDataValid))
      {
        _errorText.Visible = false;
      }
      else
      {
        _errorText.Visible = true;
      }

      if ((actualItem != null) && (actualItem.IsDataValid == false))
      {
        _errorText.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationItemError");
      }

      if ((actualItem == null) || (actualItem.IsDataValid == false))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// For an antenna, only the first line's color and width rows are visible. The second color
    /// picker is removed from its expandable panel, not just hidden.
    /// </summary>
    private void SetVisibleOptions()
    {
      _graphicalZoomOption.Visible = true;

      _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineColor1].Visible = true;
      _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineColor2].Visible = false;
      _styleOption.colorPickerButton1.Visible = true;
      _styleOption.expandablePanel1.Controls.Remove(_styleOption.colorPickerButton2);

      _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineWidth1].Visible = true;
      _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineWidth2].Visible = false;

      _styleOption.Visible = true;
      _unitOption.Visible = true;
    }

    #region private void RegisterEvents()

    #region EventHandling
    /// <summary>
    /// Every panel's size-changed event goes to minimumSizeChanged, which keeps the scroll minimum
    /// current.
    /// </summary>
    private void RegisterEvents()
    {
      RegisterResetSettingsEvent();
      RegisterUnitOptionEvents();
      RegisterStyleOptionEvents();
      RegisterGraphicalZoomEvent();
    }

    private void RegisterUnitOptionEvents()
    {
      _unitOption.dataGridViewX1.EditingControlShowing += unitOptionDataGridViewX1_EditingControlShowing;
      _unitOption.dataGridViewX1.DataError += unitOptionDataGridViewX1_DataError;
      _unitOption.UnitOptionSizeChanged += minimumSizeChanged;
    }

    private void RegisterStyleOptionEvents()
    {
      _styleOption.colorPickerButton1.SelectedColorChanged += colorPickerButton1_SelectedColorChanged;
      _styleOption.dataGridViewX1.EditingControlShowing += styleOptionDataGridViewX1_EditingControlShowing;
      _styleOption.StyleOptionSizeChanged += minimumSizeChanged;
    }

    private void RegisterResetSettingsEvent()
    {
      _defaultOption.resetSettingsButton.Click += resetSettingsButton_Click;
      _defaultOption.DefaultOptionSizeChanged += minimumSizeChanged;
    }

    private void RegisterGraphicalZoomEvent()
    {
      _graphicalZoomOption.dataGridViewX1.CellContentClick += dataGridViewX1_CellContentClick;
      _graphicalZoomOption.GraphicalZoomOptionSizeChanged += minimumSizeChanged;
    }

    /// <summary>
    /// Handling DataError keeps the DataGridView from showing its default error dialog.
    /// </summary>
    private void unitOptionDataGridViewX1_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
      e.Cancel = false;
    }

    /// <summary>
    /// The grid can reuse its editing control across edits. Unsubscribing before subscribing keeps
    /// one handler per combo box, not one per edit.
    /// </summary>
    private void unitOptionDataGridViewX1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
      if (e.Control == null)
      {
        return;
      }

      ComboBox comboBox = (ComboBox)e.Control;
      if (comboBox != null)
      {
        comboBox.SelectedIndexChanged -= editingUnitComboBox_SelectedIndexChanged;
        comboBox.SelectedIndexChanged += editingUnitComboBox_SelectedIndexChanged;
      }
    }

    /// <summary>
    /// The unit text goes to the presenter before the zoom update for the shown item. The zoom
    /// panel is refilled last so it shows the result.
    /// </summary>
    private void editingUnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (sender == null )
      {
        return;
      }
      ComboBox comboBox = (ComboBox)sender;
      _presenter.SetSelectedUnit(comboBox.Text);
      _presenter.GraphicalZoomUnitChanged(_shownItem);
      _graphicalZoomOption.FillDatas(_settings);

    }

    /// <summary>
    /// ToArgb packs the picked color into an int for the presenter; then only color row 1 is
    /// redrawn.
    /// </summary>
    private void colorPickerButton1_SelectedColorChanged(object sender, EventArgs e)
    {
      _presenter.SetLineColor1(_styleOption.colorPickerButton1.SelectedColor.ToArgb());
      _styleOption.FillColorRow1(_settings);
    }

    /// <summary>
    /// Uses the same unsubscribe-then-subscribe step as the unit grid to avoid duplicate handlers.
    /// </summary>
    private void styleOptionDataGridViewX1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
      ComboBox comboBox = (ComboBox)e.Control;
      if (comboBox != null)
      {
        comboBox.SelectedIndexChanged -= editingLineComboBox_SelectedIndexChanged;
        comboBox.SelectedIndexChanged += editingLineComboBox_SelectedIndexChanged;
      }
    }

    /// <summary>
    /// The change applies only while width row 1 is selected. The text is parsed as a byte, so "2"
    /// becomes 2, while non-numeric or out-of-range text throws from Convert.ToByte.
    /// </summary>
    private void editingLineComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      ComboBox comboBox = (ComboBox)sender;

      if (_styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineWidth1].Selected == true)
      {
        _presenter.SetLineWidth1(Convert.ToByte(comboBox.Text));
      }
    }


    /// <summary>
    /// Clicks outside the button column are ignored. The Y min/max rows open the label dialog, the
    /// frequency min/max rows open the point dialog, and other rows do nothing.
    /// </summary>
    private void dataGridViewX1_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.ColumnIndex != _graphicalZoomOption.GetColumnIndexButton)
      {
        return; 
      }

      if (e.RowIndex == _graphicalZoomOption.GetRowIndexYMin)
      {
        ShowLabelPointView(GraphicalZoomRowIndex.VerticalMin);
        return;
      }
      if (e.RowIndex == _graphicalZoomOption.GetRowIndexYMax)
      {
        ShowLabelPointView(GraphicalZoomRowIndex.VerticalMax);
        return;
      }
      if (e.RowIndex == _graphicalZoomOption.GetRowIndexFMin)
      {
        ShowPointView(GraphicalZoomRowIndex.FrequencyMin);
        return;
      }
      if (e.RowIndex == _graphicalZoomOption.GetRowIndexFMax)
      {
        ShowPointView(GraphicalZoomRowIndex.FrequencyMax);
        return;
      }
    }

    /// <summary>
    /// The dialog is modal and receives the same _settings object. Afterwards, whatever the dialog
    /// returns, the presenter is notified and the zoom panel is refilled.
    /// </summary>
    private void ShowPointView(GraphicalZoomRowIndex rowIndex)
    {
      GraphicalZoomPointView dlg = new GraphicalZoomPointView(rowIndex, _settings);
      dlg.ShowDialog();

      _presenter.SetChangedZoomPointValue();
      _graphicalZoomOption.FillDatas(_settings);
    }

    private void ShowLabelPointView(GraphicalZoomRowIndex rowIndex)
    {
      GraphicalZoomPointLabelView dlg = new GraphicalZoomPointLabelView(rowIndex, _settings);
      dlg.ShowDialog();

      _presenter.SetChangedZoomPointValue();
      _graphicalZoomOption.FillDatas(_settings);
    }

    /// <summary>
    /// Reset goes through the presenter first; then all three data panels are refilled from
    /// _settings.
    /// </summary>
    private void resetSettingsButton_Click(object sender, EventArgs e)
    {
      _presenter.SetDefaultSettings();
      _styleOption.FillDatas(_settings);
      _unitOption.FillDatas(_settings);
      _graphicalZoomOption.FillDatas(_settings);
    }

    private void minimumSizeChanged(object sender, EventArgs e)
    {
      SetMinimumSize();
    }

    /// <summary>
    /// The panels stack vertically, so heights add up and the width is the widest panel. Example:
    /// widths 200, 310, 250, 180 and heights 60, 120, 90, 30 give 310 x 300.
    /// </summary>
    private System.Drawing.Size GetMinimumSize()
    {
      System.Drawing.Size unitSize = _unitOption.GetControlMinSize;
      System.Drawing.Size styleSize = _styleOption.GetControlMinSize;
      System.Drawing.Size graphicalZoomSize = _graphicalZoomOption.GetControlMinSize;
      System.Drawing.Size defaultSize = _defaultOption.GetControlMinSize;

      int height = unitSize.Height + styleSize.Height + graphicalZoomSize.Height + defaultSize.Height;
      int width = 0;

      if (unitSize.Width > width)
      {
        width = unitSize.Width;
      }
      if (styleSize.Width > width)
      {
        width = styleSize.Width;
      }
      if (graphicalZoomSize.Width > width)
      {
        width = graphicalZoomSize.Width;
      }
      if (defaultSize.Width > width)
      {
        width = defaultSize.Width;
      }

      return new System.Drawing.Size(width, height);
    }

    /// <summary>
    /// The outer control's scrolling is switched off and its minimum zeroed, so only _mainPanelEx
    /// scrolls.
    /// </summary>
    private void SetMinimumSize()
    {
      AutoScrollMinSize = new System.Drawing.Size(0, 0);
      _mainPanelEx.AutoScrollMinSize = GetMinimumSize();
      _mainPanelEx.AutoScroll = true;
      AutoScroll = false;
    }

    /// <summary>
    /// Turns off scrolling on both the control and the inner panel and clears both minimums.
    /// </summary>
    public void DisableMinimumSize()
    {
      AutoScrollMinSize = new System.Drawing.Size(0, 0);
      _mainPanelEx.AutoScrollMinSize = new System.Drawing.Size(0, 0);
      _mainPanelEx.AutoScroll = false;
      AutoScroll = false;
    }
    #endregion
    #endregion

    #region internal void EnableCopyToClipboardButton( bool enable )

    internal void EnableCopyToClipboardButton( bool p )
    {
      _presenter.EnableCopyToClipboardButton( p );
    }
    #endregion

    /// <summary>
    /// BringToFront raises this control above its siblings in the z-order.
    /// </summary>
    public void ActivateMe()
    {
      this.BringToFront();
    }
  }
}
