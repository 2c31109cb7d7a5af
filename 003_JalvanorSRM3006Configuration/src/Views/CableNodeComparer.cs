/*
 * Orders cable tree nodes by the Name, Type or Manufacturer column, casting each node's Tag to
 * ICable and passing the matching values to the inherited string comparison.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using DevComponents.AdvTree;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    public class CableNodeComparer : TextNodeComparer, IComparer
    {
        public CableNodeComparer(string column):base(column) { }
        

        public new int Compare(object x, object y)
        {
            // Both Tags must hold an ICable, otherwise the cast throws InvalidCastException.
            ICable cable1 = (ICable)((Node)x).Tag;
            ICable cable2 = (ICable)((Node)y).Tag;

            switch (_column)
            {
                case "Name":
                    return base.Compare(cable1.LongName, cable2.LongName);
                case "Type":
                    return base.Compare(cable1.TypeNumber, cable2.TypeNumber);
                case "Manufacturer":
                    return base.Compare(cable1.Manufacturer, cable2.Manufacturer);

            }
            // An unrecognized column returns 0, which treats every pair as equal.
            return 0;
        }
    }
}
