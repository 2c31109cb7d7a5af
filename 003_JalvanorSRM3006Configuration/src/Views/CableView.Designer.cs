using System.Windows.Forms;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Windows.Forms.Controls;
using SRMUserControls;

namespace Jalvanor.SRM3006.Configuration.Views
{
    partial class CableView
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label errorText;
        private ItemHeaderGridView headerGrid;
        private ItemTableGridView tableGrid;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTableGrid;
        private System.Windows.Forms.ToolStripMenuItem addNewItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private DevComponents.DotNetBar.LabelX _lblStorageName;
        private DevComponents.DotNetBar.PanelEx _mainLayoutPanel;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._lblStorageName = new DevComponents.DotNetBar.LabelX();
            this.headerGrid = new ItemHeaderGridView();
            this.tableGrid = new ItemTableGridView();
            this.contextMenuStripTableGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.errorText = new System.Windows.Forms.Label();
            this._mainLayoutPanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1.SuspendLayout();
            this.contextMenuStripTableGrid.SuspendLayout();
            this._mainLayoutPanel.SuspendLayout();
            this.SuspendLayout();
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
            this.tableLayoutPanel1.Size = new System.Drawing.Size(301, 166);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // _lblStorageName
            // 
            this._lblStorageName.BackColor = System.Drawing.Color.Transparent;
            this._lblStorageName.BackgroundStyle.Class = "";
            this._lblStorageName.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblStorageName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblStorageName.ForeColor = System.Drawing.SystemColors.GrayText;
            this._lblStorageName.Location = new System.Drawing.Point(23, 88);
            this._lblStorageName.Name = "_lblStorageName";
            this._lblStorageName.Size = new System.Drawing.Size(255, 24);
            this._lblStorageName.TabIndex = 3;
            this._lblStorageName.Text = "Stored in Library or Configuration";
            this._lblStorageName.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // headerGrid
            // 
            this.headerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerGrid.Location = new System.Drawing.Point(23, 23);
            this.headerGrid.Name = "headerGrid";
            this.headerGrid.Size = new System.Drawing.Size(255, 59);
            this.headerGrid.TabIndex = 0;
            this.headerGrid.Title = "title";
            // 
            // tableGrid
            // 
            this.tableGrid.AutoSize = true;
            this.tableGrid.ContextMenuStrip = this.contextMenuStripTableGrid;
            this.tableGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableGrid.Location = new System.Drawing.Point(23, 118);
            this.tableGrid.Name = "tableGrid";
            this.tableGrid.Size = new System.Drawing.Size(255, 19);
            this.tableGrid.TabIndex = 1;
            this.tableGrid.Title = "title";
            // 
            // contextMenuStripTableGrid
            // 
            this.contextMenuStripTableGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewItemToolStripMenuItem,
            this.editItemToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.contextMenuStripTableGrid.Name = "contextMenuStripTableGrid";
            this.contextMenuStripTableGrid.Size = new System.Drawing.Size(153, 92);
            this.contextMenuStripTableGrid.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripTableGrid_Opening);
            // 
            // addNewItemToolStripMenuItem
            // 
            this.addNewItemToolStripMenuItem.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.add_category;
            this.addNewItemToolStripMenuItem.Name = "addNewItemToolStripMenuItem";
            this.addNewItemToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.addNewItemToolStripMenuItem.Text = "AddNewItem";
            this.addNewItemToolStripMenuItem.Click += new System.EventHandler(this.addNewItemToolStripMenuItem_Click);
            // 
            // editItemToolStripMenuItem
            // 
            this.editItemToolStripMenuItem.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.edit_entrance_in_conf_lib;
            this.editItemToolStripMenuItem.Name = "editItemToolStripMenuItem";
            this.editItemToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.editItemToolStripMenuItem.Text = "Edit Item";
            this.editItemToolStripMenuItem.Click += new System.EventHandler(this.editItemToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.delete_object;
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // errorText
            // 
            this.errorText.AutoSize = true;
            this.errorText.Location = new System.Drawing.Point(25, 134);
            this.errorText.Name = "errorText";
            this.errorText.Size = new System.Drawing.Size(35, 13);
            this.errorText.TabIndex = 1;
            this.errorText.Text = "label1";
            // 
            // _mainLayoutPanel
            // 
            this._mainLayoutPanel.CanvasColor = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._mainLayoutPanel.Controls.Add(this.tableLayoutPanel1);
            this._mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._mainLayoutPanel.Name = "_mainLayoutPanel";
            this._mainLayoutPanel.Size = new System.Drawing.Size(301, 166);
            this._mainLayoutPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._mainLayoutPanel.Style.BackColor1.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.BackColor2.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.BorderColor.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BorderColor.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._mainLayoutPanel.Style.GradientAngle = 90;
            this._mainLayoutPanel.TabIndex = 2;
            // 
            // CableView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.Controls.Add(this._mainLayoutPanel);
            this.Controls.Add(this.errorText);
            this.Name = "CableView";
            this.Size = new System.Drawing.Size(301, 166);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.contextMenuStripTableGrid.ResumeLayout(false);
            this._mainLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
