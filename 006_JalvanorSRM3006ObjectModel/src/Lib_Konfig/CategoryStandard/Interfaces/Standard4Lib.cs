using System;
using System.Linq;
using System.Xml.Serialization;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces
{
    /// <summary>
    /// Defines rules on how to calculate the field limit depending on the frequency.
    /// </summary>
    [Serializable]
    public enum FieldFrequencyFormula
    {
        /// <summary>
        /// No formula.
        /// </summary>
        [XmlEnum("")]
        None,
        /// <summary>
        /// Formula for exp. LimitField = f * 2^2.5 *10^-3
        /// </summary>
        [XmlEnum("*f^")]
        MultiplyFrequencyPowerSteepness,
        /// <summary>
        /// Formula for exp. LimitField = f/2 *10^-3
        /// </summary>
        [XmlEnum("/f^")]
        DivideFrequencyPowerSteepness
    }
    /// <summary>
    /// Represents a single range of field frequencies.
    /// </summary>
    public interface IFieldPointEntry : Lib_Konfig.Interfaces.IFrequencyPointEntry, IEquatable<IFieldPointEntry>, ICloneable
    {
        /// <summary>
        /// Gets the start frequency value.
        /// </summary>
        double StartFrequency { get; }
        /// <summary>
        /// Gets the unit of the start frequency.
        /// </summary>
        ICombinedSIUnit StartFrequencyUnit { get; }
        /// <summary>
        /// Gets the stop frequency value.
        /// </summary>
        double StopFrequency { get; }
        /// <summary>
        /// Gets the unit of the stop frequency.
        /// </summary>
        ICombinedSIUnit StopFrequencyUnit { get; }
        /// <summary>
        /// Gets the value in this frequency range.
        /// If steepness is greater 0, then this is the valid start value for the field range.
        /// </summary>
        double FieldValue { get; }
        /// <summary>
        /// Gets the unit for limit.
        /// </summary>
        ILevelUnit FieldValueUnit { get; }
        /// <summary>
        /// Gets the steepness for the bar for field diagrams.
        /// </summary>
        float FieldSteepness { get; }
        /// <summary>
        /// The limit value at the start frequency for each frequency range.
        /// </summary>
        double LimitValueAtStart { get; }
        /// <summary>
        /// Gets the unit of the limit value at the start frequency.
        /// </summary>
        ILevelUnit LimitValueAtStartUnit { get; }
        /// <summary>
        /// The limit value at the stop frequency for each frequency range.
        /// </summary>
        double LimitValueAtStop { get; }
        /// <summary>
        /// Gets the unit of the limit value at the stop frequency.
        /// </summary>
        ILevelUnit LimitValueAtStopUnit { get; }
        /// <summary>
        /// The frequency formula to calculate the limit value in this range.
        /// </summary>
        FieldFrequencyFormula Formula { get; }
        /// <summary>
        /// The formula value for this range.
        /// </summary>
        float FormulaValue { get; }
        /// <summary>
        /// Gets the value for frequency range.
        /// </summary>
        double ValueForFrequencyRange { get; }
        /// <summary>
        /// The unit value for frequency range.
        /// </summary>
        ILevelUnit ValueForFrequencyRangeUnit { get; }
        /// <summary>
        /// The steepness for the bar for field diagrams.
        /// </summary>
        float Steepness { get; }
    }
    /// <summary>
    /// Represents a collection that contains <see cref="IFieldPointEntry"/> objects.
    /// </summary>
    public interface IFieldPointEntryCollection : Common.Interfaces.IItemBaseWithRemoveCollection<IFieldPointEntry>, Common.Interfaces.ITryParsePattern, Common.Interfaces.IMaxCapacity,
        ICloneable, IEquatable<IFieldPointEntryCollection>, Lib_Konfig.Interfaces.ICheckCollectionForMinTableEntries
    {
        /// <summary>
        /// Adds a new <see cref="IFieldPointEntry"/> object to the collection.
        /// </summary>
        /// <returns>The newly added object.</returns>
        /// <exception cref="Exceptions.ExceptionItemMaxCapacity">
        /// If there are more items added than the maximum allowed.
        /// </exception>
        IFieldPointEntry AddNew();
        /// <summary>
        /// Changes the values of a <see cref="IFieldPointEntry"/> object whose value already exists in the collection.
        /// </summary>
        void ChangeEntry(IFieldPointEntry item, double stopFrequency, ICombinedSIUnit stopFrequencyUnit, double valueForFrequencyRange, ILevelUnit valueForFrequencyRangeUnit,
            FieldFrequencyFormula formula, float formulaValue);
        /// <summary>
        /// Tries to change the values of a <see cref="IFieldPointEntry"/> object whose value already exists in the collection.
        /// </summary>
        /// <returns><b>false</b> when change is not possible.</returns>
        bool TryChangeEntry(IFieldPointEntry item, double stopFrequency, ICombinedSIUnit stopFrequencyUnit, double valueForFrequencyRange, ILevelUnit valueForFrequencyRangeUnit,
            FieldFrequencyFormula formula, float formulaValue);
        /// <summary>
        /// The start frequency (from the first entry in the collection).
        /// </summary>
        /// <remarks> If one or more values are changed in the collection, then the first entry (with the lowest frequency in the collection) determines the start frequency. 
        /// The entry in the collection with the highest frequency determines the stop frequency.
        /// They are not automatically changed if further values are changed in the collection and have to be recalculated manually using the corresponding methods.
        /// </remarks>
        double Startfrequency { get; }
        /// <summary>
        /// The start frequency unit (from the first entry).
        /// </summary>
        /// <remarks>If one or more values are changed in the collection, then the first entry determines the start frequency. 
        /// The startfrequency is not automatically changed if further values are changed in the collection and have to be recalculated manually using the corresponding methods.
        /// </remarks>
        ICombinedSIUnit StartFrequencyUnit { get; }

        /// <summary>
        /// Changes the start frequency.
        /// </summary>
        void ChangeStartFrequency(double startFrequency, ICombinedSIUnit startFrequencyUnit);

        /// <summary>
        /// Tries to change the start frequency.
        /// </summary>
        /// <returns><b>false</b> when change is not possible.</returns>
        bool TryChangeStartFrequency(double startFrequency, ICombinedSIUnit startFrequencyUnit);
    }
}
