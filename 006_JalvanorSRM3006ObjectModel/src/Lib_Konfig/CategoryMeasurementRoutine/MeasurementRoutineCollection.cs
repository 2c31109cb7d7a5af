/*
 * Holds measurement routines in the shared long-name collection base. It supplies how new default
 * routines are created and gives internal callers a way to remove one.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine
{
    /// <summary>
    /// The ItemCollection implements an <see cref="IItemLongNameBaseCollection"/> of 
    /// <see cref="MeasurementRoutine"/> objects.
    /// </summary>
    [Serializable]
    public class MeasurementRoutineCollection : ItemLongNameBaseCollection<IMeasurementRoutine>, IMeasurementRoutineCollectionInternal
    {
        #region public members

        /// <summary>
        /// Add new IMeasurementRoutine to the IMeasurementRoutineCollection
        /// </summary>
        /// <returns></returns>
        public override IMeasurementRoutine AddNew()
        {
            // Both creation overrides build a default MeasurementRoutine and let the base
            // AddNew(item) insert it and return its result, so the two produce identical entries.
            IMeasurementRoutine measurementRoutine = new MeasurementRoutine();
            return AddNew(measurementRoutine);
        }
        public override IMeasurementRoutine AddNewJalvanorDirectional()
        {
            IMeasurementRoutine measurementRoutine = new MeasurementRoutine();
            return AddNew(measurementRoutine);
        }

        #endregion

        #region internal members

        /// <summary>
        /// This explicit interface implementation can only be reached through an
        /// IMeasurementRoutineCollectionInternal reference, and it just hands the item to the base
        /// RemoveTzm.
        /// </summary>
        void IMeasurementRoutineCollectionInternal.RemoveItem(IMeasurementRoutine item)
        {
            RemoveTzm(item);
        }

        #endregion
    }
}
