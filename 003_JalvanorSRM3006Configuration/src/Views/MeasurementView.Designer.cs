using Microsoft.Practices.ObjectBuilder;

namespace Jalvanor.SRM3006.Configuration.Views
{
    partial class MeasurementView
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ContextMenuStrip contextMenuStripTableGrid;
        private System.Windows.Forms.ToolStripMenuItem addNewItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem moveItemUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveItemDownToolStripMenuItem;
        private System.Windows.Forms.Label errorText;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ItemHeaderGridView headerGrid;
        private ItemTableGridView tableGrid;
        private DevComponents.DotNetBar.LabelX _lblStorageName;
        private DevComponents.DotNetBar.PanelEx _mainLayoutPanel;
        private System.Windows.Forms.ToolStripMenuItem editItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeItemToolStripMenuItem;


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_presenter != null && _presenter.WorkItem != null)
                    _presenter.WorkItem.Items.Remove(this);

                if (_presenter != null)
                    _presenter.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStripTableGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.moveItemUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveItemDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.errorText = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._lblStorageName = new DevComponents.DotNetBar.LabelX();
            this.headerGrid = new Jalvanor.SRM3006.Configuration.ItemHeaderGridView();
            this.tableGrid = new Jalvanor.SRM3006.Configuration.ItemTableGridView();
            this._mainLayoutPanel = new DevComponents.DotNetBar.PanelEx();
            this.contextMenuStripTableGrid.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this._mainLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripTableGrid
            // 
            this.contextMenuStripTableGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewItemToolStripMenuItem,
            this.editItemToolStripMenuItem,
            this.removeItemToolStripMenuItem,
            this.toolStripSeparator1,
            this.moveItemUpToolStripMenuItem,
            this.moveItemDownToolStripMenuItem});
            this.contextMenuStripTableGrid.Name = "contextMenuStripTableGrid";
            this.contextMenuStripTableGrid.Size = new System.Drawing.Size(161, 142);
            this.contextMenuStripTableGrid.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripTableGrid_Opening);
            // 
            // addNewItemToolStripMenuItem
            // 
            this.addNewItemToolStripMenuItem.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.add_category;
            this.addNewItemToolStripMenuItem.Name = "addNewItemToolStripMenuItem";
            this.addNewItemToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.addNewItemToolStripMenuItem.Text = "AddNewItem";
            this.addNewItemToolStripMenuItem.Click += new System.EventHandler(this.addNewItemToolStripMenuItem_Click);
            // 
            // editItemToolStripMenuItem
            // 
            this.editItemToolStripMenuItem.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.edit_entrance_in_conf_lib;
            this.editItemToolStripMenuItem.Name = "editItemToolStripMenuItem";
            this.editItemToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.editItemToolStripMenuItem.Text = "Edit";
            this.editItemToolStripMenuItem.Click += new System.EventHandler(this.editItemToolStripMenuItem_Click);
            // 
            // removeItemToolStripMenuItem
            // 
            this.removeItemToolStripMenuItem.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.delete_object;
            this.removeItemToolStripMenuItem.Name = "removeItemToolStripMenuItem";
            this.removeItemToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.removeItemToolStripMenuItem.Text = "Remove";
            this.removeItemToolStripMenuItem.Click += new System.EventHandler(this.removeItemToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // moveItemUpToolStripMenuItem
            // 
            this.moveItemUpToolStripMenuItem.Name = "moveItemUpToolStripMenuItem";
            this.moveItemUpToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.moveItemUpToolStripMenuItem.Text = "MoveItemUp";
            this.moveItemUpToolStripMenuItem.Click += new System.EventHandler(this.moveItemUpToolStripMenuItem_Click);
            // 
            // moveItemDownToolStripMenuItem
            // 
            this.moveItemDownToolStripMenuItem.Name = "moveItemDownToolStripMenuItem";
            this.moveItemDownToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.moveItemDownToolStripMenuItem.Text = "MoveItemDown";
            this.moveItemDownToolStripMenuItem.Click += new System.EventHandler(this.moveItemDownToolStripMenuItem_Click);
            // 
            // errorText
            // 
            this.errorText.AutoSize = true;
            this.errorText.Location = new System.Drawing.Point(259, 204);
            this.errorText.Name = "errorText";
            this.errorText.Size = new System.Drawing.Size(35, 13);
            this.errorText.TabIndex = 1;
            this.errorText.Text = "label1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this._lblStorageName, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.headerGrid, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableGrid, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(304, 124);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // _lblStorageName
            // 
            this._lblStorageName.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this._lblStorageName.BackgroundStyle.Class = "";
            this._lblStorageName.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblStorageName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblStorageName.ForeColor = System.Drawing.SystemColors.GrayText;
            this._lblStorageName.Location = new System.Drawing.Point(23, 48);
            this._lblStorageName.Name = "_lblStorageName";
            this._lblStorageName.Size = new System.Drawing.Size(258, 24);
            this._lblStorageName.TabIndex = 5;
            this._lblStorageName.Text = "Stored in Library or Configuration";
            this._lblStorageName.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // headerGrid
            // 
            this.headerGrid.AutoSize = true;
            this.headerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerGrid.Location = new System.Drawing.Point(23, 23);
            this.headerGrid.Name = "headerGrid";
            this.headerGrid.Size = new System.Drawing.Size(258, 19);
            this.headerGrid.TabIndex = 0;
            this.headerGrid.Title = "title";
            // 
            // tableGrid
            // 
            this.tableGrid.AutoSize = true;
            this.tableGrid.ContextMenuStrip = this.contextMenuStripTableGrid;
            this.tableGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableGrid.Location = new System.Drawing.Point(23, 78);
            this.tableGrid.Name = "tableGrid";
            this.tableGrid.Size = new System.Drawing.Size(258, 19);
            this.tableGrid.TabIndex = 1;
            this.tableGrid.Title = "title";
            // 
            // _mainLayoutPanel
            // 
            this._mainLayoutPanel.CanvasColor = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._mainLayoutPanel.Controls.Add(this.tableLayoutPanel1);
            this._mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._mainLayoutPanel.Name = "_mainLayoutPanel";
            this._mainLayoutPanel.Size = new System.Drawing.Size(304, 124);
            // 
            // 
            // 
            this._mainLayoutPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._mainLayoutPanel.Style.BackColor1.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.BackColor2.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.BorderColor.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BorderColor.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._mainLayoutPanel.Style.GradientAngle = 90;
            this._mainLayoutPanel.TabIndex = 3;
            // 
            // MeasurementView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.Controls.Add(this._mainLayoutPanel);
            this.Controls.Add(this.errorText);
            this.Name = "MeasurementView";
            this.Size = new System.Drawing.Size(304, 124);
            this.contextMenuStripTableGrid.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this._mainLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        [CreateNew]
        public MeasurementViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }
    }
}
