namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
    partial class PopUpList
    {
        /// <summary>
        /// The entries of the list; subclasses fill it in PopulateList.
        /// </summary>
        protected System.Windows.Forms.ListBox listBox1;

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.IntegralHeight = false;
            this.listBox1.Location = new System.Drawing.Point(0, 0);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(100, 80);
            this.listBox1.TabIndex = 0;
            this.listBox1.Click += new System.EventHandler(this.listBox1_Click);
            this.listBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBox1_KeyDown);
            // 
            // PopUpList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBox1);
            this.Name = "PopUpList";
            this.Size = new System.Drawing.Size(100, 80);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
