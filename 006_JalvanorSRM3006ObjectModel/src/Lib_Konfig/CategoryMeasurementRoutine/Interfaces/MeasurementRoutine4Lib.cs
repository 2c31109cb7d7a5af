using System;
using System.Collections.Generic;
namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces
{
    /// <summary>
    /// Represents an object for <see cref="IMeasurementRoutineCollection"/>.
    /// </summary>
    /// <remarks>
    /// The UniqueId will be valid for the ConfigFile.
    /// </remarks>
    public interface IMeasurementRoutine : Common.Interfaces.IItemLongNameBase, ICloneable, IEquatable<IMeasurementRoutine>, 
        Common.Interfaces.ITryParsePattern, Common.Interfaces.ICheckMinTableEntriesForTransfer,
        Lib_Konfig.Interfaces.IGetTypeName
    {
        /// <summary>
        /// Gets the total count of setups which are contained in the <see cref="SetupSequences"/>.
        /// </summary>
        short NumberOfSetups { get; }
        /// <summary>
        /// Gets/sets the setup sequence.
        /// </summary>
        ISetupSequenceEntryCollection SetupSequences { get; set;}
        /// <summary>
        /// Checks if the specified setup element exists in this setup sequence.
        /// </summary>
        /// <param name="item">Check item.</param>
        /// <returns>True if setup exists in the setup sequence.</returns>
        bool Contains(Lib_Konfig.CategorySetup.Interfaces.ISetup item);
    }
    /// <summary>
    /// Defines an internal interface for representing a collection that contains <see cref="IMeasurementRoutine"/> objects.
    /// </summary>
    internal interface IMeasurementRoutineCollectionInternal : IMeasurementRoutineCollection,
        Common.Interfaces.ILibraryBaseCategoryCollection<IMeasurementRoutine>
    {
        /// <summary>
        /// Removes an item from this collection.
        /// </summary>
        /// <param name="item">Item to remove</param>
        /// <exception cref="SRM3006.ObjectModel.Exceptions.ExceptionMinimumItemsFailure">
        /// If the collection tries to remove all items.
        /// </exception>
        void RemoveItem(IMeasurementRoutine item);
    }
    /// <summary>
    /// Defines rules for next recording steps.
    /// </summary>
    [Serializable]
    public enum AutoNextSteps
    {
        /// <summary>
        /// There will be an automatically transition to the next recording step.
        /// </summary>
        On,
        /// <summary>
        /// The transition to the next recording step will be halted.
        /// Therefor you have to monitor the measurement progress. 
        /// Afterwards you have to trigger the devices manually to transit to the next recording step.
        /// </summary>
        Off
    }
    /// <summary>
    /// Represents a single measurement step in a measurement routines setup sequence.
    /// </summary>
    public interface ISetupSequenceEntry : Common.Interfaces.IItemBase, IEquatable<ISetupSequenceEntry>, ICloneable, Common.Interfaces.ITryParsePattern
    {
        /// <summary>
        /// Gets the setup name of this list entry.
        /// </summary>
        string SetupName { get;}
        /// <summary>
        /// Gets the records storing condition to represent the log interval.
        /// </summary>
        StoringConditions StoringCondition { get;}
        /// <summary>
        /// Gets the rules for the next recording step.
        /// </summary>
        AutoNextSteps AutoNextStep { get;}
        /// <summary>
        /// Gets the measurement time in ms to define the log interval.
        /// </summary>
        long MeasureTime { get;}
        /// <summary>
        /// Gets the number of measurement runs to define the log interval.
        /// </summary>
        long NumberOfRuns { get;}
        /// <summary>
        /// Gets the text commentary.
        /// </summary>
        string Text { get;}
        /// <summary>
        /// Checks if the specified setup element is used in this sequence.
        /// </summary>
        /// <param name="item">Setup item.</param>
        /// <returns>True, if the setup element is used in this sequence.</returns>
        bool Contains(Lib_Konfig.CategorySetup.Interfaces.ISetup item);
    }
    /// <summary>
    /// Represents an ordered collection that contains <see cref="ISetupSequenceEntry"/> objects.
    /// </summary>
    public interface ISetupSequenceEntryCollection : Common.Interfaces.IItemBaseWithRemoveCollection<ISetupSequenceEntry>,
        Common.Interfaces.ITryParsePattern, ICloneable, IEquatable<ISetupSequenceEntryCollection>, Lib_Konfig.Interfaces.ICheckCollectionForMinTableEntries
    {
        /// <summary>
        /// Adds a new <see cref="ISetupSequenceEntry"/> object to the collection.
        /// </summary>
        /// <returns>The newly added object.</returns>
        /// <exception cref="Exceptions.ExceptionItemMaxCapacity">
        /// If there are more items added than the maximum allowed.
        /// </exception>
        ISetupSequenceEntry AddNew();
        /// <summary>
        /// Moves the item one position up in the collection.
        /// </summary>
        /// <param name="item">Item to change order.</param>
        void MoveUp(ISetupSequenceEntry item);
        /// <summary>
        /// Moves the item one position down in the collection.
        /// </summary>
        /// <param name="item">Item to change order.</param>
        void MoveDown(ISetupSequenceEntry item);
        /// <summary>
        /// Changes the storing condition for the item.
        /// </summary>
        /// <param name="item">Item to change storing condition.</param>
        /// <param name="condition">Storing condition to set.</param>
        /// <param name="measureTime">Measurement time in milliseconds.</param>
        /// <param name="numberOfRuns">Number of measurement runs.</param>
        void ChangeStoringCondition(ISetupSequenceEntry item, StoringConditions condition, long measureTime, long numberOfRuns);
        /// <summary>
        /// Tries to change the storing condition for the item.
        /// </summary>
        /// <param name="item">Item to change storing condition.</param>
        /// <param name="condition">Storing condition to set.</param>
        /// <param name="measureTime">Measurement time in milliseconds.</param>
        /// <param name="numberOfRuns">Number of measurement runs.</param>
        /// <returns>False, if change failed.</returns>
        bool TryChangeStoringCondition(ISetupSequenceEntry item, StoringConditions condition, long measureTime, long numberOfRuns);
        /// <summary>
        /// Changes the setup name for the item.
        /// </summary>
        /// <param name="item">Item to change setup name.</param>
        /// <param name="name">New setup name.</param>
        void ChangeSetupName(ISetupSequenceEntry item, string name);
        /// <summary>
        /// Tries to change the setup name for the item.
        /// </summary>
        /// <param name="item">Item to change setup name.</param>
        /// <param name="name">New setup name.</param>
        /// <returns>False, if change failed.</returns>
        bool TryChangeSetupName(ISetupSequenceEntry item, string name);
        /// <summary>
        /// Changes the auto next step for the item.
        /// </summary>
        /// <param name="item">Item to change auto next step.</param>
        /// <param name="step">Auto next step value.</param>
        void ChangeAutoNextStep(ISetupSequenceEntry item, AutoNextSteps step);
        /// <summary>
        /// Tries to change the auto next step for the item.
        /// </summary>
        /// <param name="item">Item to change auto next step.</param>
        /// <param name="step">Auto next step value.</param>
        /// <returns>False, if change failed.</returns>
        bool TryChangeAutoNextStep(ISetupSequenceEntry item, AutoNextSteps step);
        /// <summary>
        /// Changes the commentary text for the item.
        /// </summary>
        /// <param name="item">Item to change commentary text.</param>
        /// <param name="text">New commentary text.</param>
        void ChangeText(ISetupSequenceEntry item, string text);
        /// <summary>
        /// Tries to change the commentary text for the item.
        /// </summary>
        /// <param name="item">Item to change commentary text.</param>
        /// <param name="text">New commentary text.</param>
        /// <returns>False, if change failed.</returns>
        bool TryChangeText(ISetupSequenceEntry item, string text);
        /// <summary>
        /// Checks if the given item is used in this sequence.
        /// </summary>
        /// <param name="item">Setup item.</param>
        /// <returns>True, if the setup is used in this sequence.</returns>
        bool Contains(Lib_Konfig.CategorySetup.Interfaces.ISetup item);
        /// <summary>
        /// Removes a list of items in this collection.
        /// </summary>
        /// <param name="items">List of items to remove.</param>
        /// <exception cref="SRM3006.ObjectModel.Exceptions.ExceptionMinimumItemsFailure">
        /// If the collection tries to remove all items.
        /// </exception>
        void RemoveEntries(List<Jalvanor.SRM3006.ObjectModel.Common.Interfaces.IItemBase> items);
        /// <summary>
        /// Try to remove a list of items in this collection.
        /// </summary>
        /// <param name="items">List of items to remove.</param>
        /// <returns>False, if remove failed.</returns>
        bool TryRemoveEntries(List<Common.Interfaces.IItemBase> items);
        /// <summary>
        /// Changes the storing condition for the given list entry.
        /// </summary>
        /// <param name="entry">List entry whose storing condition is to be replaced. Must be contained in this collection.</param>
        /// <param name="condition">New storing condition parameter.</param>
        /// <param name="measureTime">New measurement time.</param>
        /// <param name="numberOfRuns">New number of runs.</param>
        /// <exception cref="Exceptions.ExceptionItemNotContained">
        /// If the given <see cref="ISetupSequenceEntry"/> is not contained in this collection.
        /// </exception>
        /// <exception cref="SRM3006.ObjectModel.Exceptions.ExceptionMinimumSumTimeFailure">
        /// If the given time is lower than 500ms.
        /// </exception>
        bool ForceChangeStoringCondition(ISetupSequenceEntry entry, StoringConditions condition, long measureTime, long numberOfRuns);
    }
    /// <summary>
    /// Represents an internally usable <see cref="ISetupSequenceEntry"/> object so that the default get property 
    /// will be overridden in order to set the certain data.
    /// </summary>
    public interface ISetupSequenceEntryInternal : ISetupSequenceEntry
    {
        /// <summary>
        /// Gets or sets the setup name of this list entry.
        /// </summary>
        new string SetupName { get; set; }
        /// <summary>
        /// Gets or sets the records storing condition to represent the log interval.
        /// </summary>
        new StoringConditions StoringCondition { get; set; }
        /// <summary>
        /// Gets or sets the rules for the next recording step.
        /// </summary>
        new AutoNextSteps AutoNextStep { get; set; }
        /// <summary>
        /// Gets or sets the measurement time in ms to define the log interval.
        /// </summary>
        new long MeasureTime { get; set; }
        /// <summary>
        /// Gets or sets the number of measurement runs to define the log interval.
        /// </summary>
        new long NumberOfRuns { get; set; }
        /// <summary>
        /// Gets or sets the text commentary.
        /// </summary>
        new string Text { get; set; }
        /// <summary>
        /// Changes the StoringCondition, MeasureTime and NumberOfRuns of this object.
        /// </summary>
        /// <param name="condition">New StoringCondition.</param>
        /// <param name="measureTime">New MeasureTime.</param>
        /// <param name="numberOfRuns">New NumberOfRuns.</param>
        void ChangeStoringCondition(StoringConditions condition, long measureTime, long numberOfRuns);
        /// <summary>
        /// Tries to change the StoringCondition, MeasureTime and NumberOfRuns of this object.
        /// </summary>
        /// <param name="condition">New StoringCondition.</param>
        /// <param name="measureTime">New MeasureTime.</param>
        /// <param name="numberOfRuns">New NumberOfRuns.</param>
        /// <returns>False, if change failed.</returns>
        bool TryChangeStoringCondition(StoringConditions condition, long measureTime, long numberOfRuns);
        /// <summary>
        /// Changes the SetupName of this object.
        /// </summary>
        /// <param name="name">New SetupName.</param>
        void ChangeSetupName(string name);
        /// <summary>
        /// Tries to change the SetupName of this object.
        /// </summary>
        /// <param name="name">New SetupName.</param>
        /// <returns>False, if change failed.</returns>
        bool TryChangeSetupName(string name);
        /// <summary>
        /// Changes the AutoNextStep of this object.
        /// </summary>
        /// <param name="step">New AutoNextStep.</param>
        void ChangeAutoNextStep(AutoNextSteps step);
        /// <summary>
        /// Tries to change the AutoNextStep of this object.
        /// </summary>
        /// <param name="step">New AutoNextStep.</param>
        /// <returns>False, if change failed.</returns>
        bool TryChangeAutoNextStep(AutoNextSteps step);
        /// <summary>
        /// Changes the Text of this object.
        /// </summary>
        /// <param name="text">New Text.</param>
        void ChangeText(string text);
        /// <summary>
        /// Tries to change the Text of this object.
        /// </summary>
        /// <param name="text">New Text.</param>
        /// <returns>False, if change failed.</returns>
        bool TryChangeText(string text);
        /// <summary>
        /// Changes the storing condition for the given list entry.
        /// </summary>
        /// <param name="condition">New storing condition parameter.</param>
        /// <param name="measureTime">New measurement time.</param>
        /// <param name="numberOfRuns">New number of runs.</param>
        /// <exception cref="SRM3006.ObjectModel.Exceptions.ExceptionMinimumSumTimeFailure">
        /// If the given time is lower than 500ms.
        /// </exception>
        bool ForceChangeStoringCondition(StoringConditions condition, long measureTime, long numberOfRuns);
    }
    /// <summary>
    /// Defines rules for the Storing Condition.
    /// </summary>
    [Serializable]
    public enum StoringConditions
    {
        /// <summary>
        /// Storing condition time will save the measurement results after the given time period.
        /// </summary>
        Time,
        /// <summary>
        /// Storing condition number of runs will save the measurement results after the given number of runs.
        /// </summary>
        NoOfRuns,
        /// <summary>
        /// Storing condition User will save the measurement results after the user interaction.
        /// </summary>
        User
    }
}
