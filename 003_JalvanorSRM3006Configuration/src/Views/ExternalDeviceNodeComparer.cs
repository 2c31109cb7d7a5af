/*
 * Sorts external device tree nodes by column: each node's Tag is cast to IExternalDevice, the
 * column name picks LongName, TypeNumber or Manufacturer, and TextNodeComparer compares the two
 * values in its AtoZ direction.
 */
using System;
using System.Collections;

using DevComponents.AdvTree;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    public class ExternalDeviceNodeComparer : TextNodeComparer, IComparer
    {
        public ExternalDeviceNodeComparer(string column)
            : base(column)
        { }
        /// <summary>
        /// Declared with new, but because IComparer is re-implemented here, sorting through
        /// IComparer uses this version rather than the base comparison of node text.
        /// </summary>
        public new int Compare(object x, object y)
        {
            IExternalDevice externalDevice1 = (IExternalDevice)((Node)x).Tag;
            IExternalDevice externalDevice2 = (IExternalDevice)((Node)y).Tag;

            switch (_column)
            {
                case "Name":
                    return base.Compare(externalDevice1.LongName, externalDevice2.LongName);
                case "Type":
                    return base.Compare(externalDevice1.TypeNumber, externalDevice2.TypeNumber);
                case "Manufacturer":
                    return base.Compare(externalDevice1.Manufacturer, externalDevice2.Manufacturer);

            }
            return 0;
        }
    }
}
