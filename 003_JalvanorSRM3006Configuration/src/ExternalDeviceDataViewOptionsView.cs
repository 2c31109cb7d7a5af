/*
 * A settings panel for one external device, built from four stacked option panels (style, unit,
 * graphical zoom, reset to defaults) inside a scrolling panel, with an error label shown in their
 * place when there is no valid item. ShowItem stores the item and its ViewOptionsSettings, shows
 * or hides the second-line rows, and fills each panel from that shared settings object. Edits in
 * the panels go to the presenter, and the affected panel is then refilled from the same settings
 * object so it shows the stored values. Whenever a panel reports a size change, the scroll minimum
 * of the inner panel is recomputed from the minimum sizes of all four.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels;
using Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels.GraphicalZoomPointViews;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;

namespace Jalvanor.SRM3006.Configuration
	{
	[SmartPart]
	public class ExternalDeviceDataViewOptionsView : UserControl , IExternalDeviceDataViewOptionsView
		{
		//Attention: a UserControl that inherits from  IExternalDeviceDataViewOptionsView


		ExternalDeviceDataViewOptionsViewPresenter _presenter;
		private System.ComponentModel.IContainer components;
		private Label _errorText;

        /// <summary>
        /// Null until ShowItem accepts a valid item; the presenter and every panel work on this
        /// same object, so the event handlers refill the panels from it after each change.
        /// </summary>
        ViewOptionsSettings _settings = null;
        IExternalDevice _shownItem = null;
		/// <summary>
		/// Starts as true so that all style rows are visible at construction; ShowItem then sets it
		/// from the item's Switchable flag.
		/// </summary>
		bool _show2lines = true;
		DefaultOption _defaultOption;
        GraphicalZoomOption _graphicalZoomOption;
        StyleOption _styleOption;
        UnitOption _unitOption;

        DevComponents.DotNetBar.PanelEx _mainPanelEx;
		int _autoScrollMinWidth;

		/// <summary>
		/// The presenter is injected through this setter and gets a back reference to the view; it
		/// must be set before OnLoad, which calls the presenter without a null check.
		/// </summary>
		[CreateNew]
		public ExternalDeviceDataViewOptionsViewPresenter Presenter
			{
			set
				{
				_presenter = value;
				_presenter.View = this;
				}
			}

		protected override void Dispose( bool disposing )
			{
			if( disposing )
				{
				// The removal reads _presenter.WorkItem, so it has to run before the presenter is
				// disposed on the next line.
				if (_presenter != null && _presenter.WorkItem != null)
					_presenter.WorkItem.Items.Remove(this);
				if (_presenter!=null) _presenter.Dispose();
				if (components != null)
					{
					components.Dispose();
					}
				}
			base.Dispose( disposing );
			}

		#region Designer generated Code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
			this._errorText = new System.Windows.Forms.Label();
            this._mainPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.SuspendLayout();
            // 
            // _errorText
            // 
            this._errorText.AutoSize = true;
            this._errorText.Location = new System.Drawing.Point(24, 23);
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
            this._mainPanelEx.Size = new System.Drawing.Size(265, 116);
            this._mainPanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._mainPanelEx.Style.BackColor1.Alpha = ((byte)(0));
            this._mainPanelEx.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this._mainPanelEx.Style.BackColor2.Alpha = ((byte)(0));
            this._mainPanelEx.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this._mainPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this._mainPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this._mainPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._mainPanelEx.Style.GradientAngle = 90;
            this._mainPanelEx.TabIndex = 1;
            // 
            // ExternalDeviceDataViewOptionsView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this._mainPanelEx);
            this.Controls.Add(this._errorText);
            this.Name = "ExternalDeviceDataViewOptionsView";
            this.Size = new System.Drawing.Size(265, 116);
            this.ResumeLayout(false);
            this.PerformLayout();

			}

		#endregion

		/// <summary>
		/// The order matters: InitializeComponent creates the main panel and error label that
		/// InitView fills, and InitView creates the option panels whose events RegisterEvents
		/// subscribes to.
		/// </summary>
		public ExternalDeviceDataViewOptionsView()
        {
			InitializeComponent();
			InitView();
			RegisterEvents();
        }

		#region InitView
		void InitView()
			{
			this.BackColor = Globals.ControlBackgroundColor;
			InitStyleOption();
			InitUnitOption();
			InitGraphicalZoomOption();
			InitDefaultOption();

			// This runs after all four panels exist, because SetMinimumSize reads the minimum size
			// of each one.
			InitMainPanel();
			InitErrorText();
			
			SetVisibleOptions();
			}

		void InitMainPanel()
			{
			_mainPanelEx.Style.BorderColor.Color = Globals.ControlBackgroundColor;
			SetMinimumSize();
            }

		/// <summary>
		/// Each Init*Option method has the same shape: create the panel, dock it to the top of the
		/// main panel, and raise _autoScrollMinWidth if the panel needs more width.
		/// </summary>
		void InitStyleOption()
			{
            _styleOption = new StyleOption();
			_mainPanelEx.Controls.Add(_styleOption);
			_styleOption.Dock = DockStyle.Top;
			if (_autoScrollMinWidth < _styleOption.GetControlMinWidth)
				{
				_autoScrollMinWidth = _styleOption.GetControlMinWidth;
				}
			}

		void InitUnitOption()
			{
            _unitOption = new UnitOption();
			_mainPanelEx.Controls.Add(_unitOption);
			_unitOption.Dock = DockStyle.Top;
			if (_autoScrollMinWidth < _unitOption.GetControlMinWidth)
				{
				_autoScrollMinWidth = _unitOption.GetControlMinWidth;
				}
			}

		void InitGraphicalZoomOption()
			{
            _graphicalZoomOption = new GraphicalZoomOption();
			_mainPanelEx.Controls.Add(_graphicalZoomOption);
			_graphicalZoomOption.Dock = DockStyle.Top;
			if (_autoScrollMinWidth < _graphicalZoomOption.GetControlMinWidth)
				{
				_autoScrollMinWidth = _graphicalZoomOption.GetControlMinWidth;
				}
			}

		void InitDefaultOption()
			{
			_defaultOption = new DefaultOption();
			_mainPanelEx.Controls.Add(_defaultOption);
			_defaultOption.Dock = DockStyle.Top;
			if (_autoScrollMinWidth < _defaultOption.GetControlMinWidth)
				{
				_autoScrollMinWidth = _defaultOption.GetControlMinWidth;
				}
			}

		/// <summary>
		/// The label and the main panel both fill the control; CheckForSingleItem shows exactly one
		/// of them at a time.
		/// </summary>
		void InitErrorText()
			{
			_errorText.BackColor = Globals.ControlBackgroundColor;
			_errorText.AutoSize = false;
			_errorText.Dock = DockStyle.Fill;
			_errorText.TextAlign = ContentAlignment.MiddleCenter;
			}
		#endregion

		public void LocalizeView()
			{
			LocalizeErrorText();
			}

		/// <summary>
		/// A null item leaves the label text as it is, so the label keeps this text until
		/// CheckForSingleItem replaces it for an invalid item.
		/// </summary>
		void LocalizeErrorText()
			{
			_errorText.Text = LanguagePicker.Instance.GetValueForID("ID_NoSingleItem");
			}

		protected override void OnLoad( EventArgs e )
			{
			_presenter.OnViewReady();
			base.OnLoad( e );
			}

        /// <summary>
        /// For a null or invalid item this returns early and keeps the previous _shownItem and
        /// _settings. Example: with Switchable false, the rows for the second line's colour and
        /// width are hidden, and so is the second colour picker.
        /// </summary>
        public void ShowItem(IExternalDevice actualItem, ViewOptionsSettings settings)
            {
			if (!CheckForSingleItem(actualItem))
				{
				return;
				}

			_shownItem = actualItem;
			_settings = settings;
			_show2lines = actualItem.Switchable;
			SetVisibleOptions();
			_styleOption.FillDatas(_settings);
			_unitOption.FillDatas(_settings);
			_graphicalZoomOption.FillDatas(_settings);
			SetMinimumSize();
            }

		/// <summary>
		/// Outcomes: null hides the panel and shows the label with its current text, returning
		/// false; an invalid item does the same but sets the configuration-error text; a valid item
		/// shows the panel, hides the label and returns true.
		/// </summary>
		bool CheckForSingleItem(IExternalDevice actualItem)
			{
			_mainPanelEx.Visible = (actualItem == null || !actualItem.IsDataValid) ? false : true;

			if (actualItem != null && actualItem.IsDataValid)
				{
				_errorText.Visible = false;
				}
			else
				{
				_errorText.Visible = true;
				}

			if (actualItem != null && !actualItem.IsDataValid)
				{
				_errorText.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationItemError");
				}

			if (actualItem == null || !actualItem.IsDataValid)
				{
				return (false);
				}
			return (true);
			}

		void SetVisibleOptions()
			{
            _graphicalZoomOption.Visible = true;
			_styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineColor1].Visible = true;
			_styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineWidth1].Visible = true;
			_styleOption.colorPickerButton1.Visible = true;

			_styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineColor2].Visible = _show2lines;
            _styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineWidth2].Visible = _show2lines;
			_styleOption.colorPickerButton2.Visible = _show2lines;

			_styleOption.Visible = true;
			_unitOption.Visible = true;
			}

		#region RegisterEvents
		/// <summary>
		/// Every panel's size-changed event is routed to minimumSizeChanged so that the scroll area
		/// follows the panel sizes.
		/// </summary>
		void RegisterEvents()
			{
			RegisterResetSettingsEvent();
			RegisterUnitOptionEvents();
			RegisterStyleOptionEvents();
			RegisterGraphicalZoomEvent();
			}

		void RegisterUnitOptionEvents()
			{
			_unitOption.dataGridViewX1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(unitOptionDataGridViewX1_EditingControlShowing);
			_unitOption.dataGridViewX1.DataError += new DataGridViewDataErrorEventHandler(unitOptionDataGridViewX1_DataError);
			_unitOption.UnitOptionSizeChanged += new System.EventHandler(minimumSizeChanged);
			}

		void RegisterStyleOptionEvents()
			{
			_styleOption.colorPickerButton1.SelectedColorChanged += new EventHandler(colorPickerButton1_SelectedColorChanged);
			_styleOption.colorPickerButton2.SelectedColorChanged += new EventHandler(colorPickerButton2_SelectedColorChanged);

			_styleOption.dataGridViewX1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(styleOptionDataGridViewX1_EditingControlShowing);
			_styleOption.StyleOptionSizeChanged += new System.EventHandler(minimumSizeChanged);
			}

		void RegisterResetSettingsEvent()
			{
			_defaultOption.resetSettingsButton.Click += new EventHandler(resetSettingsButton_Click);
			_defaultOption.DefaultOptionSizeChanged += new System.EventHandler(minimumSizeChanged);
			}

		void RegisterGraphicalZoomEvent()
			{
			_graphicalZoomOption.dataGridViewX1.CellContentClick += new DataGridViewCellEventHandler(dataGridViewX1_CellContentClick);
			_graphicalZoomOption.GraphicalZoomOptionSizeChanged += new System.EventHandler(minimumSizeChanged);
			}
		#endregion	

		/// <summary>
		/// Handling this event stops DataGridView from showing its default error dialog for a
		/// failed cell value.
		/// </summary>
		void unitOptionDataGridViewX1_DataError(object sender, DataGridViewDataErrorEventArgs e)
			{
			e.Cancel = false;
			}

		/// <summary>
		/// DataGridView reuses its editing control across edits, so removing the handler before
		/// adding it keeps it attached only once.
		/// </summary>
		void unitOptionDataGridViewX1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
			{
			if (e.Control == null)
				{
				return;
				}

			ComboBox c = e.Control as ComboBox;
			if (c != null)
				{
				c.SelectedIndexChanged -= new EventHandler(editingUnitComboBox_SelectedIndexChanged);
				c.SelectedIndexChanged += new EventHandler(editingUnitComboBox_SelectedIndexChanged);
				}
			}

		/// <summary>
		/// A new unit changes the zoom axis of the shown item, so the zoom panel is refilled with
		/// the values after conversion.
		/// </summary>
		void editingUnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
			{
			if (sender == null)
				{
				return;
				}

			ComboBox c = (ComboBox)sender;
			_presenter.SetSelectedUnit(c.Text);

			//Achse ändert sich
			_presenter.GraphicalZoomUnitChanged(_shownItem);
			 
			_graphicalZoomOption.FillDatas(_settings);
			}

		/// <summary>
		/// The colour is stored as a packed ARGB int, and the row is then redrawn from the
		/// settings.
		/// </summary>
		void colorPickerButton1_SelectedColorChanged(object sender, EventArgs e)
			{
			_presenter.SetLineColor1(_styleOption.colorPickerButton1.SelectedColor.ToArgb());
			_styleOption.FillColorRow1(_settings);
			 
			 
			}

		void colorPickerButton2_SelectedColorChanged(object sender, EventArgs e)
			{
			_presenter.SetLineColor2(_styleOption.colorPickerButton2.SelectedColor.ToArgb());
			_styleOption.FillColorRow2(_settings);

			}

		void styleOptionDataGridViewX1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
			{
			ComboBox c = e.Control as ComboBox;
			if (c != null)
				{
				c.SelectedIndexChanged -= new EventHandler(editingLineComboBox_SelectedIndexChanged);
				c.SelectedIndexChanged += new EventHandler(editingLineComboBox_SelectedIndexChanged);
				}
			}

		/// <summary>
		/// The selected grid row decides which line is set; if neither width row is selected,
		/// nothing changes. The combo text is parsed as a byte, so a value such as "2" becomes
		/// width 2 and the range is 0 to 255.
		/// </summary>
		void editingLineComboBox_SelectedIndexChanged(object sender, EventArgs e)
			{
			ComboBox c =(ComboBox)sender;

			if (_styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineWidth1].Selected)
				{
				_presenter.SetLineWidth1(Convert.ToByte(c.Text));
				}

			if (_styleOption.dataGridViewX1.Rows[_styleOption.GetRowIndexLineWidth2].Selected)
				{
				_presenter.SetLineWidth2(Convert.ToByte(c.Text));
				}
			 
	 			}
		 

		/// <summary>
		/// Only clicks in the button column are handled: the two vertical rows open the label
		/// dialog, the two frequency rows open the point dialog, and all other rows are ignored.
		/// </summary>
		void dataGridViewX1_CellContentClick(object sender, DataGridViewCellEventArgs e)
			{
			if (e.ColumnIndex != _graphicalZoomOption.GetColumnIndexButton)
				{
				return;
				}

			if (e.RowIndex == _graphicalZoomOption.GetRowIndexYMin)
				{
				ShowPointLabelView(GraphicalZoomRowIndex.VerticalMin);
				return;
				}

			if (e.RowIndex == _graphicalZoomOption.GetRowIndexYMax)
				{
				ShowPointLabelView(GraphicalZoomRowIndex.VerticalMax);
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
		/// ShowDialog blocks until the dialog closes; the presenter is told about the change and
		/// the panel is refilled however the dialog was closed.
		/// </summary>
		void ShowPointView(GraphicalZoomRowIndex rowIndex)
			{
			GraphicalZoomPointView dialog = new GraphicalZoomPointView(rowIndex, _settings);
			dialog.ShowDialog();
			_presenter.SetChangedZoomPointValue();
			_graphicalZoomOption.FillDatas(_settings);
			}


		void ShowPointLabelView(GraphicalZoomRowIndex rowIndex)
			{
			GraphicalZoomPointLabelView dialog = new GraphicalZoomPointLabelView(rowIndex, _settings);
			dialog.ShowDialog();
			_presenter.SetChangedZoomPointValue();
			_graphicalZoomOption.FillDatas(_settings);
			}

		/// <summary>
		/// The presenter resets the shared settings; the three editable panels then reread them.
		/// </summary>
		void resetSettingsButton_Click(object sender, EventArgs e)
			{
			_presenter.SetDefaultSettings();
			_styleOption.FillDatas(_settings);
			_unitOption.FillDatas(_settings);
			_graphicalZoomOption.FillDatas(_settings);
			}

		void minimumSizeChanged(object sender, EventArgs e)
			{
			SetMinimumSize();
			}


		/// <summary>
		/// Heights are added because the panels are stacked; the width is the widest panel.
		/// Example: (200,50), (300,80), (250,60) and (100,30) give (300,220).
		/// </summary>
		Size GetMinimumSize()
			{
			Size unitMinSize = _unitOption.GetControlMinSize;
			Size styleMinSize = _styleOption.GetControlMinSize;
			Size zoomMinsize = _graphicalZoomOption.GetControlMinSize;
			Size defMinSize = _defaultOption.GetControlMinSize;

			int ySum = unitMinSize.Height + styleMinSize.Height + zoomMinsize.Height + defMinSize.Height;
			int maxWidth = 0;

			if (unitMinSize.Width > maxWidth)
				{
				maxWidth = unitMinSize.Width;
				}
			if (styleMinSize.Width > maxWidth)
				{
				maxWidth = styleMinSize.Width;
				}
			if (zoomMinsize.Width > maxWidth)
				{
				maxWidth = zoomMinsize.Width;
				}
			if (defMinSize.Width > maxWidth)
				{
				maxWidth = defMinSize.Width;
				}
			return (new Size(maxWidth, ySum));

			}

		/// <summary>
		/// Scrolling is moved from the control itself to the inner panel, so that the panel scrolls
		/// once the content exceeds the computed minimum.
		/// </summary>
		void SetMinimumSize()
			{
			AutoScrollMinSize = new Size(0, 0);
			_mainPanelEx.AutoScrollMinSize = GetMinimumSize();
			 _mainPanelEx.AutoScroll = true;
			AutoScroll = false;
			}

		/// <summary>
		/// This turns scrolling off on both the control and the inner panel, until the next call to
		/// SetMinimumSize.
		/// </summary>
		public void DisableMinimumSize()
			{
			AutoScrollMinSize = new Size(0, 0);
 			_mainPanelEx.AutoScrollMinSize = new Size (0,0);
 			_mainPanelEx.AutoScroll = false;
			AutoScroll = false;
			}

		internal void EnableCopyToClipboardButton(bool p)
			{
			_presenter.EnableCopyToClipboardButton(p);
			}

		#region IExternalDeviceDataViewOptionsView Member

		public void ActivateMe()
			{
			BringToFront();
			}

		#endregion
		}	
	}
