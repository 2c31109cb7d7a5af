// Stand-in for the Composite UI Application Block (CAB), written from the callers.
// Workspaces (places that show smart parts), smart part info, and the composer that keeps a
// workspace's list of smart parts and its active one.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    /// <summary>
    /// How a smart part is shown (its title and description).
    /// </summary>
    public interface ISmartPartInfo
    {
        /// <summary>
        /// The title.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// The description.
        /// </summary>
        string Description { get; set; }
    }

    /// <summary>
    /// A plain <see cref="ISmartPartInfo"/>.
    /// </summary>
    public class SmartPartInfo : ISmartPartInfo
    {
        /// <summary>
        /// Creates an empty info.
        /// </summary>
        public SmartPartInfo()
        {
        }

        /// <summary>
        /// Creates an info with title and description.
        /// </summary>
        public SmartPartInfo(string title, string description)
        {
            Title = title;
            Description = description;
        }

        /// <summary>
        /// The title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// The description.
        /// </summary>
        public string Description { get; set; }
    }

    /// <summary>
    /// Carries the smart part a workspace event is about.
    /// </summary>
    public class WorkspaceEventArgs : EventArgs
    {
        private readonly object _smartPart;

        /// <summary>
        /// Creates the arguments for the smart part.
        /// </summary>
        public WorkspaceEventArgs(object smartPart)
        {
            _smartPart = smartPart;
        }

        /// <summary>
        /// The smart part.
        /// </summary>
        public object SmartPart
        {
            get { return _smartPart; }
        }
    }

    /// <summary>
    /// Carries the smart part about to be closed; Cancel keeps it open.
    /// </summary>
    public class WorkspaceCancelEventArgs : CancelEventArgs
    {
        private readonly object _smartPart;

        /// <summary>
        /// Creates the arguments for the smart part.
        /// </summary>
        public WorkspaceCancelEventArgs(object smartPart)
        {
            _smartPart = smartPart;
        }

        /// <summary>
        /// The smart part.
        /// </summary>
        public object SmartPart
        {
            get { return _smartPart; }
        }
    }

    /// <summary>
    /// A place that shows smart parts.
    /// </summary>
    public interface IWorkspace
    {
        /// <summary>
        /// Raised when a smart part becomes the active one.
        /// </summary>
        event EventHandler<WorkspaceEventArgs> SmartPartActivated;

        /// <summary>
        /// Raised before a smart part is closed.
        /// </summary>
        event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        /// <summary>
        /// The smart parts shown.
        /// </summary>
        ReadOnlyCollection<object> SmartParts { get; }

        /// <summary>
        /// The active smart part, or null.
        /// </summary>
        object ActiveSmartPart { get; }

        /// <summary>
        /// Makes a shown smart part the active one.
        /// </summary>
        void Activate(object smartPart);

        /// <summary>
        /// Applies new info (title, ...) to a shown smart part.
        /// </summary>
        void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo);

        /// <summary>
        /// Closes a shown smart part (it leaves the workspace).
        /// </summary>
        void Close(object smartPart);

        /// <summary>
        /// Hides a shown smart part.
        /// </summary>
        void Hide(object smartPart);

        /// <summary>
        /// Shows the smart part and activates it.
        /// </summary>
        void Show(object smartPart);

        /// <summary>
        /// Shows the smart part with the info and activates it.
        /// </summary>
        void Show(object smartPart, ISmartPartInfo smartPartInfo);
    }

    /// <summary>
    /// A workspace that leaves the bookkeeping to a <see cref="WorkspaceComposer{TSmartPart, TSmartPartInfo}"/>
    /// and does only the showing itself.
    /// </summary>
    /// <typeparam name="TSmartPart">The type of smart part the workspace shows.</typeparam>
    /// <typeparam name="TSmartPartInfo">The info type the workspace understands.</typeparam>
    public interface IComposableWorkspace<TSmartPart, TSmartPartInfo> : IWorkspace
    {
        /// <summary>
        /// Brings the smart part to the front.
        /// </summary>
        void OnActivate(TSmartPart smartPart);

        /// <summary>
        /// Applies the info to the smart part.
        /// </summary>
        void OnApplySmartPartInfo(TSmartPart smartPart, TSmartPartInfo smartPartInfo);

        /// <summary>
        /// Puts the smart part on screen.
        /// </summary>
        void OnShow(TSmartPart smartPart, TSmartPartInfo smartPartInfo);

        /// <summary>
        /// Hides the smart part.
        /// </summary>
        void OnHide(TSmartPart smartPart);

        /// <summary>
        /// Takes the smart part off screen for good.
        /// </summary>
        void OnClose(TSmartPart smartPart);

        /// <summary>
        /// Raises <see cref="IWorkspace.SmartPartActivated"/>.
        /// </summary>
        void RaiseSmartPartActivated(WorkspaceEventArgs e);

        /// <summary>
        /// Raises <see cref="IWorkspace.SmartPartClosing"/>.
        /// </summary>
        void RaiseSmartPartClosing(WorkspaceCancelEventArgs e);

        /// <summary>
        /// Turns an info of another type into the workspace's info type.
        /// </summary>
        TSmartPartInfo ConvertFrom(ISmartPartInfo source);
    }

    /// <summary>
    /// Does the bookkeeping of a composable workspace: the list of smart parts, the active one,
    /// info conversion, and calling the workspace's On... methods and Raise... methods in order.
    /// </summary>
    /// <typeparam name="TSmartPart">The type of smart part the workspace shows.</typeparam>
    /// <typeparam name="TSmartPartInfo">The info type the workspace understands.</typeparam>
    public class WorkspaceComposer<TSmartPart, TSmartPartInfo>
    {
        private readonly IComposableWorkspace<TSmartPart, TSmartPartInfo> _workspace;
        private readonly List<object> _smartParts = new List<object>();
        private object _activeSmartPart;

        /// <summary>
        /// Creates the composer for the workspace.
        /// </summary>
        public WorkspaceComposer(IComposableWorkspace<TSmartPart, TSmartPartInfo> workspace)
        {
            if (workspace == null)
            {
                throw new ArgumentNullException("workspace");
            }
            _workspace = workspace;
        }

        /// <summary>
        /// The active smart part, or null.
        /// </summary>
        public object ActiveSmartPart
        {
            get { return _activeSmartPart; }
        }

        /// <summary>
        /// The smart parts shown.
        /// </summary>
        public ReadOnlyCollection<object> SmartParts
        {
            get { return new ReadOnlyCollection<object>(new List<object>(_smartParts)); }
        }

        /// <summary>
        /// Makes a shown smart part the active one.
        /// </summary>
        public void Activate(object smartPart)
        {
            TSmartPart typed = CheckShown(smartPart);
            _workspace.OnActivate(typed);
            _activeSmartPart = smartPart;
            _workspace.RaiseSmartPartActivated(new WorkspaceEventArgs(smartPart));
        }

        /// <summary>
        /// Applies new info to a shown smart part.
        /// </summary>
        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo)
        {
            TSmartPart typed = CheckShown(smartPart);
            _workspace.OnApplySmartPartInfo(typed, Convert(smartPartInfo));
        }

        /// <summary>
        /// Closes a shown smart part unless a SmartPartClosing handler cancels.
        /// </summary>
        public void Close(object smartPart)
        {
            TSmartPart typed = CheckShown(smartPart);
            WorkspaceCancelEventArgs e = new WorkspaceCancelEventArgs(smartPart);
            _workspace.RaiseSmartPartClosing(e);
            if (e.Cancel)
            {
                return;
            }
            _smartParts.Remove(smartPart);
            if (ReferenceEquals(_activeSmartPart, smartPart))
            {
                _activeSmartPart = null;
            }
            _workspace.OnClose(typed);
        }

        /// <summary>
        /// Hides a shown smart part.
        /// </summary>
        public void Hide(object smartPart)
        {
            TSmartPart typed = CheckShown(smartPart);
            if (ReferenceEquals(_activeSmartPart, smartPart))
            {
                _activeSmartPart = null;
            }
            _workspace.OnHide(typed);
        }

        /// <summary>
        /// Shows the smart part with a default info and activates it.
        /// </summary>
        public void Show(object smartPart)
        {
            Show(smartPart, null);
        }

        /// <summary>
        /// Shows the smart part with the info and activates it; a smart part already shown gets
        /// the info applied and is activated.
        /// </summary>
        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            if (!(smartPart is TSmartPart))
            {
                throw new ArgumentException("The smart part is not a " + typeof(TSmartPart).Name + ".", "smartPart");
            }
            TSmartPart typed = (TSmartPart)smartPart;
            TSmartPartInfo info = Convert(smartPartInfo);
            if (_smartParts.Contains(smartPart))
            {
                _workspace.OnApplySmartPartInfo(typed, info);
            }
            else
            {
                _smartParts.Add(smartPart);
                _workspace.OnShow(typed, info);
            }
            Activate(smartPart);
        }

        private TSmartPart CheckShown(object smartPart)
        {
            if (!_smartParts.Contains(smartPart))
            {
                throw new ArgumentException("The smart part is not shown in this workspace.", "smartPart");
            }
            return (TSmartPart)smartPart;
        }

        private TSmartPartInfo Convert(ISmartPartInfo smartPartInfo)
        {
            if (smartPartInfo is TSmartPartInfo)
            {
                return (TSmartPartInfo)smartPartInfo;
            }
            if (smartPartInfo == null)
            {
                if (typeof(TSmartPartInfo).GetConstructor(Type.EmptyTypes) != null)
                {
                    return (TSmartPartInfo)Activator.CreateInstance(typeof(TSmartPartInfo));
                }
                smartPartInfo = new SmartPartInfo();
            }
            return _workspace.ConvertFrom(smartPartInfo);
        }
    }
}
