/*
 * Hosts one deck workspace that fills the control, and passes its lifecycle to an injected
 * presenter. The presenter is set through the Presenter property, notified when the control loads
 * and when focus enters it, and disposed along with the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI.WinForms;

namespace Jalvanor.SRM3006.Configuration
{
    [SmartPart]
    public class DataViewOptionsMainView : UserControl, IDataViewOptionsMainView
    {
        DataViewOptionsMainViewPresenter _presenter;

        private System.ComponentModel.IContainer components;
        private DeckWorkspace _dataViewOptionWorkspace;

        public DataViewOptionsMainView()
        {
            InitializeComponent();

            // Replaces the designer's name for the workspace, so any lookup of it by name must use
            // this string rather than _dataViewOptionWorkspace.
            _dataViewOptionWorkspace.Name = "DataViewOptionsMainWorkspace";
        }

        protected override void OnLoad(EventArgs e)
        {
           // The presenter must be injected before the control loads; without it this call throws
           // a null reference.
           _presenter.OnViewReady();
           base.OnLoad(e);
        }

        private void DataViewOptionsMainView_Enter(object sender, EventArgs e)
        {
            _presenter.NotifyToolbarEnter();
        }

       /// <summary>
       /// ObjectBuilder builds a new presenter for each view and passes it in here; the setter
       /// links it back so the presenter can drive this view.
       /// </summary>
       [CreateNew]
       public DataViewOptionsMainViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removal reads the WorkItem through the presenter, so it runs before the
                // presenter is disposed.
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

        #region initialization

        private void InitializeComponent()
        {
            this._dataViewOptionWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this.SuspendLayout();
            // 
            // _dataViewOptionWorkspace
            // 
            this._dataViewOptionWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dataViewOptionWorkspace.Location = new System.Drawing.Point(0, 0);
            this._dataViewOptionWorkspace.Name = "_dataViewOptionWorkspace";
            this._dataViewOptionWorkspace.Size = new System.Drawing.Size(150, 150);
            this._dataViewOptionWorkspace.TabIndex = 0;
            this._dataViewOptionWorkspace.Text = "deckWorkspace1";
            // 
            // DataViewOptionsMainView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._dataViewOptionWorkspace);
            this.Name = "DataViewOptionsMainView";
            this.Enter += new System.EventHandler(this.DataViewOptionsMainView_Enter);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
