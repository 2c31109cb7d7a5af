/*
 * Declares delegate signatures for handling popup cancel and popup closed events.
 */
namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
   using System;

   public delegate void PopupCancelEventHandler(Object sender, PopupCancelEventArgs e);
   public delegate void PopupClosedEventHandler(Object sender, PopupClosedEventArgs e);
}
