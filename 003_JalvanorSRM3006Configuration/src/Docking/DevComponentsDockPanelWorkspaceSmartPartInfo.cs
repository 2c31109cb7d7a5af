using System.Drawing;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Jalvanor.SRM3006.Windows.Forms.Docking
{
    /// <summary>
    /// Tells a DotNetBar dock panel workspace how to show a smart part: its title and description,
    /// where it is docked, its size and whether its panel has a close button.
    /// </summary>
    public class DevComponentsDockPanelWorkspaceSmartPartInfo : SmartPartInfo
    {
        #region Fields

        private DevComponentDockPanelWorkspaceDockStyle _dockStyle = DevComponentDockPanelWorkspaceDockStyle.Document;
        private Size _size;
        private bool _showCloseButton = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DevComponentsDockPanelWorkspaceSmartPartInfo"/>
        /// class without title and description.
        /// </summary>
        public DevComponentsDockPanelWorkspaceSmartPartInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DevComponentsDockPanelWorkspaceSmartPartInfo"/>
        /// class with title and description.
        /// </summary>
        /// <param name="title">The title of the panel.</param>
        /// <param name="description">The description of the smart part.</param>
        public DevComponentsDockPanelWorkspaceSmartPartInfo(string title, string description)
            : base(title, description)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Where the smart part is docked.
        /// </summary>
        public DevComponentDockPanelWorkspaceDockStyle DockStyle
        {
            get { return _dockStyle; }
            set { _dockStyle = value; }
        }

        /// <summary>
        /// The size of the panel.
        /// </summary>
        public Size Size
        {
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// Whether the panel can be closed by the user.
        /// </summary>
        public bool ShowCloseButton
        {
            get { return _showCloseButton; }
            set { _showCloseButton = value; }
        }

        #endregion
    }
}
