namespace Jalvanor.SRM3006.Configuration.Views
{
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
    using System;

    /// <summary>
    /// Carries one cable; the Cable property may be replaced after construction.
    /// </summary>
    internal class CableShowItemEventArgs : EventArgs
    {
        private ICable _cable;

        /// <summary>
        /// Initializes a new instance of the <see cref="CableShowItemEventArgs" /> class.
        /// </summary>
        public CableShowItemEventArgs(ICable item)
        {
            // Goes through the property setter; null is stored as given.
            Cable = item;
        }

        /// <summary>
        /// Gets or sets cable.
        /// </summary>
        public ICable Cable
        {
            get
            {
                return _cable;
            }

            set
            {
                _cable = value;
            }
        }
    }
}
