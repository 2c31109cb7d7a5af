namespace Jalvanor.SRM3006.Configuration.Views
{
    partial class ShowInvalidItemsForTransferView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._failedItems = new DevComponents.AdvTree.AdvTree();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this._lblErrorMessage = new System.Windows.Forms.Label();
            this._btnOk = new DevComponents.DotNetBar.ButtonX();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._failedItems)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _failedItems
            // 
            this._failedItems.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this._failedItems.AllowDrop = true;
            this._failedItems.BackColor = System.Drawing.SystemColors.Window;
            this._failedItems.BackgroundStyle.Class = "TreeBorderKey";
            this.tableLayoutPanel1.SetColumnSpan(this._failedItems, 3);
            this._failedItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this._failedItems.ExpandWidth = 2;
            this._failedItems.LicenseKey = "YOUR-LICENSE-KEY";
            this._failedItems.Location = new System.Drawing.Point(31, 78);
            this._failedItems.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._failedItems.Name = "_failedItems";
            this._failedItems.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this._failedItems.NodesConnector = this.nodeConnector1;
            this._failedItems.NodeStyle = this.elementStyle1;
            this._failedItems.PathSeparator = ";";
            this._failedItems.Size = new System.Drawing.Size(657, 266);
            this._failedItems.Styles.Add(this.elementStyle1);
            this._failedItems.TabIndex = 0;
            this._failedItems.Text = "failedItems";
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // _lblErrorMessage
            // 
            this._lblErrorMessage.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this._lblErrorMessage, 3);
            this._lblErrorMessage.Location = new System.Drawing.Point(31, 25);
            this._lblErrorMessage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblErrorMessage.Name = "_lblErrorMessage";
            this._lblErrorMessage.Size = new System.Drawing.Size(111, 17);
            this._lblErrorMessage.TabIndex = 1;
            this._lblErrorMessage.Text = "lblErrorMessage";
            // 
            // _btnOk
            // 
            this._btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this._btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this._btnOk.Location = new System.Drawing.Point(588, 352);
            this._btnOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Padding = new System.Windows.Forms.Padding(27, 0, 27, 0);
            this._btnOk.Size = new System.Drawing.Size(100, 28);
            this._btnOk.TabIndex = 2;
            this._btnOk.Text = "_btnOk";
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33444F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33444F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33112F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.Controls.Add(this._lblErrorMessage, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._btnOk, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this._failedItems, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(721, 410);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // ShowInvalidItemsForTransferView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(721, 410);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowInvalidItemsForTransferView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "e";
            this.Load += new System.EventHandler(this.ShowInvalidItemsForTransferView_Load);
            ((System.ComponentModel.ISupportInitialize)(this._failedItems)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.AdvTree.AdvTree _failedItems;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private System.Windows.Forms.Label _lblErrorMessage;
        private DevComponents.DotNetBar.ButtonX _btnOk;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
