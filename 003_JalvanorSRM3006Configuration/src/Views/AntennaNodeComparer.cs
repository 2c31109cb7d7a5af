/*
 * Orders antenna tree nodes by one column: it reads the IAntenna held in each node's Tag and
 * passes the property pair chosen by the column name to TextNodeComparer, which applies its AtoZ
 * direction.
 */
using System;
using System.Collections;

using DevComponents.AdvTree;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    public class AntennaNodeComparer : TextNodeComparer, IComparer
    {
        public AntennaNodeComparer(string column)
            : base(column)
        { }
        /// <summary>
        /// Because the class re-lists IComparer, a call made through IComparer reaches this method,
        /// but a call on a TextNodeComparer-typed reference still compares node text.
        /// </summary>
        public new int Compare(object x, object y)
        {
            IAntenna antenna1 = (IAntenna)((Node)x).Tag;
            IAntenna antenna2 = (IAntenna)((Node)y).Tag;

            switch (_column)
            {
                case "Name":
                    return base.Compare(antenna1.LongName, antenna2.LongName);
                case "Type":
                    return base.Compare(antenna1.TypeNumber, antenna2.TypeNumber);
                case "Manufacturer":
                    return base.Compare(antenna1.Manufacturer, antenna2.Manufacturer);
                    
            }
            return 0;
        }
    }
}
