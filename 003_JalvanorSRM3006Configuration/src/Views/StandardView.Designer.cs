namespace Jalvanor.SRM3006.Configuration.Views
{
    partial class StandardView
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip cMStrip_TableGridEField;
        private System.Windows.Forms.ToolStripMenuItem ContextItem_EField_addNew;
        private System.Windows.Forms.ToolStripMenuItem ContextItem_EField_edit;
        private System.Windows.Forms.ToolStripMenuItem ContextItem_EField_remove;
        private System.Windows.Forms.ContextMenuStrip cMStrip_TableGridHField;
        private System.Windows.Forms.ToolStripMenuItem ContextItem_HField_addNew;
        private System.Windows.Forms.ToolStripMenuItem ContextItem_HField_edit;
        private System.Windows.Forms.ToolStripMenuItem ContextItem_HField_remove;
        private System.Windows.Forms.Label errorText;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ItemHeaderGridView headerGrid;
        private ItemTableGridView tableGridEField;
        private ItemTableGridView tableGridHField;
        private DevComponents.DotNetBar.LabelX _lblStorageName;
        private DevComponents.DotNetBar.PanelEx _mainLayoutPanel;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cMStrip_TableGridEField = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextItem_EField_addNew = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItem_EField_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItem_EField_remove = new System.Windows.Forms.ToolStripMenuItem();
            this.cMStrip_TableGridHField = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ContextItem_HField_addNew = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItem_HField_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextItem_HField_remove = new System.Windows.Forms.ToolStripMenuItem();
            this.errorText = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._lblStorageName = new DevComponents.DotNetBar.LabelX();
            this.headerGrid = new ItemHeaderGridView();
            this.tableGridEField = new ItemTableGridView();
            this.tableGridHField = new ItemTableGridView();
            this._mainLayoutPanel = new DevComponents.DotNetBar.PanelEx();
            this.cMStrip_TableGridEField.SuspendLayout();
            this.cMStrip_TableGridHField.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this._mainLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cMStrip_TableGridEField
            // 
            this.cMStrip_TableGridEField.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextItem_EField_addNew,
            this.ContextItem_EField_edit,
            this.ContextItem_EField_remove});
            this.cMStrip_TableGridEField.Name = "contextMenuStripTableGrid";
            this.cMStrip_TableGridEField.Size = new System.Drawing.Size(148, 70);
            this.cMStrip_TableGridEField.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripTableGrid_Opening);
            // 
            // ContextItem_EField_addNew
            // 
            this.ContextItem_EField_addNew.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.add_category;
            this.ContextItem_EField_addNew.Name = "ContextItem_EField_addNew";
            this.ContextItem_EField_addNew.Size = new System.Drawing.Size(147, 22);
            this.ContextItem_EField_addNew.Text = "AddNewItem";
            this.ContextItem_EField_addNew.Click += new System.EventHandler(this.ContextItem_EField_addNew_Click);
            // 
            // ContextItem_EField_edit
            // 
            this.ContextItem_EField_edit.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.edit_entrance_in_conf_lib;
            this.ContextItem_EField_edit.Name = "ContextItem_EField_edit";
            this.ContextItem_EField_edit.Size = new System.Drawing.Size(147, 22);
            this.ContextItem_EField_edit.Text = "Edit Item";
            this.ContextItem_EField_edit.Click += new System.EventHandler(this.ContextItem_EField_edit_Click);
            // 
            // ContextItem_EField_remove
            // 
            this.ContextItem_EField_remove.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.delete_object;
            this.ContextItem_EField_remove.Name = "ContextItem_EField_remove";
            this.ContextItem_EField_remove.Size = new System.Drawing.Size(147, 22);
            this.ContextItem_EField_remove.Text = "Remove";
            this.ContextItem_EField_remove.Click += new System.EventHandler(this.ContextItem_EField_remove_Click);
            // 
            // cMStrip_TableGridHField
            // 
            this.cMStrip_TableGridHField.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextItem_HField_addNew,
            this.ContextItem_HField_edit,
            this.ContextItem_HField_remove});
            this.cMStrip_TableGridHField.Name = "contextMenuStripTableGrid";
            this.cMStrip_TableGridHField.Size = new System.Drawing.Size(148, 70);
            this.cMStrip_TableGridHField.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripTableGrid_Opening);
            // 
            // ContextItem_HField_addNew
            // 
            this.ContextItem_HField_addNew.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.add_category;
            this.ContextItem_HField_addNew.Name = "ContextItem_HField_addNew";
            this.ContextItem_HField_addNew.Size = new System.Drawing.Size(147, 22);
            this.ContextItem_HField_addNew.Text = "AddNewItem";
            this.ContextItem_HField_addNew.Click += new System.EventHandler(this.ContextItem_HField_addNew_Click);
            // 
            // ContextItem_HField_edit
            // 
            this.ContextItem_HField_edit.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.edit_entrance_in_conf_lib;
            this.ContextItem_HField_edit.Name = "ContextItem_HField_edit";
            this.ContextItem_HField_edit.Size = new System.Drawing.Size(147, 22);
            this.ContextItem_HField_edit.Text = "Edit Item";
            this.ContextItem_HField_edit.Click += new System.EventHandler(this.ContextItem_HField_edit_Click);
            // 
            // ContextItem_HField_remove
            // 
            this.ContextItem_HField_remove.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.delete_object;
            this.ContextItem_HField_remove.Name = "ContextItem_HField_remove";
            this.ContextItem_HField_remove.Size = new System.Drawing.Size(147, 22);
            this.ContextItem_HField_remove.Text = "Remove";
            this.ContextItem_HField_remove.Click += new System.EventHandler(this.ContextItem_HField_remove_Click);
            // 
            // errorText
            // 
            this.errorText.AutoSize = true;
            this.errorText.Location = new System.Drawing.Point(163, 242);
            this.errorText.Name = "errorText";
            this.errorText.Size = new System.Drawing.Size(35, 13);
            this.errorText.TabIndex = 2;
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
            this.tableLayoutPanel1.Controls.Add(this.tableGridEField, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.tableGridHField, 1, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(543, 489);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // _lblStorageName
            // 
            this._lblStorageName.BackColor = System.Drawing.Color.Transparent;
            this._lblStorageName.BackgroundStyle.Class = "";
            this._lblStorageName.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblStorageName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblStorageName.ForeColor = System.Drawing.SystemColors.GrayText;
            this._lblStorageName.Location = new System.Drawing.Point(23, 154);
            this._lblStorageName.Name = "_lblStorageName";
            this._lblStorageName.Size = new System.Drawing.Size(497, 24);
            this._lblStorageName.TabIndex = 3;
            this._lblStorageName.Text = "Stored in Library or Configuration";
            this._lblStorageName.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // headerGrid
            // 
            this.headerGrid.AutoSize = true;
            this.headerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerGrid.Location = new System.Drawing.Point(23, 23);
            this.headerGrid.MinimumSize = new System.Drawing.Size(300, 125);
            this.headerGrid.Name = "headerGrid";
            this.headerGrid.Size = new System.Drawing.Size(497, 125);
            this.headerGrid.TabIndex = 0;
            this.headerGrid.Title = "title";
            // 
            // tableGridEField
            // 
            this.tableGridEField.AutoSize = true;
            this.tableGridEField.ContextMenuStrip = this.cMStrip_TableGridEField;
            this.tableGridEField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableGridEField.Location = new System.Drawing.Point(23, 184);
            this.tableGridEField.MinimumSize = new System.Drawing.Size(300, 125);
            this.tableGridEField.Name = "tableGridEField";
            this.tableGridEField.Size = new System.Drawing.Size(497, 125);
            this.tableGridEField.TabIndex = 1;
            this.tableGridEField.Title = "title";
            // 
            // tableGridHField
            // 
            this.tableGridHField.AutoSize = true;
            this.tableGridHField.ContextMenuStrip = this.cMStrip_TableGridHField;
            this.tableGridHField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableGridHField.Location = new System.Drawing.Point(23, 335);
            this.tableGridHField.MinimumSize = new System.Drawing.Size(300, 125);
            this.tableGridHField.Name = "tableGridHField";
            this.tableGridHField.Size = new System.Drawing.Size(497, 125);
            this.tableGridHField.TabIndex = 2;
            this.tableGridHField.Title = "title";
            // 
            // _mainLayoutPanel
            // 
            this._mainLayoutPanel.CanvasColor = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._mainLayoutPanel.Controls.Add(this.tableLayoutPanel1);
            this._mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._mainLayoutPanel.Name = "_mainLayoutPanel";
            this._mainLayoutPanel.Size = new System.Drawing.Size(543, 489);
            this._mainLayoutPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._mainLayoutPanel.Style.BackColor1.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.BackColor2.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.BorderColor.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BorderColor.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._mainLayoutPanel.Style.GradientAngle = 90;
            this._mainLayoutPanel.TabIndex = 4;
            // 
            // StandardView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.Controls.Add(this._mainLayoutPanel);
            this.Controls.Add(this.errorText);
            this.Name = "StandardView";
            this.Size = new System.Drawing.Size(543, 489);
            this.cMStrip_TableGridEField.ResumeLayout(false);
            this.cMStrip_TableGridHField.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this._mainLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
