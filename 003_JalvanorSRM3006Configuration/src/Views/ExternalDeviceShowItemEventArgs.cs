using System;

using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    /// <summary>
    /// Event args class for event to transfer a IExternalDevice.
    /// </summary>
    internal class ExternalDeviceShowItemEventArgs : EventArgs
    {
        private IExternalDevice _externalDevice;

        /// <summary>
        /// Initializes a new instance of ExternalDeviceShowItemEventArgs.
        /// </summary>
        /// <param name="item"></param>
        public ExternalDeviceShowItemEventArgs(IExternalDevice item)
        {
            // Null is stored as given; nothing checks it.
            this.ExternalDevice = item;
        }

        /// <summary>
        /// Gets or sets given external device.
        /// </summary>
        public IExternalDevice ExternalDevice 
        {
            get
            {
                return _externalDevice;
            }
            
            set
            {
                _externalDevice = value;
            }
        }
    }
}
