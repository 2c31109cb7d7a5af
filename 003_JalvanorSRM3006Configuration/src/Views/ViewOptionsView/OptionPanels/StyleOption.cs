using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels
{
    /// <summary>
    /// Option panel with the colour and the width of up to two graph lines. The colours are
    /// chosen with the colour picker buttons beside the colour rows, the widths with a ComboBox.
    /// </summary>
    public partial class StyleOption : UserControl
    {
        #region Fields

        private const int RowIndexLineColor1 = 0;
        private const int RowIndexLineColor2 = 1;
        private const int RowIndexLineWidth1 = 2;
        private const int RowIndexLineWidth2 = 3;
        private const int ColumnIndexValue = 1;
        private const int MaxLineWidth = 10;

        #endregion

        #region Events

        /// <summary>
        /// Raised when the panel is expanded or collapsed, so the host can lay out again.
        /// </summary>
        public event EventHandler StyleOptionSizeChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the panel with its two colour rows and two width rows.
        /// </summary>
        public StyleOption()
        {
            InitializeComponent();
            InitRows();
            LocalizeView();
            OptionPanelHelper.SetPanelHeight(this, expandablePanel1, dataGridViewX1);
            expandablePanel1.ExpandedChanged += expandablePanel1_ExpandedChanged;
            dataGridViewX1.Layout += dataGridViewX1_Layout;
            dataGridViewX1.RowStateChanged += dataGridViewX1_RowStateChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the size the panel needs to show all its rows.
        /// </summary>
        public Size GetControlMinSize
        {
            get { return new Size(GetControlMinWidth, Height); }
        }

        /// <summary>
        /// Gets the width the panel needs to show its columns.
        /// </summary>
        public int GetControlMinWidth
        {
            get { return OptionPanelHelper.GetColumnsWidth(dataGridViewX1); }
        }

        /// <summary>
        /// Gets the index of the colour row of the first line.
        /// </summary>
        public int GetRowIndexLineColor1
        {
            get { return RowIndexLineColor1; }
        }

        /// <summary>
        /// Gets the index of the colour row of the second line.
        /// </summary>
        public int GetRowIndexLineColor2
        {
            get { return RowIndexLineColor2; }
        }

        /// <summary>
        /// Gets the index of the width row of the first line.
        /// </summary>
        public int GetRowIndexLineWidth1
        {
            get { return RowIndexLineWidth1; }
        }

        /// <summary>
        /// Gets the index of the width row of the second line.
        /// </summary>
        public int GetRowIndexLineWidth2
        {
            get { return RowIndexLineWidth2; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Fills colours and widths of the lines the settings provide.
        /// </summary>
        public void FillDatas(ViewOptionsSettings settings)
        {
            FillColorRow1(settings);
            FillColorRow2(settings);

            ILine1Available line1 = settings as ILine1Available;
            if (line1 != null)
            {
                SetWidthCell(RowIndexLineWidth1, line1.LineWidth1);
            }

            ILine2Available line2 = settings as ILine2Available;
            if (line2 != null)
            {
                SetWidthCell(RowIndexLineWidth2, line2.LineWidth2);
            }
        }

        /// <summary>
        /// Shows the colour of the first line.
        /// </summary>
        public void FillColorRow1(ViewOptionsSettings settings)
        {
            ILine1Available line1 = settings as ILine1Available;
            if (line1 != null)
            {
                SetColorCell(RowIndexLineColor1, Color.FromArgb(line1.LineColor1Argb));
            }
        }

        /// <summary>
        /// Shows the colour of the second line.
        /// </summary>
        public void FillColorRow2(ViewOptionsSettings settings)
        {
            ILine2Available line2 = settings as ILine2Available;
            if (line2 != null)
            {
                SetColorCell(RowIndexLineColor2, Color.FromArgb(line2.LineColor2Argb));
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The colour cells are read-only, since a colour is chosen with the picker buttons; the
        /// width cells are ComboBox cells, so the grid hands out a ComboBox when they are edited.
        /// </summary>
        private void InitRows()
        {
            dataGridViewX1.Rows.Add(4);

            dataGridViewX1.Rows[RowIndexLineColor1].Cells[ColumnIndexValue].ReadOnly = true;
            dataGridViewX1.Rows[RowIndexLineColor2].Cells[ColumnIndexValue].ReadOnly = true;

            dataGridViewX1.Rows[RowIndexLineWidth1].Cells[ColumnIndexValue] = CreateWidthCell();
            dataGridViewX1.Rows[RowIndexLineWidth2].Cells[ColumnIndexValue] = CreateWidthCell();
        }

        private DataGridViewComboBoxCell CreateWidthCell()
        {
            DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
            cell.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            for (int i = 1; i <= MaxLineWidth; i++)
            {
                cell.Items.Add(i.ToString());
            }
            return cell;
        }

        private void SetWidthCell(int rowIndex, byte width)
        {
            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dataGridViewX1.Rows[rowIndex].Cells[ColumnIndexValue];
            string text = width.ToString();
            if (!cell.Items.Contains(text))
            {
                cell.Items.Add(text);
            }
            cell.Value = text;
        }

        private void SetColorCell(int rowIndex, Color color)
        {
            DataGridViewCell cell = dataGridViewX1.Rows[rowIndex].Cells[ColumnIndexValue];
            cell.Style.BackColor = color;
            cell.Style.SelectionBackColor = color;
        }

        private void LocalizeView()
        {
            expandablePanel1.TitleText = LanguagePicker.Instance.GetValueForID("ID_OptionStyleTitle");
            dataGridViewX1.Rows[RowIndexLineColor1].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_StyleLineColor");
            dataGridViewX1.Rows[RowIndexLineColor2].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_StyleLineColor2");
            dataGridViewX1.Rows[RowIndexLineWidth1].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_StyleLineWidth");
            dataGridViewX1.Rows[RowIndexLineWidth2].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_StyleLineWidth2");
        }

        /// <summary>
        /// Puts each colour picker button over the button column of its colour row.
        /// </summary>
        private void PlaceColorPickers()
        {
            PlaceColorPicker(colorPickerButton1, RowIndexLineColor1);
            PlaceColorPicker(colorPickerButton2, RowIndexLineColor2);
        }

        private void PlaceColorPicker(ColorPickerButton button, int rowIndex)
        {
            Rectangle cellRect = dataGridViewX1.GetCellDisplayRectangle(ColumnButton.Index, rowIndex, false);
            if (cellRect.IsEmpty)
            {
                return;
            }
            button.Bounds = new Rectangle(dataGridViewX1.Left + cellRect.Left, dataGridViewX1.Top + cellRect.Top,
                                          cellRect.Width, cellRect.Height);
            button.BringToFront();
        }

        private void dataGridViewX1_Layout(object sender, LayoutEventArgs e)
        {
            PlaceColorPickers();
        }

        /// <summary>
        /// A row shown or hidden by the host changes the needed height. The height is compared
        /// instead of the changed state, since not every runtime reports the state.
        /// </summary>
        private void dataGridViewX1_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            int oldHeight = Height;
            OptionPanelHelper.SetPanelHeight(this, expandablePanel1, dataGridViewX1);
            if (Height == oldHeight)
            {
                return;
            }
            PlaceColorPickers();
            if (StyleOptionSizeChanged != null)
            {
                StyleOptionSizeChanged(this, EventArgs.Empty);
            }
        }

        private void expandablePanel1_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            OptionPanelHelper.SetPanelHeight(this, expandablePanel1, dataGridViewX1);
            if (StyleOptionSizeChanged != null)
            {
                StyleOptionSizeChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
