using System;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
   /// <summary>
   /// event handler for drive ex(/in)ternal
   /// </summary>
   /// <param name="sender">instance where the event is thrown</param>
   /// <param name="e">eventobject to pass drive label</param>
   public delegate void DriveDetectorEventHandler(Object sender, DriveDetectorEventArgs e);
}
