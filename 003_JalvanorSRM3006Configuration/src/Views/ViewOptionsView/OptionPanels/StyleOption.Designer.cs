namespace Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels
{
    partial class StyleOption
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.expandablePanel1 = new DevComponents.DotNetBar.ExpandablePanel();
            this.dataGridViewX1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnButton = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colorPickerButton1 = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton2 = new DevComponents.DotNetBar.ColorPickerButton();
            this.expandablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
            this.SuspendLayout();
            // 
            // expandablePanel1
            // 
            this.expandablePanel1.Controls.Add(this.colorPickerButton2);
            this.expandablePanel1.Controls.Add(this.colorPickerButton1);
            this.expandablePanel1.Controls.Add(this.dataGridViewX1);
            this.expandablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expandablePanel1.Location = new System.Drawing.Point(0, 0);
            this.expandablePanel1.Name = "expandablePanel1";
            this.expandablePanel1.Size = new System.Drawing.Size(260, 50);
            this.expandablePanel1.TabIndex = 0;
            this.expandablePanel1.TitleText = "Style";
            // 
            // dataGridViewX1
            // 
            this.dataGridViewX1.AllowUserToAddRows = false;
            this.dataGridViewX1.AllowUserToDeleteRows = false;
            this.dataGridViewX1.AllowUserToResizeRows = false;
            this.dataGridViewX1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewX1.ColumnHeadersVisible = false;
            this.dataGridViewX1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnValue,
            this.ColumnButton});
            this.dataGridViewX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewX1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewX1.Location = new System.Drawing.Point(0, 24);
            this.dataGridViewX1.MultiSelect = false;
            this.dataGridViewX1.Name = "dataGridViewX1";
            this.dataGridViewX1.RowHeadersVisible = false;
            this.dataGridViewX1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridViewX1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewX1.Size = new System.Drawing.Size(260, 26);
            this.dataGridViewX1.TabIndex = 0;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnName.MinimumWidth = 120;
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // ColumnValue
            // 
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.Width = 90;
            // 
            // ColumnButton
            // 
            this.ColumnButton.Name = "ColumnButton";
            this.ColumnButton.ReadOnly = true;
            this.ColumnButton.Width = 30;
            // 
            // colorPickerButton1
            // 
            this.colorPickerButton1.Name = "colorPickerButton1";
            this.colorPickerButton1.Size = new System.Drawing.Size(30, 22);
            this.colorPickerButton1.TabIndex = 1;
            // 
            // colorPickerButton2
            // 
            this.colorPickerButton2.Name = "colorPickerButton2";
            this.colorPickerButton2.Size = new System.Drawing.Size(30, 22);
            this.colorPickerButton2.TabIndex = 2;
            // 
            // StyleOption
            // 
            this.Controls.Add(this.expandablePanel1);
            this.Name = "StyleOption";
            this.Size = new System.Drawing.Size(260, 50);
            this.expandablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The expandable frame of the panel.
        /// </summary>
        public DevComponents.DotNetBar.ExpandablePanel expandablePanel1;

        /// <summary>
        /// The grid with the colour and width rows.
        /// </summary>
        public DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnButton;

        /// <summary>
        /// Picks the colour of the first line.
        /// </summary>
        public DevComponents.DotNetBar.ColorPickerButton colorPickerButton1;

        /// <summary>
        /// Picks the colour of the second line.
        /// </summary>
        public DevComponents.DotNetBar.ColorPickerButton colorPickerButton2;
    }
}
