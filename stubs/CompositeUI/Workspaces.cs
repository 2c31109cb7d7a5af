// Stand-in for the Composite UI Application Block (CAB), written from the callers.
// Windows Forms workspaces: DeckWorkspace (smart parts stacked, the active one on top) and
// TabWorkspace (one tab page per smart part).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Microsoft.Practices.CompositeUI.WinForms
{
    /// <summary>
    /// Shows its smart parts docked to fill, one above the other; the active one is on top.
    /// </summary>
    public class DeckWorkspace : Control, IComposableWorkspace<Control, SmartPartInfo>
    {
        private readonly WorkspaceComposer<Control, SmartPartInfo> _composer;

        /// <summary>
        /// Creates an empty deck.
        /// </summary>
        public DeckWorkspace()
        {
            _composer = new WorkspaceComposer<Control, SmartPartInfo>(this);
        }

        #region IWorkspace

        /// <summary>
        /// Raised when a smart part becomes the active one.
        /// </summary>
        public event EventHandler<WorkspaceEventArgs> SmartPartActivated;

        /// <summary>
        /// Raised before a smart part is closed.
        /// </summary>
        public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        /// <summary>
        /// The smart parts shown.
        /// </summary>
        public ReadOnlyCollection<object> SmartParts
        {
            get { return _composer.SmartParts; }
        }

        /// <summary>
        /// The active smart part, or null.
        /// </summary>
        public object ActiveSmartPart
        {
            get { return _composer.ActiveSmartPart; }
        }

        /// <summary>
        /// Brings a shown smart part to the top.
        /// </summary>
        public void Activate(object smartPart)
        {
            _composer.Activate(smartPart);
        }

        /// <summary>
        /// Applies the info to a shown smart part (a deck shows no titles).
        /// </summary>
        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo)
        {
            _composer.ApplySmartPartInfo(smartPart, smartPartInfo);
        }

        /// <summary>
        /// Takes the smart part out of the deck.
        /// </summary>
        public void Close(object smartPart)
        {
            _composer.Close(smartPart);
        }

        /// <summary>
        /// Hides the smart part.
        /// </summary>
        public void Hide(object smartPart)
        {
            _composer.Hide(smartPart);
        }

        /// <summary>
        /// Shows the smart part on top.
        /// </summary>
        public void Show(object smartPart)
        {
            _composer.Show(smartPart);
        }

        /// <summary>
        /// Shows the smart part on top.
        /// </summary>
        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            _composer.Show(smartPart, smartPartInfo);
        }

        #endregion

        #region IComposableWorkspace

        /// <summary>
        /// Brings the smart part to the top.
        /// </summary>
        public void OnActivate(Control smartPart)
        {
            smartPart.Visible = true;
            smartPart.BringToFront();
        }

        /// <summary>
        /// Nothing to apply: a deck shows no titles.
        /// </summary>
        public void OnApplySmartPartInfo(Control smartPart, SmartPartInfo smartPartInfo)
        {
        }

        /// <summary>
        /// Adds the smart part, docked to fill.
        /// </summary>
        public void OnShow(Control smartPart, SmartPartInfo smartPartInfo)
        {
            smartPart.Dock = DockStyle.Fill;
            Controls.Add(smartPart);
            smartPart.Disposed += SmartPartDisposed;
        }

        /// <summary>
        /// Hides the smart part.
        /// </summary>
        public void OnHide(Control smartPart)
        {
            smartPart.Visible = false;
        }

        /// <summary>
        /// Removes the smart part and activates the one now on top.
        /// </summary>
        public void OnClose(Control smartPart)
        {
            smartPart.Disposed -= SmartPartDisposed;
            Controls.Remove(smartPart);
            if (_composer.ActiveSmartPart == null)
            {
                foreach (Control control in Controls)
                {
                    if (_composer.SmartParts.Contains(control) && control.Visible)
                    {
                        _composer.Activate(control);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Raises <see cref="SmartPartActivated"/>.
        /// </summary>
        public void RaiseSmartPartActivated(WorkspaceEventArgs e)
        {
            EventHandler<WorkspaceEventArgs> handler = SmartPartActivated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises <see cref="SmartPartClosing"/>.
        /// </summary>
        public void RaiseSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            EventHandler<WorkspaceCancelEventArgs> handler = SmartPartClosing;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Copies title and description.
        /// </summary>
        public SmartPartInfo ConvertFrom(ISmartPartInfo source)
        {
            return new SmartPartInfo(source.Title, source.Description);
        }

        #endregion

        private void SmartPartDisposed(object sender, EventArgs e)
        {
            if (_composer.SmartParts.Contains(sender))
            {
                _composer.Close(sender);
            }
        }
    }

    /// <summary>
    /// Shows each smart part on its own tab page, titled from its info (else its Text).
    /// </summary>
    public class TabWorkspace : TabControl, IComposableWorkspace<Control, SmartPartInfo>
    {
        private readonly WorkspaceComposer<Control, SmartPartInfo> _composer;
        private readonly Dictionary<Control, TabPage> _pages = new Dictionary<Control, TabPage>();
        private bool _activating;

        /// <summary>
        /// Creates an empty tab workspace.
        /// </summary>
        public TabWorkspace()
        {
            _composer = new WorkspaceComposer<Control, SmartPartInfo>(this);
        }

        #region IWorkspace

        /// <summary>
        /// Raised when a smart part becomes the active one.
        /// </summary>
        public event EventHandler<WorkspaceEventArgs> SmartPartActivated;

        /// <summary>
        /// Raised before a smart part is closed.
        /// </summary>
        public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        /// <summary>
        /// The smart parts shown.
        /// </summary>
        public ReadOnlyCollection<object> SmartParts
        {
            get { return _composer.SmartParts; }
        }

        /// <summary>
        /// The smart part on the selected tab, or null.
        /// </summary>
        public object ActiveSmartPart
        {
            get { return _composer.ActiveSmartPart; }
        }

        /// <summary>
        /// Selects the smart part's tab.
        /// </summary>
        public void Activate(object smartPart)
        {
            _composer.Activate(smartPart);
        }

        /// <summary>
        /// Retitles the smart part's tab.
        /// </summary>
        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo)
        {
            _composer.ApplySmartPartInfo(smartPart, smartPartInfo);
        }

        /// <summary>
        /// Removes the smart part and its tab.
        /// </summary>
        public void Close(object smartPart)
        {
            _composer.Close(smartPart);
        }

        /// <summary>
        /// Takes the smart part's tab away until it is shown or activated again.
        /// </summary>
        public void Hide(object smartPart)
        {
            _composer.Hide(smartPart);
        }

        /// <summary>
        /// Shows the smart part on a new tab and selects it.
        /// </summary>
        public void Show(object smartPart)
        {
            _composer.Show(smartPart);
        }

        /// <summary>
        /// Shows the smart part on a new tab titled from the info and selects it.
        /// </summary>
        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            _composer.Show(smartPart, smartPartInfo);
        }

        #endregion

        #region IComposableWorkspace

        /// <summary>
        /// Selects the smart part's tab (putting it back if hidden).
        /// </summary>
        public void OnActivate(Control smartPart)
        {
            TabPage page = _pages[smartPart];
            if (!TabPages.Contains(page))
            {
                TabPages.Add(page);
            }
            _activating = true;
            try
            {
                SelectedTab = page;
            }
            finally
            {
                _activating = false;
            }
        }

        /// <summary>
        /// Retitles the smart part's tab.
        /// </summary>
        public void OnApplySmartPartInfo(Control smartPart, SmartPartInfo smartPartInfo)
        {
            if (smartPartInfo != null && !string.IsNullOrEmpty(smartPartInfo.Title))
            {
                _pages[smartPart].Text = smartPartInfo.Title;
            }
        }

        /// <summary>
        /// Puts the smart part on a new tab page.
        /// </summary>
        public void OnShow(Control smartPart, SmartPartInfo smartPartInfo)
        {
            TabPage page = new TabPage();
            page.Text = smartPartInfo != null && !string.IsNullOrEmpty(smartPartInfo.Title) ? smartPartInfo.Title : smartPart.Text;
            smartPart.Dock = DockStyle.Fill;
            page.Controls.Add(smartPart);
            _pages.Add(smartPart, page);
            TabPages.Add(page);
            smartPart.Disposed += SmartPartDisposed;
        }

        /// <summary>
        /// Takes the smart part's tab away.
        /// </summary>
        public void OnHide(Control smartPart)
        {
            TabPages.Remove(_pages[smartPart]);
        }

        /// <summary>
        /// Removes the smart part and its tab.
        /// </summary>
        public void OnClose(Control smartPart)
        {
            smartPart.Disposed -= SmartPartDisposed;
            TabPage page = _pages[smartPart];
            _pages.Remove(smartPart);
            TabPages.Remove(page);
            page.Controls.Remove(smartPart);
            page.Dispose();
        }

        /// <summary>
        /// Raises <see cref="SmartPartActivated"/>.
        /// </summary>
        public void RaiseSmartPartActivated(WorkspaceEventArgs e)
        {
            EventHandler<WorkspaceEventArgs> handler = SmartPartActivated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises <see cref="SmartPartClosing"/>.
        /// </summary>
        public void RaiseSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            EventHandler<WorkspaceCancelEventArgs> handler = SmartPartClosing;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Copies title and description.
        /// </summary>
        public SmartPartInfo ConvertFrom(ISmartPartInfo source)
        {
            return new SmartPartInfo(source.Title, source.Description);
        }

        #endregion

        /// <summary>
        /// A tab the user selects makes its smart part the active one.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (_activating || SelectedTab == null)
            {
                return;
            }
            foreach (KeyValuePair<Control, TabPage> pair in _pages)
            {
                if (pair.Value == SelectedTab)
                {
                    _composer.Activate(pair.Key);
                    break;
                }
            }
        }

        private void SmartPartDisposed(object sender, EventArgs e)
        {
            if (_composer.SmartParts.Contains(sender))
            {
                _composer.Close(sender);
            }
        }
    }
}
