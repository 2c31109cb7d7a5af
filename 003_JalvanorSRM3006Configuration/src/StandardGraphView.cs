/*
 * Draws one standard's E-field and H-field limit curves on a TeeChart with a logarithmic frequency
 * axis, plus a vertical cursor whose interpolated field values appear beside the chart. ShowItem
 * drives the flow. View options, or defaults when none are given, set the units, colors, widths
 * and an optional fixed axis range. The field point entries are then converted into the shown
 * units and added to paired dot and line series, after which the X values and the fixed range are
 * rescaled to megahertz and both axes are rescaled. Cursor changes, zoom and undo-zoom all end in
 * CursorToolTextBoxContent, which interpolates each curve at the cursor frequency and draws a
 * dashed horizontal marker at that level. The presenter injected through Presenter must be in
 * place before OnLoad; the control also hands out a bitmap of itself for the clipboard.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Steema.TeeChart.Styles;

using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.Configuration
{
    #region StandardGraphView

    /// <summary>
    /// Anzeiger (View) für die Graph-Anzeige eines Standards.
    /// </summary>
    [SmartPart]
    public class StandardGraphView : UserControl, IStandardGraphView, SRMInterchange.IProvideCopyToClipboardData
    {
        #region fields
        /// <summary>
        /// Set only through the Presenter setter; OnLoad dereferences it without a null check, so
        /// the injected presenter must exist before the control loads.
        /// </summary>
        private StandardGraphViewPresenter _presenter;
        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label errorText;
        /// <summary>
        /// The order in which series are added to this chart matters: index 0 is line1 (E field)
        /// and index 1 is line2 (H field), and CursorToolTextBoxContent reaches them through
        /// tChart1.Series by those indices.
        /// </summary>
        private Steema.TeeChart.TChart tChart1;
        /// <summary>
        /// The only editable cursor box: a typed frequency moves the cursor, and a cursor move
        /// rewrites this box unless the move came from the box itself; textBox2 and textBox3 are
        /// read-only outputs for the E-field and H-field values.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label cursorPointsTitle2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label cursorPointsTitle1;
        private System.Windows.Forms.Label cursorPointsTitle0;
        private DevComponents.DotNetBar.PanelEx _mainPanel;
        /// <summary>
        /// The dot series hide their line pen and show sphere pointers, so each start and stop
        /// point appears as a dot, while fastLine1 and fastLine2 draw the connecting line through
        /// the same data.
        /// </summary>
        private Steema.TeeChart.Styles.Line line1;
        private Steema.TeeChart.Styles.Line line2;
        /// <summary>
        /// Vertical-only cursor; its Change handler keeps the text boxes and the horizontal markers
        /// in step with its position.
        /// </summary>
        private Steema.TeeChart.Tools.CursorTool cursorTool1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxFreqUnit;
        private FastLine fastLine1;
        private FastLine fastLine2;
        /// <summary>
        /// Dashed horizontal markers at the interpolated H-field and E-field levels; each holds
        /// just two points spanning the bottom axis, written by SetHorizontalCursor.
        /// </summary>
        private FastLine horzCursorH;
        private FastLine horzCursorE;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Gets or sets the presenter component.
        /// </summary>
        [CreateNew]
        public StandardGraphViewPresenter Presenter
        {
            // Besides storing the presenter, the setter hands this view to it so both sides
            // reference each other; CreateNew lets the object builder create and inject a fresh
            // presenter.
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        #endregion

        #region protected methods

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Removal goes through the presenter's WorkItem, so it is done while the presenter
                // is still undisposed.
                if(_presenter != null && _presenter.WorkItem != null)
                    _presenter.WorkItem.Items.Remove(this);

                if(_presenter != null)
                    _presenter.Dispose();

                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region private methods

        /// <summary>
        /// TChart1 initialisieren
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandardGraphView));
            this.errorText = new System.Windows.Forms.Label();
            this.tChart1 = new Steema.TeeChart.TChart();
            this.line1 = new Steema.TeeChart.Styles.Line();
            this.line2 = new Steema.TeeChart.Styles.Line();
            this.fastLine1 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine2 = new Steema.TeeChart.Styles.FastLine();
            this.horzCursorH = new Steema.TeeChart.Styles.FastLine();
            this.horzCursorE = new Steema.TeeChart.Styles.FastLine();
            this.cursorTool1 = new Steema.TeeChart.Tools.CursorTool();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.cursorPointsTitle2 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.cursorPointsTitle1 = new System.Windows.Forms.Label();
            this.cursorPointsTitle0 = new System.Windows.Forms.Label();
            this._mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxFreqUnit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._mainPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorText
            // 
            this.errorText.AutoSize = true;
            this.errorText.Location = new System.Drawing.Point(182, 65);
            this.errorText.Name = "errorText";
            this.errorText.Size = new System.Drawing.Size(50, 13);
            this.errorText.TabIndex = 0;
            this.errorText.Text = "ErrorText";
            // 
            // tChart1
            // 
            this.tChart1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.tChart1.Aspect.Orthogonal = false;
            this.tChart1.Aspect.ThemeIndex = 5;
            this.tChart1.Aspect.View3D = false;
            this.tChart1.Aspect.ZOffset = ((double)(0));
            // 
            // 
            // 
            this.tChart1.Axes.Bottom.AxisPen.Color = System.Drawing.Color.FromArgb(~0 << 24 | 0 << 16 | 0 << 8 | 0);
            this.tChart1.Axes.Bottom.Grid.Color = System.Drawing.Color.FromArgb(~0 << 24 | 128 << 16 | 128 << 8 | 128);
            this.tChart1.Axes.Bottom.Grid.DashCap = System.Drawing.Drawing2D.DashCap.Round;
            this.tChart1.Axes.Bottom.Grid.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            this.tChart1.Axes.Bottom.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChart1.Axes.Bottom.Labels.Separation = 100;
            this.tChart1.Axes.Bottom.Labels.Style = Steema.TeeChart.AxisLabelStyle.Value;
            this.tChart1.Axes.Bottom.Labels.ValueFormat = "0.0E0";
            this.tChart1.Axes.Bottom.Logarithmic = true;
            this.tChart1.Axes.Bottom.MaximumOffset = 4;
            this.tChart1.Axes.Bottom.MinimumOffset = 4;
            this.tChart1.Axes.Bottom.MinorGrid.Color = System.Drawing.Color.FromArgb(~0 << 24 | 192 << 16 | 192 << 8 | 192);
            this.tChart1.Axes.Bottom.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Round;
            this.tChart1.Axes.Bottom.MinorGrid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChart1.Axes.Bottom.MinorTickCount = 0;
            this.tChart1.Axes.Bottom.MinorTicks.Color = System.Drawing.Color.FromArgb(254, 224, 224, 224);
            this.tChart1.Axes.Bottom.MinorTicks.Length = 0;
            this.tChart1.Axes.Bottom.MinorTicks.Visible = false;
            this.tChart1.Axes.Bottom.Ticks.Color = System.Drawing.Color.FromArgb(254, 64, 64, 64);
            this.tChart1.Axes.Bottom.Ticks.Length = 5;
            this.tChart1.Axes.Bottom.TicksInner.Color = System.Drawing.Color.FromArgb(254, 192, 192, 192);
            this.tChart1.Axes.Bottom.Title.Caption = "Frequency";
            this.tChart1.Axes.Bottom.Title.Shape.Font.Name = "Microsoft Sans Serif";
            this.tChart1.Axes.Bottom.Title.Shape.Lines = new string[] {
        "Frequency"};
            // 
            // 
            // 
            this.tChart1.Axes.Depth.Grid.Color = System.Drawing.Color.Gray;
            this.tChart1.Axes.Depth.MinorTicks.Length = 0;
            this.tChart1.Axes.Depth.Ticks.Length = 2;
            // 
            // 
            // 
            this.tChart1.Axes.DepthTop.MinorTicks.Length = 0;
            // 
            // 
            // 
            this.tChart1.Axes.Left.AxisPen.Color = System.Drawing.Color.FromArgb(~0 << 24 | 0 << 16 | 0 << 8 | 0);
            this.tChart1.Axes.Left.Grid.Color = System.Drawing.Color.FromArgb(~0 << 24 | 128 << 16 | 128 << 8 | 128);
            this.tChart1.Axes.Left.Grid.DashCap = System.Drawing.Drawing2D.DashCap.Round;
            this.tChart1.Axes.Left.Grid.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            this.tChart1.Axes.Left.Grid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChart1.Axes.Left.Labels.Style = Steema.TeeChart.AxisLabelStyle.Value;
            this.tChart1.Axes.Left.Labels.ValueFormat = "0.####";
            this.tChart1.Axes.Left.Logarithmic = true;
            this.tChart1.Axes.Left.MaximumOffset = 4;
            this.tChart1.Axes.Left.MinimumOffset = 4;
            this.tChart1.Axes.Left.MinorGrid.Color = System.Drawing.Color.FromArgb(~0 << 24 | 192 << 16 | 192 << 8 | 192);
            this.tChart1.Axes.Left.MinorGrid.DashCap = System.Drawing.Drawing2D.DashCap.Round;
            this.tChart1.Axes.Left.MinorGrid.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChart1.Axes.Left.MinorTickCount = 0;
            this.tChart1.Axes.Left.MinorTicks.Color = System.Drawing.Color.FromArgb(254, 224, 224, 224);
            this.tChart1.Axes.Left.MinorTicks.Length = 0;
            this.tChart1.Axes.Left.MinorTicks.Visible = false;
            this.tChart1.Axes.Left.Ticks.Color = System.Drawing.Color.Black;
            this.tChart1.Axes.Left.Ticks.Length = 5;
            this.tChart1.Axes.Left.TicksInner.Color = System.Drawing.Color.FromArgb(254, 192, 192, 192);
            this.tChart1.Axes.Left.Title.Shape.Font.Name = "Microsoft Sans Serif";
            // 
            // 
            // 
            this.tChart1.Axes.Right.Automatic = false;
            this.tChart1.Axes.Right.AutomaticMaximum = false;
            this.tChart1.Axes.Right.AutomaticMinimum = false;
            this.tChart1.Axes.Right.Grid.Color = System.Drawing.Color.Gray;
            this.tChart1.Axes.Right.Maximum = ((double)(0));
            this.tChart1.Axes.Right.Minimum = ((double)(0));
            this.tChart1.Axes.Right.Ticks.Length = 2;
            this.tChart1.Axes.Right.Visible = false;
            // 
            // 
            // 
            this.tChart1.Axes.Top.Automatic = false;
            this.tChart1.Axes.Top.AutomaticMaximum = false;
            this.tChart1.Axes.Top.AutomaticMinimum = false;
            this.tChart1.Axes.Top.Grid.Color = System.Drawing.Color.Gray;
            this.tChart1.Axes.Top.Maximum = ((double)(0));
            this.tChart1.Axes.Top.Minimum = ((double)(0));
            this.tChart1.Axes.Top.Ticks.Length = 2;
            this.tChart1.Axes.Top.Visible = false;
            this.tChart1.BackColor = System.Drawing.Color.Transparent;
            this.tChart1.Cursor = System.Windows.Forms.Cursors.Default;
            // 
            // 
            // 
            this.tChart1.Header.Shape.Font.Bold = true;
            this.tChart1.Header.Shape.Font.Brush.Color = System.Drawing.Color.Black;
            this.tChart1.Header.Shape.Font.Name = "Microsoft Sans Serif";
            this.tChart1.Header.Shape.Font.Size = 9;
            this.tChart1.Header.Shape.Font.SizeFloat = 9F;
            this.tChart1.Header.Shape.Lines = new string[] {
        "StandardGraphView"};
            // 
            // 
            // 
            this.tChart1.Legend.Shape.Brush.Gradient.EndColor = System.Drawing.Color.Yellow;
            this.tChart1.Legend.Shape.Brush.Gradient.MiddleColor = System.Drawing.Color.Empty;
            this.tChart1.Legend.Shape.Brush.Gradient.StartColor = System.Drawing.Color.White;
            this.tChart1.Legend.Shape.Brush.Gradient.Visible = true;
            this.tChart1.Legend.Shape.Shadow.Brush.Color = System.Drawing.Color.FromArgb(254, 0, 0, 0);
            this.tChart1.Legend.Symbol.Squared = true;
            this.tChart1.Legend.Symbol.Visible = false;
            this.tChart1.Legend.Visible = false;
            this.tChart1.Location = new System.Drawing.Point(0, 73);
            this.tChart1.Name = "tChart1";
            // 
            // 
            // 
            this.tChart1.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            this.tChart1.Panel.BorderRound = 10;
            this.tChart1.Panel.Brush.Color = System.Drawing.Color.FromArgb(0, 240, 240, 240);
            this.tChart1.Panel.Brush.Gradient.EndColor = System.Drawing.Color.DarkGray;
            this.tChart1.Panel.Brush.Gradient.MiddleColor = System.Drawing.Color.Empty;
            this.tChart1.Panel.Brush.Gradient.StartColor = System.Drawing.Color.White;
            this.tChart1.Panel.Brush.Gradient.UseMiddle = false;
            this.tChart1.Panel.Brush.Visible = false;
            this.tChart1.Panel.MarginBottom = ((double)(15));
            this.tChart1.Panel.MarginLeft = ((double)(20));
            this.tChart1.Panel.MarginRight = ((double)(30));
            this.tChart1.Panel.MarginTop = ((double)(10));
            this.tChart1.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
            this.tChart1.Panel.Pen.Color = System.Drawing.Color.FromArgb(254, 128, 128, 255);
            this.tChart1.Panel.Pen.Width = 10;
            this.tChart1.Panning.Allow = Steema.TeeChart.ScrollModes.None;
            // 
            // 
            // 
            this.tChart1.Series.Add(this.line1);
            this.tChart1.Series.Add(this.line2);
            this.tChart1.Series.Add(this.fastLine1);
            this.tChart1.Series.Add(this.fastLine2);
            this.tChart1.Series.Add(this.horzCursorH);
            this.tChart1.Series.Add(this.horzCursorE);
            this.tChart1.Size = new System.Drawing.Size(255, 278);
            this.tChart1.TabIndex = 1;
            // 
            // 
            // 
            this.tChart1.Tools.Add(this.cursorTool1);
            // 
            // 
            // 
            this.tChart1.Walls.Back.Brush.Gradient.Direction = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.tChart1.Walls.Back.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(244, 244, 255);
            this.tChart1.Walls.Back.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(254, 192, 192, 255);
            this.tChart1.Walls.Bottom.Visible = false;
            this.tChart1.Walls.Left.Brush.Color = System.Drawing.Color.FromArgb(128, 255, 255);
            this.tChart1.Walls.Left.Visible = false;
            this.tChart1.Walls.Right.Brush.Color = System.Drawing.Color.Silver;
            this.tChart1.Zoom.Animated = true;
            this.tChart1.AfterDraw += new Steema.TeeChart.PaintChartEventHandler(this.tChart1_AfterDraw);
            this.tChart1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tChart1_KeyPress);
            // 
            // line1
            // 
            this.line1.Brush.Color = System.Drawing.Color.FromArgb(~0 << 24 | 255 << 16 | 0 << 8 | 0);
            this.line1.ClickableLine = false;
            this.line1.Color = System.Drawing.Color.FromArgb(~0 << 24 | 255 << 16 | 0 << 8 | 0);
            this.line1.ColorEach = false;
            this.line1.ColorEachLine = false;
            this.line1.LinePen.Color = System.Drawing.Color.FromArgb(~0 << 24 | 128 << 16 | 0 << 8 | 0);
            this.line1.LinePen.Visible = false;
            this.line1.Marks.Callout.ArrowHead = Steema.TeeChart.Styles.ArrowHeadStyles.None;
            this.line1.Marks.Callout.ArrowHeadSize = 8;
            this.line1.Marks.Callout.Brush.Color = System.Drawing.Color.Black;
            this.line1.Marks.Callout.Distance = 0;
            this.line1.Marks.Callout.Draw3D = false;
            this.line1.Marks.Callout.Length = 10;
            this.line1.Marks.Callout.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
            this.line1.Marks.Callout.Visible = false;
            this.line1.Pointer.HorizSize = 3;
            this.line1.Pointer.Pen.Visible = false;
            this.line1.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Sphere;
            this.line1.Pointer.VertSize = 3;
            this.line1.Pointer.Visible = true;
            this.line1.ShowInLegend = false;
            this.line1.Title = "line1";
            this.line1.XValues.DataMember = "X";
            this.line1.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.line1.YValues.DataMember = "Y";
            // 
            // line2
            // 
            this.line2.Brush.Color = System.Drawing.Color.FromArgb(~0 << 24 | 0 << 16 | 0 << 8 | 255);
            this.line2.ClickableLine = false;
            this.line2.Color = System.Drawing.Color.FromArgb(~0 << 24 | 0 << 16 | 0 << 8 | 255);
            this.line2.ColorEach = false;
            this.line2.ColorEachLine = false;
            this.line2.LinePen.Color = System.Drawing.Color.FromArgb(~0 << 24 | 0 << 16 | 0 << 8 | 128);
            this.line2.LinePen.Visible = false;
            this.line2.Marks.Callout.ArrowHead = Steema.TeeChart.Styles.ArrowHeadStyles.None;
            this.line2.Marks.Callout.ArrowHeadSize = 8;
            this.line2.Marks.Callout.Brush.Color = System.Drawing.Color.Black;
            this.line2.Marks.Callout.Distance = 0;
            this.line2.Marks.Callout.Draw3D = false;
            this.line2.Marks.Callout.Length = 10;
            this.line2.Marks.Callout.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
            this.line2.Marks.Callout.Visible = false;
            this.line2.Pointer.HorizSize = 3;
            this.line2.Pointer.Pen.Visible = false;
            this.line2.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Sphere;
            this.line2.Pointer.VertSize = 3;
            this.line2.Pointer.Visible = true;
            this.line2.ShowInLegend = false;
            this.line2.Title = "line2";
            this.line2.XValues.DataMember = "X";
            this.line2.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.line2.YValues.DataMember = "Y";
            // 
            // fastLine1
            // 
            this.fastLine1.Color = System.Drawing.Color.FromArgb(~0 << 24 | 241 << 16 | 76 << 8 | 20);
            this.fastLine1.ColorEach = false;
            this.fastLine1.LinePen.Color = System.Drawing.Color.FromArgb(~0 << 24 | 255 << 16 | 0 << 8 | 0);
            this.fastLine1.Marks.Callout.ArrowHead = Steema.TeeChart.Styles.ArrowHeadStyles.None;
            this.fastLine1.Marks.Callout.ArrowHeadSize = 8;
            this.fastLine1.Marks.Callout.Brush.Color = System.Drawing.Color.Black;
            this.fastLine1.Marks.Callout.Distance = 0;
            this.fastLine1.Marks.Callout.Draw3D = false;
            this.fastLine1.Marks.Callout.Length = 10;
            this.fastLine1.Marks.Callout.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
            this.fastLine1.Marks.Callout.Visible = false;
            this.fastLine1.ShowInLegend = false;
            this.fastLine1.Title = "fastLine1";
            this.fastLine1.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.NullGapWithX;
            this.fastLine1.XValues.DataMember = "X";
            this.fastLine1.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine1.YValues.DataMember = "Y";
            // 
            // fastLine2
            // 
            this.fastLine2.Color = System.Drawing.Color.FromArgb(~0 << 24 | 78 << 16 | 151 << 8 | 168);
            this.fastLine2.ColorEach = false;
            this.fastLine2.LinePen.Color = System.Drawing.Color.FromArgb(~0 << 24 | 0 << 16 | 0 << 8 | 255);
            this.fastLine2.Marks.Callout.ArrowHead = Steema.TeeChart.Styles.ArrowHeadStyles.None;
            this.fastLine2.Marks.Callout.ArrowHeadSize = 8;
            this.fastLine2.Marks.Callout.Brush.Color = System.Drawing.Color.Black;
            this.fastLine2.Marks.Callout.Distance = 0;
            this.fastLine2.Marks.Callout.Draw3D = false;
            this.fastLine2.Marks.Callout.Length = 10;
            this.fastLine2.Marks.Callout.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
            this.fastLine2.Marks.Callout.Visible = false;
            this.fastLine2.ShowInLegend = false;
            this.fastLine2.Title = "fastLine2";
            this.fastLine2.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.NullGapWithX;
            this.fastLine2.XValues.DataMember = "X";
            this.fastLine2.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine2.YValues.DataMember = "Y";
            // 
            // horzCursorH
            // 
            this.horzCursorH.Color = System.Drawing.Color.RoyalBlue;
            this.horzCursorH.ColorEach = false;
            this.horzCursorH.LinePen.Color = System.Drawing.Color.RoyalBlue;
            this.horzCursorH.LinePen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
            this.horzCursorH.LinePen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            this.horzCursorH.LinePen.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.horzCursorH.LinePen.Width = 2;
            this.horzCursorH.Marks.Callout.ArrowHead = Steema.TeeChart.Styles.ArrowHeadStyles.None;
            this.horzCursorH.Marks.Callout.ArrowHeadSize = 8;
            this.horzCursorH.Marks.Callout.Brush.Color = System.Drawing.Color.Black;
            this.horzCursorH.Marks.Callout.Distance = 0;
            this.horzCursorH.Marks.Callout.Draw3D = false;
            this.horzCursorH.Marks.Callout.Length = 10;
            this.horzCursorH.Marks.Callout.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
            this.horzCursorH.Marks.Callout.Visible = false;
            this.horzCursorH.Title = "fastLine3";
            this.horzCursorH.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.NullGapWithX;
            this.horzCursorH.XValues.DataMember = "X";
            this.horzCursorH.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.horzCursorH.YValues.DataMember = "Y";
            // 
            // horzCursorE
            // 
            this.horzCursorE.Color = System.Drawing.Color.RoyalBlue;
            this.horzCursorE.ColorEach = false;
            this.horzCursorE.LinePen.Color = System.Drawing.Color.RoyalBlue;
            this.horzCursorE.LinePen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
            this.horzCursorE.LinePen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            this.horzCursorE.LinePen.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.horzCursorE.LinePen.Width = 2;
            this.horzCursorE.Marks.Callout.ArrowHead = Steema.TeeChart.Styles.ArrowHeadStyles.None;
            this.horzCursorE.Marks.Callout.ArrowHeadSize = 8;
            this.horzCursorE.Marks.Callout.Brush.Color = System.Drawing.Color.Black;
            this.horzCursorE.Marks.Callout.Distance = 0;
            this.horzCursorE.Marks.Callout.Draw3D = false;
            this.horzCursorE.Marks.Callout.Length = 10;
            this.horzCursorE.Marks.Callout.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
            this.horzCursorE.Marks.Callout.Visible = false;
            this.horzCursorE.Title = "fastLine4";
            this.horzCursorE.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.NullGapWithX;
            this.horzCursorE.XValues.DataMember = "X";
            this.horzCursorE.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.horzCursorE.YValues.DataMember = "Y";
            // 
            // cursorTool1
            // 
            this.cursorTool1.Pen.Color = System.Drawing.Color.RoyalBlue;
            this.cursorTool1.Pen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
            this.cursorTool1.Pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            this.cursorTool1.Pen.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.cursorTool1.Pen.Width = 2;
            this.cursorTool1.Style = Steema.TeeChart.Tools.CursorToolStyles.Vertical;
            this.cursorTool1.Change += new Steema.TeeChart.Tools.CursorChangeEventHandler(this.cursorTool1_Change);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(91, 3);
            this.textBox1.MaxLength = 128;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(50, 20);
            this.textBox1.TabIndex = 2;
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBox1.WordWrap = false;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // textBox2
            // 
            this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox2.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.Location = new System.Drawing.Point(91, 29);
            this.textBox2.MaxLength = 128;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(50, 13);
            this.textBox2.TabIndex = 5;
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBox2.WordWrap = false;
            // 
            // cursorPointsTitle2
            // 
            this.cursorPointsTitle2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cursorPointsTitle2.AutoSize = true;
            this.cursorPointsTitle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cursorPointsTitle2.Location = new System.Drawing.Point(4, 28);
            this.cursorPointsTitle2.Name = "cursorPointsTitle2";
            this.cursorPointsTitle2.Size = new System.Drawing.Size(61, 14);
            this.cursorPointsTitle2.TabIndex = 9;
            this.cursorPointsTitle2.Text = "Title E-Field";
            // 
            // textBox3
            // 
            this.textBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox3.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox3.Location = new System.Drawing.Point(91, 48);
            this.textBox3.MaxLength = 128;
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(50, 13);
            this.textBox3.TabIndex = 10;
            this.textBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cursorPointsTitle1
            // 
            this.cursorPointsTitle1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cursorPointsTitle1.AutoSize = true;
            this.cursorPointsTitle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cursorPointsTitle1.Location = new System.Drawing.Point(4, 47);
            this.cursorPointsTitle1.Name = "cursorPointsTitle1";
            this.cursorPointsTitle1.Size = new System.Drawing.Size(62, 14);
            this.cursorPointsTitle1.TabIndex = 12;
            this.cursorPointsTitle1.Text = "Title H-Field";
            // 
            // cursorPointsTitle0
            // 
            this.cursorPointsTitle0.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cursorPointsTitle0.AutoSize = true;
            this.cursorPointsTitle0.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cursorPointsTitle0.Location = new System.Drawing.Point(4, 6);
            this.cursorPointsTitle0.Name = "cursorPointsTitle0";
            this.cursorPointsTitle0.Size = new System.Drawing.Size(81, 14);
            this.cursorPointsTitle0.TabIndex = 7;
            this.cursorPointsTitle0.Text = "Title Frequency";
            // 
            // _mainPanel
            // 
            this._mainPanel.AutoScroll = true;
            this._mainPanel.CanvasColor = System.Drawing.Color.Transparent;
            this._mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._mainPanel.Controls.Add(this.tableLayoutPanel1);
            this._mainPanel.Controls.Add(this.tChart1);
            this._mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainPanel.Location = new System.Drawing.Point(0, 0);
            this._mainPanel.Name = "_mainPanel";
            this._mainPanel.Size = new System.Drawing.Size(262, 351);
            // 
            // 
            // 
            this._mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._mainPanel.Style.BackColor1.Alpha = ((byte)(0));
            this._mainPanel.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this._mainPanel.Style.BackColor2.Alpha = ((byte)(0));
            this._mainPanel.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this._mainPanel.Style.BorderColor.Alpha = ((byte)(0));
            this._mainPanel.Style.BorderColor.Color = System.Drawing.Color.Transparent;
            this._mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._mainPanel.Style.GradientAngle = 90;
            this._mainPanel.TabIndex = 7;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.comboBoxFreqUnit, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBox1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBox2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBox3, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.cursorPointsTitle1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cursorPointsTitle2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cursorPointsTitle0, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(20, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(206, 64);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // comboBoxFreqUnit
            // 
            this.comboBoxFreqUnit.DisplayMember = "Text";
            this.comboBoxFreqUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFreqUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFreqUnit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxFreqUnit.FormattingEnabled = true;
            this.comboBoxFreqUnit.ItemHeight = 14;
            this.comboBoxFreqUnit.Location = new System.Drawing.Point(147, 3);
            this.comboBoxFreqUnit.Name = "comboBoxFreqUnit";
            this.comboBoxFreqUnit.Size = new System.Drawing.Size(56, 20);
            this.comboBoxFreqUnit.TabIndex = 13;
            this.comboBoxFreqUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxFreqUnit_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(147, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "label2";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(147, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 14);
            this.label3.TabIndex = 7;
            this.label3.Text = "label3";
            // 
            // StandardGraphView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.Controls.Add(this._mainPanel);
            this.Controls.Add(this.errorText);
            this.Name = "StandardGraphView";
            this.Size = new System.Drawing.Size(262, 351);
            this.Load += new System.EventHandler(this.StandardGraphView_Load);
            this._mainPanel.ResumeLayout(false);
            this._mainPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public StandardGraphView()
        {
            // InitializeComponent must run first because InitView works on the combo box and error
            // label it creates.
            InitializeComponent();

            this.InitView();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The presenter is told the view is ready before events are hooked; base.OnLoad comes
            // last and raises Load, whose handler runs the cursor logic once to reset the text
            // boxes.
            _presenter.OnViewReady();

            // Zoom, undo-zoom and resize handlers are attached here rather than in
            // InitializeComponent, so they only fire once the control has loaded.
            RegisterEvents();
            base.OnLoad(e);
        }

        #endregion

        #region fields
        private string _textXAxisFrequency;
        private string _textYAxisLimitValue;

        private string _textGraphLine0Title;
        private string _textGraphLine1Title;
        private string _textGraphLine2Title;

        /// <summary>
        /// Last cursor X received from the Change event; because the series are rescaled to
        /// megahertz it is a megahertz value, and CursorToolTextBoxContent uses this field, not its
        /// parameter, for the range check and interpolation.
        /// </summary>
        private double _tChartXVal;
        /// <summary>
        /// True only while textBox1_TextChanged moves the cursor, telling the cursor logic not to
        /// overwrite the text the user is typing.
        /// </summary>
        private bool _isMarkerFromTextBoxChanged;

        /// <summary>
        /// Optional fixed frequency range with its own units, filled only from view options; it is
        /// applied only when both unit fields are non-null.
        /// </summary>
        private double _shownFreqMin;
        private ICombinedSIUnit _shownFreqMinUnit;
        private double _shownFreqMax;
        private ICombinedSIUnit _shownFreqMaxUnit;
        /// <summary>
        /// Fixed left-axis range, applied together with the frequency range and set on the axis as
        /// given, without unit conversion.
        /// </summary>
        private double _shownLimitValueMin;
        private double _shownLimitValueMax;

        private ICombinedSIUnit _shownFrequencyUnit;
        private ILevelUnit _shownLimitValueUnit;
        private Color _shownLinePenColor1;
        private Color _shownLinePenColor2;
        private int _shownLinePenWidth1;
        private int _shownLinePenWidth2;
        #endregion

        #region Eigenschaften

        /// <summary>
        /// Level unit of the left axis; besides conversion, its concrete type decides through
        /// IsAxesLogarithmic whether the left axis and the interpolation work logarithmically.
        /// </summary>
        public ILevelUnit ShownLimitValueUnit
        {
            get { return _shownLimitValueUnit; }
            set { _shownLimitValueUnit = value; }
        }

        /// <summary>
        /// Unit the frequencies are first converted into before FillGraphData rescales them to
        /// megahertz; hertz when no view options are given.
        /// </summary>
        internal ICombinedSIUnit ShownFrequencyUnit
        {
            get { return _shownFrequencyUnit; }
            set { _shownFrequencyUnit = value; }
        }
        public int ShownLinePenWidth1
        {
            get { return _shownLinePenWidth1; }
            set { _shownLinePenWidth1 = value; }
        }

        public int ShownLinePenWidth2
        {
            get { return _shownLinePenWidth2; }
            set { _shownLinePenWidth2 = value; }
        }

        public Color ShownLinePenColor1
        {
            get { return _shownLinePenColor1; }
            set { _shownLinePenColor1 = value; }
        }

        public Color ShownLinePenColor2
        {
            get { return _shownLinePenColor2; }
            set { _shownLinePenColor2 = value; }
        }

        #endregion

        #region Initialisation

        private void InitView()
        {
            this.BackColor = Globals.ControlBackgroundColor;
            InitComboBoxFreqUnit();
            InitErrorText();
        }

        private void InitComboBoxFreqUnit()
        {
            this.comboBoxFreqUnit.Items.Add(UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz));
            this.comboBoxFreqUnit.SelectedItem = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
        }

        private void InitErrorText()
        {
            this.errorText.BackColor = Globals.ControlBackgroundColor;
            // Filling the whole control with centered text lets the label stand in for the chart
            // when ShowItem gets no standard.
            this.errorText.AutoSize = false;
            this.errorText.Dock = DockStyle.Fill;
            this.errorText.TextAlign = ContentAlignment.MiddleCenter;
        }

        #endregion

        #region Localisation

        //Methode zur Lokalisierung der Texte.
        //Nach dem Schema: Controlname, Suche in LanguagePicker nach ID, setze Text
        public void LocalizeView()
        {
            LocalizeCursorTool();
            LocalizeGraphAxis();
            LocalizeErrorText();
        }

        /// <summary>
        /// Axis titles depend on the shown units, so this runs again from SetGeneralGraphSetting
        /// for every shown item; the bottom caption carries a fixed megahertz suffix because
        /// FillGraphData rescales X to megahertz.
        /// </summary>
        private void LocalizeGraphAxis()
        {
            _textXAxisFrequency = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_StandardFrequency");
            if(_shownFrequencyUnit != null)
                _textXAxisFrequency = _textXAxisFrequency + " [" + _shownFrequencyUnit + "]";

            // The left title is the looked-up text followed by the level unit in brackets, written
            // to both Caption and Shape.Lines so both hold the same text.
            _textYAxisLimitValue = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_StandardTableValue");
            if (_shownLimitValueUnit != null)
                _textYAxisLimitValue = _textYAxisLimitValue + " [" + _shownLimitValueUnit + "]";

            //tChart Achsenbeschriftung
            this.tChart1.Axes.Bottom.Title.Caption = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_AntennaTableFrequency") + "[MHz]";
            this.tChart1.Axes.Left.Title.Caption = _textYAxisLimitValue;
            this.tChart1.Axes.Left.Title.Shape.Lines = new string[] { _textYAxisLimitValue };
        }

        /// <summary>
        /// Labels the three cursor rows (frequency, H field, E field); called again on every
        /// SetCursorTool.
        /// </summary>
        private void LocalizeCursorTool()
        {
            _textGraphLine0Title = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_StandardFrequency");
            _textGraphLine1Title = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_StandardTableHFieldTitel");
            _textGraphLine2Title = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_StandardTableEFieldTitel");

            cursorPointsTitle0.Text = _textGraphLine0Title;
            cursorPointsTitle1.Text = _textGraphLine1Title;
            cursorPointsTitle2.Text = _textGraphLine2Title;
        }

        private void LocalizeErrorText()
        {
            this.errorText.Text = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_NoSingleItem");
        }
        #endregion

        #region public methods
        /// <summary>
        /// Metode zur Anzeige des gewählten Elements
        /// </summary>
        /// <param name="actualItem">ausgewähltes Element</param>
        public void ShowItem(IStandard actualItem)
        {
            // Null settings make SetViewOptionSetting fall back to its default colors, widths and
            // units.
            this.ShowItem(actualItem, null);
        }

        /// <summary>
        /// Metode zur Anzeige eines Standard mit den bevorzugten Viewoptionen
        /// </summary>
        /// <param name="actualItem"></param>
        /// <param name="settings"></param>
        public void ShowItem(IStandard actualItem, ObjectModel.Miscellaneous.StandardViewOptionsSettings settings)
        {
            try
            {
                // A null item hides the chart panel and shows the docked error label; any other
                // item does the reverse.
                this._mainPanel.Visible = actualItem != null ? true : false;
                this.errorText.Visible  = actualItem != null ? false : true;

                //Wenn der übergebene Parameter ein Nullwert ist, dann wird direkt verlassen
                if (actualItem == null)
                    return;

                // Order matters: the settings set the units FillGraphData converts into and the
                // fixed range it rescales, and the cursor is placed only after the axes are final.
                SetGraphSettings(actualItem, settings);

                FillGraphData(actualItem);

                SetCursorTool();
                // Reassigns the cursor its own position once data and axes have changed.
                this.cursorTool1.XValue = this.cursorTool1.XValue;
            }
            catch (Exception excp) {
                // Any exception while building the graph ends in a message box and is not
                // rethrown.
                System.Windows.Forms.MessageBox.Show("Test" + excp.Message);
            }
        }

        public void ActivateMe()
        {
            BringToFront();
        }

        #endregion

        #region graph methods

        #region data related

        private void FillGraphData(IStandard actualItem)
        {
            if (actualItem == null)
                return;

            // Inhalt der Linien löschen!
            FillDataLine(actualItem.HField, this.line2, this.fastLine2);
            // H field goes to chart series 1 and E field to series 0, matching how
            // CursorToolTextBoxContent maps series 1 to textBox3 and series 0 to textBox2.
            FillDataLine(actualItem.EField, this.line1, this.fastLine1);

            //Fix für TeeChart. Setzt Größe der Anzeige einmal explizit im Kod, weil es ansonsten zu unerträglichen Anzeigefehlern führt. Wird gerufen nach Fill des Containers. Zu Anzeigefehlern siehe auch: http://forums.teechart.net/index.php?topic=2383.0
            SetTeeChartTextSize();

            //Um die Anzeigegrößen und Werte richtig zu berechnen, müssen die Achsen angepasst werden
            this.SetScrollBarSettings();

            // The series were filled in the shown frequency unit, but the bottom axis is captioned
            // in MHz, so each X value is divided by the size of one MHz in the shown unit; with
            // hertz 50e6 Hz becomes 50 and is plotted at 50 MHz.
            double toMegaHertz = ObjectModel.Utilities.Units.SrmUnitConverter.Convert(1.0,
                UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz), ShownFrequencyUnit);
            // Only the four data series are rescaled; the horizontal marker series are rebuilt
            // later from the axis limits, which are in megahertz by then.
            for(int i = 0; i < fastLine1.XValues.Count; i++)
            {
                fastLine1.XValues.Value[i] /= toMegaHertz;
            }

            for(int i = 0; i < line1.XValues.Count; i++)
            {
                line1.XValues.Value[i] /= toMegaHertz;
            }

            for(int i = 0; i < fastLine2.XValues.Count; i++)
            {
                fastLine2.XValues.Value[i] /= toMegaHertz;
            }

            for(int i = 0; i < line2.XValues.Count; i++)
            {
                line2.XValues.Value[i] /= toMegaHertz;
            }

            // A fixed axis range is scaled by the same factor as the data so the points stay inside it.
            // It must come after the loops and before the axis scaling helpers, which read this
            // range.
            if(_shownFreqMinUnit != null && _shownFreqMaxUnit != null)
                this.tChart1.Axes.Bottom.SetMinMax(this.tChart1.Axes.Bottom.Minimum / toMegaHertz, this.tChart1.Axes.Bottom.Maximum / toMegaHertz);
            else
                this.tChart1.Axes.Bottom.Automatic = true;

            // The bottom axis is always scaled as logarithmic, while the left axis follows
            // IsAxesLogarithmic.
            Jalvanor.SRM3006.Configuration.ViewHelper.GraphViewHelper.AxesScals(tChart1.Axes.Bottom, true);
            StandardGraphViewLeftAxisScals();
        }

        /// <summary>
        /// Both series are cleared first, so repeated ShowItem calls do not pile up points; each
        /// entry then adds a start and a stop point converted into the shown units, so n entries
        /// give 2n points, e.g. 10 MHz at 61 V/m to 400 MHz at 28 V/m with hertz shown gives (10e6,
        /// 61) and (400e6, 28).
        /// </summary>
        private void FillDataLine(IFieldPointEntryCollection items, Steema.TeeChart.Styles.Line line, Steema.TeeChart.Styles.FastLine fastLine)
        {
            //Clear the data in line
            line.Clear();
            fastLine.Clear();

            foreach (IFieldPointEntry fieldPointEntry in items)
            {
                double convertedStartFrequency = ObjectModel.Utilities.Units.SrmUnitConverter.Convert(
                    fieldPointEntry.StartFrequency,
                    fieldPointEntry.StartFrequencyUnit,
                    ShownFrequencyUnit);
                double convertedLimitAtStart = ObjectModel.Utilities.Units.SrmUnitConverter.Convert(
                    fieldPointEntry.LimitValueAtStart,
                    fieldPointEntry.LimitValueAtStartUnit,
                    ShownLimitValueUnit);

                AddNewDataPoint(line, fastLine, convertedStartFrequency, convertedLimitAtStart);

                double convertedStopFrequency = ObjectModel.Utilities.Units.SrmUnitConverter.Convert(
                    fieldPointEntry.StopFrequency,
                    fieldPointEntry.StopFrequencyUnit,
                    ShownFrequencyUnit);

                double convertedLimitAtStop = ObjectModel.Utilities.Units.SrmUnitConverter.Convert(
                    fieldPointEntry.LimitValueAtStop,
                    fieldPointEntry.LimitValueAtStopUnit,
                    ShownLimitValueUnit);

                AddNewDataPoint(line, fastLine, convertedStopFrequency, convertedLimitAtStop);
            }
        }

        /// <summary>
        /// The same point goes into both series so the dot series and the line series stay
        /// index-aligned.
        /// </summary>
        private void AddNewDataPoint(Steema.TeeChart.Styles.Line line, Steema.TeeChart.Styles.FastLine fastLine, double convertedStartFreq, double convertedLimitAtStart)
        {
            line.Add(convertedStartFreq, convertedLimitAtStart);
            fastLine.Add(convertedStartFreq, convertedLimitAtStart);
        }
        #endregion

        #region setting related

        /// <summary>
        /// Nimmt den StandardGraphView und fügt die specifische Einstellungen mit den Viewoptionen zusammen
        /// </summary>
        /// <param name="actualItem"></param>
        private void SetGraphSettings(IStandard actualItem, Jalvanor.SRM3006.ObjectModel.Miscellaneous.StandardViewOptionsSettings settings)
        {
            if (actualItem == null)
                return;

            // View options come first because SetGeneralGraphSetting reads the widths, colors,
            // units and range they set.
            SetViewOptionSetting(settings);

            //Diese Methode setzt die spezifischen Einstellungen und holt sich die Optionen aus dem Item
            SetGeneralGraphSetting(actualItem);
        }

        private void SetViewOptionSetting(Jalvanor.SRM3006.ObjectModel.Miscellaneous.StandardViewOptionsSettings settings)
        {
            // Without settings the E-field curve is red and the H-field curve blue, both width 1,
            // with hertz on X and volt per meter on the left axis.
            if (settings == null)
            {
                _shownLinePenColor1 = Color.Red;
                _shownLinePenColor2 = Color.Blue;
                _shownLinePenWidth1 = 1;
                _shownLinePenWidth2 = 1;
                _shownFrequencyUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
                _shownLimitValueUnit = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.VoltPerMeter);
            }
            //Wenn der Punkt aber direkt ausgewählt ist, dann wird mit der existierenden Settings die notwendigen Einstellungen gezogen
            else
            {
                _shownLinePenColor1 = Color.FromArgb(settings.LineColor1Argb);
                _shownLinePenColor2 = Color.FromArgb(settings.LineColor2Argb);

                // The fast-line colors are set here directly; SetGeneralGraphSetting later sets
                // the pen colors of all four series from the stored fields.
                fastLine1.Color = Color.FromArgb(settings.LineColor1Argb);
                fastLine2.Color = Color.FromArgb(settings.LineColor2Argb);

                _shownLinePenWidth1 = settings.LineWidth1;
                _shownLinePenWidth2 = settings.LineWidth2;

                _shownFrequencyUnit = settings.GetSelectedCombinedSIUnit;
                _shownLimitValueUnit = settings.SelectedLevelUnit;

                _shownFreqMin = settings.FreqValMin;
                _shownFreqMinUnit = settings.FreqMinUnit;
                _shownFreqMax = settings.FreqValMax;
                _shownFreqMaxUnit = settings.FreqMaxUnit;

                _shownLimitValueMin = settings.VerticalValMin;
                _shownLimitValueMax = settings.VerticalValMax;
            }
        }

        private void SetGeneralGraphSetting(IStandard actualItem)
        {
            this.tChart1.Header.Text = actualItem.LongName;

            //Line1/field1-properties
            this.line1.LinePen.Width = ShownLinePenWidth1;
            this.line2.LinePen.Width = ShownLinePenWidth2;

            // Pointers are two pixels larger than the line width, so width 1 gives the 3-pixel
            // dots the designer sets.
            this.line1.Pointer.VertSize = ShownLinePenWidth1 + 2;
            this.line1.Pointer.HorizSize = ShownLinePenWidth1 + 2;
            this.line2.Pointer.VertSize = ShownLinePenWidth2 + 2;
            this.line2.Pointer.HorizSize = ShownLinePenWidth2 + 2;

            this.fastLine1.LinePen.Width = ShownLinePenWidth1;
            this.fastLine2.LinePen.Width = ShownLinePenWidth2;

            this.line1.LinePen.Color = ShownLinePenColor1;
            this.line1.Brush.Color = ShownLinePenColor1;
            this.line1.Pointer.Brush.Color = ShownLinePenColor1;
            this.line2.LinePen.Color = ShownLinePenColor2;
            this.line2.Brush.Color = ShownLinePenColor2;
            this.line2.Pointer.Brush.Color = ShownLinePenColor2;
            this.fastLine1.LinePen.Color = ShownLinePenColor1;
            this.fastLine2.LinePen.Color = ShownLinePenColor2;

            // Both units are required; min and max are converted into the shown frequency unit
            // here and later divided down to megahertz in FillGraphData, so 30 MHz with hertz
            // shown becomes 30e6 and then 30.
            if(_shownFreqMinUnit != null && _shownFreqMaxUnit != null)
            {
                double minVal = ObjectModel.Utilities.Units.SrmUnitConverter.Convert(_shownFreqMin, _shownFreqMinUnit,
                                                                                     ShownFrequencyUnit);
                double maxVal = ObjectModel.Utilities.Units.SrmUnitConverter.Convert(_shownFreqMax, _shownFreqMaxUnit,
                                                                                     this.ShownFrequencyUnit);

                this.tChart1.Axes.Bottom.SetMinMax(minVal, maxVal);
                this.tChart1.Axes.Left.SetMinMax(_shownLimitValueMin, _shownLimitValueMax);
            }
            //Beschriftung der Achsen (Hier müssen die Units übergeben werden, sowas von den Optionen aus der Standardview übernommen werden
            LocalizeGraphAxis();
        }

        #endregion

        #endregion

        #region cursor methods
        private void SetCursorTool()
        {
            LocalizeCursorTool();

            // Places the cursor at the geometric middle of the bottom axis, the visual middle of a
            // log axis: minimum 1 and maximum 100 give exp((0 + ln 100) / 2) = 10; the axis
            // minimum must be positive for these logarithms to be finite.
            double xValue = Math.Log(tChart1.Axes.Bottom.Minimum) + (Math.Log(tChart1.Axes.Bottom.Maximum) - Math.Log(tChart1.Axes.Bottom.Minimum)) / 2.0;
            cursorTool1.XValue = Math.Exp(xValue);
            CursorToolTextBoxContent(cursorTool1.XValue, false);

            // Both value rows show the same level unit, which SetViewOptionSetting has set by the
            // time this runs from ShowItem.
            label2.Text = _shownLimitValueUnit.ToString();
            label3.Text = _shownLimitValueUnit.ToString();
        }

        /// <summary>
        /// Finds the first point whose X exceeds xvalue and interpolates between it and the point
        /// before, with the index clamped to 1..Count-1, so positions past the ends extrapolate
        /// from the end segments; X is always taken as a logarithm and Y too when isLogarithmic,
        /// and fewer than two points or a segment with equal X values give 0.
        /// </summary>
        private double InterpolateLineSeries(Steema.TeeChart.Styles.Custom series, int firstindex, int lastindex, double xvalue, bool isLogarithmic)
        {
            double result = 0;

            if (series.Count < 2)
                return 0;
            // Both indices at -1 means no visible range was reported, so the search covers the
            // whole series.
            if (firstindex == -1 && lastindex == -1)
            {
                firstindex = 0;
                lastindex = series.XValues.Count;
            }

            int index = firstindex;
            
            for (; index <= lastindex; index++)
                if (index == -1 || series.XValues.Value[index] > xvalue)
                    break;
            if (index < 1)
                index = 1;
            else if (index >= series.Count)
                index = series.Count - 1;

            // Log-log interpolation: points (10, 1) and (100, 10) at x = 31.62 give exp(0.5 · ln
            // 10) ≈ 3.162.
            if(isLogarithmic)
            {
                double yvalue1 = Math.Log(series.YValues.Value[index - 1]);
                double yvalue2 = Math.Log(series.YValues.Value[index]);
                double xvalue1 = Math.Log(series.XValues.Value[index - 1]);
                double xvalue2 = Math.Log(series.XValues.Value[index]);
                double xval = Math.Log(xvalue);
                double deltax = xvalue2 - xvalue1;
                double deltay = yvalue2 - yvalue1;
                if (deltax != 0)
                {
                    result = (deltay / deltax) * (xval - xvalue1) + yvalue1;
                    result = Math.Exp(result);
                }
                else
                    result = 0;

            }
            else
            {
                // Y is interpolated linearly over log X: points (10, 0) and (100, 20) at x = 31.62
                // give 10.
                double yvalue1 = (double)series.YValues.Value[index - 1];
                double yvalue2 = (double)series.YValues.Value[index];
                double xvalue1 = Math.Log(series.XValues.Value[index - 1]);
                double xvalue2 = Math.Log(series.XValues.Value[index]);
                double xval = Math.Log(xvalue);
                double deltax = xvalue2 - xvalue1;
                double deltay = yvalue2 - yvalue1;
                if (deltax != 0)
                    result = (deltay / deltax) * (xval - xvalue1) + yvalue1;
                else
                    result = 0;
            }

            return result;
        }

        /// <summary>
        /// Passes the visible index range TeeChart reports, so after a zoom the segment search
        /// starts among the visible points.
        /// </summary>
        private double InterpolateLineSeries(Steema.TeeChart.Styles.Custom series, double xvalue, bool isLogarithmic)
        {
            return this.InterpolateLineSeries(series, series.FirstVisibleIndex, series.LastVisibleIndex,
                xvalue, isLogarithmic);
        }


        #endregion

        #region Events

        /// <summary>
        /// Axis title sizing is applied again after every chart draw, through the same helper
        /// FillGraphData calls.
        /// </summary>
        private void tChart1_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            SetTeeChartTextSize();
        }

        private void SetHorizontalCursor(double yValue, FastLine line, bool isLogarithmic)
        {
            if (line == null)
                return;

            // Non-logarithmic axes always get the marker; on logarithmic axes only non-negative
            // values are drawn, otherwise the series keeps whatever it held. Two points at the
            // bottom axis minimum and maximum make a horizontal line across the plot.
            if ((yValue >= 0 && isLogarithmic != false) || isLogarithmic != true)
            {
                line.Clear();
                line.Add(tChart1.Axes.Bottom.Minimum, yValue);
                line.Add(tChart1.Axes.Bottom.Maximum, yValue);
            }
        }


        private void StandardGraphView_Load(object sender, EventArgs e)
        {
            // Runs the cursor logic once at load with fresh event args while the text-box flag is
            // false, so the boxes and markers are reset before the user interacts.
            cursorTool1_Change(this.tChart1, new Steema.TeeChart.Tools.CursorChangeEventArgs()); //Wird getriggert auf die Änderung des Cursor im Graph
        }

        #region _changeEvents

        private void cursorTool1_Change(System.Object sender, Steema.TeeChart.Tools.CursorChangeEventArgs e)
        {
            // The field is stored before the text-box logic runs because that logic reads the
            // field rather than its argument.
            this._tChartXVal = e.XValue;
            CursorToolTextBoxContent(this._tChartXVal, this._isMarkerFromTextBoxChanged);
        }

        private void CursorToolTextBoxContent(double convertValue, bool isFromTextBoxChanged)
        {
            // For cursor moves not started by the text box, textBox1 is rewritten in megahertz:
            // values up to 0.01 keep full precision and larger ones three decimals, e.g. 123.45678
            // becomes "123.457"; results and markers are cleared so they stay empty when the
            // cursor lies outside a curve.
            if (isFromTextBoxChanged == false)
            {
                this.comboBoxFreqUnit.Text = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz).ToString();
                if (convertValue <= 0.01)
                    this.textBox1.Text = convertValue.ToString();
                else
                    this.textBox1.Text = convertValue.ToString("0.###");

                this.textBox2.Text = string.Empty;
                this.textBox3.Text = string.Empty;

                this.horzCursorH.Clear();
                this.horzCursorE.Clear();
            }

            // Interpolates only when the cursor lies between the first and last X of the series;
            // series 1 is the H-field dot series and its value goes to textBox3 with two decimals.
            if (this.line2.Count > 0 && this._tChartXVal >= this.line2.XValues[0] && this._tChartXVal <= this.line2.XValues[this.line2.Count - 1] &&
                this.tChart1.Series[1] is Steema.TeeChart.Styles.Custom)
            {
                bool isLogarithmic = IsAxesLogarithmic();
                double yval = InterpolateLineSeries(this.tChart1.Series[1] as Steema.TeeChart.Styles.Custom, this._tChartXVal, isLogarithmic);
                this.SetHorizontalCursor(yval, this.horzCursorH, isLogarithmic);
                this.textBox3.Text = yval.ToString("0.00");
            }

            // Same for series 0, the E field, whose value goes to textBox2.
            if (this.line1.Count > 0 && this._tChartXVal >= this.line1.XValues[0] && this._tChartXVal <= this.line1.XValues[this.line1.Count - 1] &&
                this.tChart1.Series[0] is Steema.TeeChart.Styles.Custom)
            {
                bool isLogarithmic = IsAxesLogarithmic();
                double yval = InterpolateLineSeries(this.tChart1.Series[0] as Steema.TeeChart.Styles.Custom, this._tChartXVal, isLogarithmic);
                this.SetHorizontalCursor(yval, this.horzCursorE, isLogarithmic);
                this.textBox2.Text = yval.ToString("0.00");
            }
        }

        #endregion

        #region tChart events

        private void RegisterEvents()
        {
            this.tChart1.Zoomed += new System.EventHandler(this.tChart1_Zoomed);
            this.tChart1.SizeChanged += new System.EventHandler(this.tChart1_SizeChanged);
            this.tChart1.UndoneZoom += new System.EventHandler(this.tChart1_UndoneZoom);
        }

        /// <summary>
        /// Undoing a zoom redoes the axis scaling and forces an update before SetCursorTool reads
        /// the axis minimum and maximum to recentre the cursor.
        /// </summary>
        private void tChart1_UndoneZoom(object sender, System.EventArgs e)
        {
            Jalvanor.SRM3006.Configuration.ViewHelper.GraphViewHelper.AxesScals(this.tChart1.Axes.Bottom, true);
            StandardGraphViewLeftAxisScals();

            this.tChart1.Update();

            SetCursorTool();
        }

        private void tChart1_SizeChanged(object sender, System.EventArgs e)
        {
            //zeichnet die Achsen(?)
            tChart1.Draw();
        }

        /// <summary>
        /// Needs the window handle, which reading Handle creates if it does not exist yet; the
        /// Graphics made from it is passed to the helper that sizes the axis titles.
        /// </summary>
        private void SetTeeChartTextSize()
        {
            //Das Drawings ist hier notwendig. Andernfalls werden die Texte komischerweise nicht richtig angezeigt!
            Graphics g = Graphics.FromHwnd(this.Handle);
            Jalvanor.SRM3006.Configuration.ViewHelper.GraphViewHelper.SetTeeChartAxisTitle(tChart1, g);
        }

        /// <summary>
        /// A zoom changes the axis range, so the scaling is redone and the cursor jumps to the
        /// geometric middle of the new range, dropping its previous position.
        /// </summary>
        private void tChart1_Zoomed(object sender, System.EventArgs e)
        {
            Jalvanor.SRM3006.Configuration.ViewHelper.GraphViewHelper.AxesScals(tChart1.Axes.Bottom, true);
            StandardGraphViewLeftAxisScals();

            SetCursorTool();
        }

        private void StandardGraphViewLeftAxisScals()
        {
            Jalvanor.SRM3006.Configuration.ViewHelper.GraphViewHelper.AxesScals(tChart1.Axes.Left, IsAxesLogarithmic());
        }

        /// <summary>
        /// True only for the four linear field and power-density unit types; the listed decibel
        /// units and any other type give false. ShownLimitValueUnit must be set, which holds on
        /// every path here because the cursor logic calls this only once a series has points.
        /// </summary>
        private bool IsAxesLogarithmic()
        {
            if (this.ShownLimitValueUnit.GetType() == typeof(UnitVoltPerMeter)
            || this.ShownLimitValueUnit.GetType() == typeof(UnitAmperePerMeter)
            || this.ShownLimitValueUnit.GetType() == typeof(UnitWattPerSquareMeter)
            || this.ShownLimitValueUnit.GetType() == typeof(UnitWattPerSquareCentimeter))
            {
                return true;
            }
            else if (this.ShownLimitValueUnit.GetType() == typeof(UnitDezibelAmperePerMeter)
                || this.ShownLimitValueUnit.GetType() == typeof(UnitDezibelMicroWattVoltPerMeter)
                || this.ShownLimitValueUnit.GetType() == typeof(UnitDezibelVoltPerMeter)
                || this.ShownLimitValueUnit.GetType() == typeof(UnitDezibelMilliWattVoltPerMeter))
            {
                return false;
            }
            return false;
        }
        #endregion

        #region textbox events

        /// <summary>
        /// An empty box leaves the cursor where it is; otherwise the typed number is read again
        /// using the newly selected index.
        /// </summary>
        private void comboBoxFreqUnit_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //Wenn Input leer ist bzw. leer gemacht wird, dann bleibt er im Ursprung
            if (this.textBox1.Text == string.Empty)
                return;

            //Setzt den Wert im TeeChart-Component in die gewählte Anzeigeeinheit um
            this.cursorTool1.XValue = SetCursorValue(this.textBox1.Text);
        }

        /// <summary>
        /// Index 2 multiplies by 1000, so "5" becomes 5000; indices 0, 1 and 3 return the parsed
        /// number unchanged, and no selection (-1) or unparsable text gives 0, since TryParse
        /// leaves 0 on failure.
        /// </summary>
        private double SetCursorValue(string stringValue)
        {
            double retVal = 0.0;

            switch (this.comboBoxFreqUnit.SelectedIndex)
            {

                case 3:
                    double.TryParse(stringValue, out retVal);   //Hertz
                    return retVal;
                case 2:
                    double.TryParse(stringValue, out retVal);   //KiloHertz
                    return retVal * Math.Pow(10, 3);
                case 1:
                    double.TryParse(stringValue, out retVal);   //MegaHertz
                    return retVal;
                case 0:
                    double.TryParse(stringValue, out retVal);   //GigaHertz
                    return retVal;
                default:
                    return retVal;
            }
        }

        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {
            //Wenn Input leer ist bzw. leer gemacht wird, dann bleibt er im Ursprung
            if (this.textBox1.Text == string.Empty)
                return;

            // The flag is set only around the assignment, so a Change event raised by it does not
            // rewrite textBox1 while the user types.
            _isMarkerFromTextBoxChanged = true;
            //Setzt den Wert im TeeChart-Component in die gewählte Anzeigeeinheit um
            this.cursorTool1.XValue = SetCursorValue(this.textBox1.Text);
            _isMarkerFromTextBoxChanged = false;
        }

        private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Hands the pending key, the current text and the selection to the shared
            // key-filtering helper.
            Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl.ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValues(
                e, this.textBox1.Text, this.textBox1.SelectionStart, this.textBox1.SelectionLength);

        }
        #endregion

        #region scrollbar settings
        /// <summary>
        /// The clipboard payload is only an image: a bitmap of the whole control, text boxes
        /// included, not the curve data.
        /// </summary>
        public SRMInterchange.CopyToClipboardData GetClipboardData()
        {
            SRMInterchange.CopyToClipboardData copyToClipboardData = new SRMInterchange.CopyToClipboardData();
            copyToClipboardData.CopiedImage = SRMInterchange.Helper.CopyToClipboardBitmapCreator.CreateBitmap(this);
            
            return copyToClipboardData;
        }

        public bool IsClipboardDataAvailable
        {
            get
            {                
                // Always true, whether or not an item is shown.
                return true;
            }
        }

        #endregion scrollbar settings
        private void SetScrollBarSettings()
        {
            // With a minimum scroll size of 280 × 300 pixels, a smaller panel shows scrollbars
            // instead of squeezing the chart.
            _mainPanel.AutoScroll = true;
            _mainPanel.AutoScrollMinSize = new Size(280, 300);
        }
        #endregion

        private void tChart1_KeyPress(object sender, KeyPressEventArgs e)
        {
            int iKeyPressed = e.KeyChar;

            // KeyPress reports Ctrl+C as character code 3, so this copies the view to the
            // clipboard.
            if (iKeyPressed == 3)
            {
                SRMInterchange.CopyToClipboardManager.CopyDataToClipboard(this);
            }
        }
    }
    #endregion
}
