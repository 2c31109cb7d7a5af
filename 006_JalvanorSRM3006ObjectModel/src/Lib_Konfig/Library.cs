/*
 * Declares the serializable library type of the object model. All of its data and behaviour come
 * from LibraryBase, and it adds only the ILibrary contract on top.
 */
using System;

using System.Xml.Serialization;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;

using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig
{
    /// <summary>
    /// This class manages the instruments data in the library
    /// </summary>
    [Serializable()]
    public class Library : LibraryBase, Interfaces.ILibrary
    {
        
        #region Constructors

        /// <summary>
        /// Does no work beyond calling the base constructor.
        /// </summary>
        public Library()
            : base()
        {
        }

        #endregion
    }
}
