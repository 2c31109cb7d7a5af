using DevComponents.DotNetBar;
using Microsoft.Practices.CompositeUI.Commands;

namespace Jalvanor.SRM3006.Infrastructure.Interface
{
    /// <summary>
    /// Workspace over the DotNetBar dock panels. The modules use its command adapter, which binds
    /// DotNetBar buttons to CAB commands.
    /// </summary>
    public class DevComponentDockPanelWorkspace
    {
        /// <summary>
        /// Executes a command when the named event of a <see cref="ButtonItem"/> is raised, e.g.
        /// <c>WorkItem.Commands["ShowExtras"].AddCommandAdapter(new DevComponentsButtonItemCommandAdapter(button, "Click"))</c>.
        /// </summary>
        public class DevComponentsButtonItemCommandAdapter : EventCommandAdapter<ButtonItem>
        {
            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="DevComponentsButtonItemCommandAdapter"/>
            /// class for the button's event.
            /// </summary>
            /// <param name="item">The button.</param>
            /// <param name="eventName">The name of the button's event that executes the command.</param>
            public DevComponentsButtonItemCommandAdapter(ButtonItem item, string eventName)
                : base(item, eventName)
            {
            }

            #endregion
        }
    }
}
