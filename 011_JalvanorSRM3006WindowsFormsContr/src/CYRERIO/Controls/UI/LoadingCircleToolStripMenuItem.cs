/*
 * Hosts a LoadingCircle control inside a ToolStrip item so it can sit on menus and strips. The
 * constructor creates the wrapped circle, LoadingCircleControl exposes it, and the item's
 * preferred size is taken from it.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace CYRERIO.Controls.UI
{
    /// <summary>
    /// Lets the designer offer this item on every kind of ToolStrip.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class LoadingCircleToolStripMenuItem : ToolStripControlHost
    {
        /// <summary>
        /// Content serialization makes the designer persist the circle's own properties rather than
        /// the property itself.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public Jalvanor.SRM3006.Windows.Forms.Controls.LoadingCircle LoadingCircleControl
        {
            get { return (Control as Jalvanor.SRM3006.Windows.Forms.Controls.LoadingCircle); }
        }
        public LoadingCircleToolStripMenuItem()
            : base(new Jalvanor.SRM3006.Windows.Forms.Controls.LoadingCircle())
        {
        }

        public override Size GetPreferredSize(Size constrainingSize)
        {
            // Sizing is left entirely to the hosted circle; the constructor hosts a LoadingCircle,
            // so the cast in LoadingCircleControl yields it here.
            return LoadingCircleControl.GetPreferredSize(constrainingSize);
        }

        protected override void OnSubscribeControlEvents(Control control)
        {
            // Call the base so the base events are connected.
            base.OnSubscribeControlEvents(control);
        }

        protected override void OnUnsubscribeControlEvents(Control control)
        {
            // Call the base method so the basic events are unsubscribed.
            base.OnUnsubscribeControlEvents(control);
        }
    }
}
