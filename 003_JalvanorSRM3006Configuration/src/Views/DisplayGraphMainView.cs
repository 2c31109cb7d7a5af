/*
 * A container view whose only content is a deck workspace that fills it, so other views can be
 * stacked there with one shown at a time. A presenter is injected through the Presenter setter and
 * is called when the view loads and whenever the view receives focus.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.ObjectBuilder;

using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
 
using Jalvanor.SRM3006.Configuration;
 

namespace Jalvanor.SRM3006.Configuration.Views
	{
	[SmartPart]
	public class  DisplayGraphMainView : System.Windows.Forms.UserControl,  IDisplayGraphMainView 
		{
		DisplayGraphMainViewPresenter _presenter;

		#region Private members
		private System.ComponentModel.IContainer components;
		private Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace _graphWorkspace;
		#endregion

		public DisplayGraphMainView()
			{
			InitializeComponent();
			// This runs after InitializeComponent and so replaces the designer name with the one
			// this workspace is known by.
			_graphWorkspace.Name = "GraphMainWorkspace";
		}

		protected override void OnLoad( EventArgs e )
			{
			_presenter.OnViewReady();
			base.OnLoad( e );
		}

				/// <summary>
				/// Wired to Enter in InitializeComponent, so the presenter updates the toolbar each
				/// time focus moves into this view.
				/// </summary>
				private void DisplayGraphMainView_Enter(object sender, System.EventArgs e)
			{
			_presenter.NotifyToolbar();
			}
 
		#region Dispose
		/// <summary>
		/// The removal uses the presenter's WorkItem, so it comes before the presenter is disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
			{
			if( disposing )
				{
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
		#endregion

		#region Designer generated Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
			this._graphWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
			this.SuspendLayout();
			// 
			// _graphWorkspace
			// 
			this._graphWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
			this._graphWorkspace.Location = new System.Drawing.Point(0, 0);
			this._graphWorkspace.Name = "_graphWorkspace";
			this._graphWorkspace.Size = new System.Drawing.Size(150, 150);
			this._graphWorkspace.TabIndex = 0;
			this._graphWorkspace.Text = "deckWorkspace1";
			// 
			// DisplayGraphMainView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		 
			this.Controls.Add(this._graphWorkspace);
			this.Name = "DisplayGraphMainView";
			this.Enter += new System.EventHandler(this.DisplayGraphMainView_Enter);
		 
			this.ResumeLayout(false);

			}
		#endregion

		#region IDisplayMainView Member

		/// <summary>
		/// Must be set before OnLoad, because OnLoad calls the presenter.
		/// </summary>
		[CreateNew]
		public DisplayGraphMainViewPresenter Presenter
			{
			set
				{
				_presenter = value;
				_presenter.View = (IDisplayGraphMainView) this	;
				}
			}
		#endregion
	}

}
