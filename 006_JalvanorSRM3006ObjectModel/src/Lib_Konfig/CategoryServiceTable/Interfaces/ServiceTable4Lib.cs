using System;
using System.Collections.Generic;
namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces
{
    /// <summary>
    /// Represents an object for <see cref="IServiceTableCollection"/>.
    /// </summary>
    /// <remarks>
    /// The UniqueId will be valid for the ConfigFile.
    /// </remarks>
    public interface IServiceTable : Common.Interfaces.IItemLongNameBase, ICloneable, IEquatable<IServiceTable>,
        Common.Interfaces.ITryParsePattern, Common.Interfaces.ICheckMinTableEntriesForTransfer,
        Lib_Konfig.Interfaces.IGetTypeName
    {
        /// <summary>
        /// Gets or sets a string for abbreviations.
        /// </summary>
        string ShortName { get; set; }
        /// <summary>
        /// Gets the number of services.
        /// </summary>
        short NumberServices { get;}
        /// <summary>
        /// Gets or sets the list of services.
        /// </summary>
        IServiceTableEntryCollection Services { get; set;}
        /// <summary>
        /// Gets the maximum number of chars, which are allowed for the short name.
        /// </summary>
        /// <value>The maximum number of chars, which are allowed for the short name.</value>
        int MaxCharsForShortname { get; }
        /// <summary>
        /// Tries the set short name.
        /// </summary>
        /// <param name="value">The ShortName which should be set.</param>
        /// <returns><see langword="true" /> if the ShortName could be set; otherwise, <see langword="false" />.</returns>
        /// <remarks> if the string exceeds the maximum number of characters => this function has no effect.</remarks>
        bool TrySetShortName(string value);
    }
    /// <summary>
    /// Defines an internal interface for representing a collection that contains <see cref="IServiceTable"/> objects.
    /// </summary>
    internal interface IServiceTableCollectionInternal : IServiceTableCollection, 
        Common.Interfaces.ILibraryBaseCategoryCollection<IServiceTable>
    {
        /// <summary>
        /// Removes an item from this collection.
        /// </summary>
        /// <param name="item">Item to remove</param>
        /// <exception cref="SRM3006.ObjectModel.Exceptions.ExceptionMinimumItemsFailure">
        /// If the collection tries to remove all items.
        /// </exception>
        void RemoveItem(IServiceTable item);
    }
    /// <summary>
    /// Represents a single entry object for <see cref="IServiceTableEntryCollection"/>.
    /// </summary>
    public interface IServiceTableEntry : Common.Interfaces.IItemBase, IEquatable<IServiceTableEntry>, ICloneable,
        Common.Interfaces.ITryParsePattern
    {
        /// <summary>
        /// Gets the lower limit of the frequency range for this service.
        /// </summary>
        double ServiceFrequencyLow { get;}
        /// <summary>
        /// Gets the unit of the lower limit of the frequency range for this service.
        /// </summary>
        Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit UnitFrequencyLow { get;}
        /// <summary>
        /// Gets the upper limit of the frequency range for this service.
        /// </summary>
        double ServiceFrequencyHigh { get;}
        /// <summary>
        /// Gets the unit of the upper limit of the frequency range for this service.
        /// </summary>
        Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit UnitFrequencyHigh { get;}
        /// <summary>
        /// Gets the measurementbandwidth for this service for service results.
        /// </summary>
        double ServiceRBW { get;}
        /// <summary>
        /// Gets the unit of the measurementbandwidth for this service for service results.
        /// </summary>
        Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit UnitRBW { get;}
        /// <summary>
        /// Gets the operation mode of the measurementbandwidth for this service for service results.
        /// </summary>
        RbwSetMode RBWSetMode { get;}

        /// <summary>
        /// Gets the name of the service e.g. Maritime satellite communication.
        /// </summary>
        string ServiceName { get;}
    }
    /// <summary>
    /// Represents a collection that contains <see cref="IServiceTableEntry"/> objects.
    /// </summary>
    public interface IServiceTableEntryCollection : Common.Interfaces.IItemBaseWithRemoveCollection<IServiceTableEntry>,
        Common.Interfaces.ITryParsePattern, Common.Interfaces.IMaxCapacity, ICloneable, IEquatable<IServiceTableEntryCollection>,
        Lib_Konfig.Interfaces.ICheckCollectionForMinTableEntries
    {
        /// <summary>
        /// Adds a new <see cref="IServiceTableEntry"/> object to the collection.
        /// </summary>
        /// <returns>The newly added object.</returns>
        /// <exception cref="Exceptions.ExceptionItemMaxCapacity">
        /// If there are more items added than the maximum allowed.
        /// </exception>
        IServiceTableEntry AddNew();
        /// <summary>
        /// Changes the frequency range for a service.
        /// </summary>
        /// <param name="item">Item to change frequency range.</param>
        /// <param name="frequencyLowValue">New lower limit for frequency.</param>
        /// <param name="frequencyLowUnit">New unit for the lower limit of the frequency range.</param>
        /// <param name="frequencyHighValue">New upper limit for frequency.</param>
        /// <param name="frequencyHighUnit">New unit for the upper limit of the frequency range.</param>
        void ChangeFrequencyRange(IServiceTableEntry item, double frequencyLowValue, Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit frequencyLowUnit, double frequencyHighValue, Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit frequencyHighUnit);
        /// <summary>
        /// Tries to change the frequency range for a service.
        /// </summary>
        /// <param name="item">Item to change frequency range.</param>
        /// <param name="frequencyLowValue">New lower limit for frequency.</param>
        /// <param name="frequencyLowUnit">New unit for the lower limit of the frequency range.</param>
        /// <param name="frequencyHighValue">New upper limit for frequency.</param>
        /// <param name="frequencyHighUnit">New unit for the upper limit of the frequency range.</param>
        /// <returns>False, if change failed.</returns>
        bool TryChangeFrequencyRange(IServiceTableEntry item, double frequencyLowValue, Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit frequencyLowUnit, double frequencyHighValue, Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit frequencyHighUnit);
        /// <summary>
        /// Changes the rbw for a service.
        /// </summary>
        /// <param name="item">Item to change rbw.</param>
        /// <param name="rbw">New value for the rbw value.</param>
        /// <param name="rbwUnit">New unit for the new rbw value.</param>
        /// <param name="rbwSetMode">New set mode for the new rbw value.</param>
        void ChangeServiceRBW(IServiceTableEntry item, double rbw, Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit rbwUnit, RbwSetMode rbwSetMode);
        /// <summary>
        /// Tries to change the rbw for a service.
        /// </summary>
        /// <param name="item">Item to change rbw.</param>
        /// <param name="rbw">New value for the rbw value.</param>
        /// <param name="rbwUnit">New unit for the new rbw value.</param>
        /// <param name="rbwSetMode">New set mode for the new rbw value.</param>
        /// <returns>False, if change failed.</returns>
        bool TryChangeServiceRBW(IServiceTableEntry item, double rbw, Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit rbwUnit, RbwSetMode rbwSetMode);
        /// <summary>
        /// Changes the name for a service.
        /// </summary>
        /// <param name="item">Item to change name.</param>
        /// <param name="name">New service name.</param>
        void ChangeServiceName(IServiceTableEntry item, string name);
        /// <summary>
        /// Tries to change the name for a service.
        /// </summary>
        /// <param name="item">Item to change name.</param>
        /// <param name="name">New service name.</param>
        /// <returns>False, if change failed.</returns>
        bool TryChangeServiceName(IServiceTableEntry item, string name);
        /// <summary>
        /// Gets the calculated value for the auto rbw.
        /// </summary>
        /// <param name="newRbwValue">Calculated rbw value.</param>
        /// <param name="newRbwUnit">Calculated rbw unit.</param>
        void GetAutoRbwValue(out double newRbwValue, out Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit newRbwUnit);
        /// <summary>
        /// Gets the calculated value for the max rbw.
        /// </summary>
        /// <param name="fmin">Lower frequency limit.</param>
        /// <param name="minUnit">Unit of the lower frequency limit.</param>
        /// <param name="fmax">Upper frequency limit.</param>
        /// <param name="maxUnit">Unit of the upper frequency limit.</param>
        /// <param name="newRbwValue">Calculated rbw value.</param>
        /// <param name="newRbwUnit">Calculated rbw unit.</param>
        void GetMaxRbwValue(double fmin, Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit minUnit, double fmax, Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit maxUnit, out double newRbwValue, out Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit newRbwUnit);
        /// <summary>
        /// Gets the element of the table, which has the highes upper limit
        /// </summary>
        /// <returns><see cref="IServiceTableEntry"/></returns>
        IServiceTableEntry GetEntryWithMaxFrequency();
        /// <summary>
        /// Gets the <see cref="IServiceTableEntry" />element of the table, which has the lowest upper limit
        /// </summary>
        /// <returns><see cref="IServiceTableEntry" /></returns>
        IServiceTableEntry GetEntryWithMinFrequency();
        /// <summary>
        /// Gets the smallest service width in hertz.
        /// </summary>
        double GetSmallestServiceWidthInHertz();
        /// <summary>
        /// Gets a frequency ascending sorted list of the <see cref="IServiceTableEntry" /> from this collection.
        /// </summary>
        /// <returns><see cref="System.Collections.Generic.List{IServiceTableEntry}" />
        /// The list of <see cref="IServiceTableEntry" /> sorted ascending.</returns>
        List<IServiceTableEntry> GetFrequencySortedCalPoints();
    }
    /// <summary>
    /// Represents an internally usable <see cref="IServiceTableEntry"/> object so that the default get property 
    /// will be overridden and the default set property will be added in order to bring the needed data.
    /// </summary>
    public interface IServiceTableEntryInternal : IServiceTableEntry
    {
        /// <summary>
        /// Gets or sets the lower limit of the frequency range for this service.
        /// </summary>
        new double ServiceFrequencyLow { get; set; }
        /// <summary>
        /// Gets or sets the unit of the lower limit of the frequency range for this service.
        /// </summary>
        new Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit UnitFrequencyLow { get; set; }
        /// <summary>
        /// Gets or sets the upper limit of the frequency range for this service.
        /// </summary>
        new double ServiceFrequencyHigh { get; set;}
        /// <summary>
        /// Gets or sets the unit of the upper limit of the frequency range for this service.
        /// </summary>
        new Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit UnitFrequencyHigh { get; set; }
        /// <summary>
        /// Gets or sets the measurementbandwidth for this service for service results.
        /// </summary>
        new double ServiceRBW { get; set;}
        /// <summary>
        /// Gets or sets the unit of the measurementbandwidth for this service for service results.
        /// </summary>
        new Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit UnitRBW { get; set; }
        /// <summary>
        /// Gets or sets the operation mode of the measurementbandwidth for this service for service results.
        /// </summary>
        new RbwSetMode RBWSetMode { get; set;}
        /// <summary>
        /// Gets or sets the name of the service e.g. Maritime satellite communication.
        /// </summary>
        new string ServiceName { get; set;}

        /// <summary>
		/// Changes the frequency range of this object.
		/// </summary>
		/// <param name="frequencyLowValue">New lower limit for frequency.</param>
		/// <param name="frequencyLowUnit">New unit for the lower limit of the frequency range.</param>
		/// <param name="frequencyHighValue">New upper limit for frequency.</param>
		/// <param name="frequencyHighUnit">New unit for the upper limit of the frequency range.</param>
		void ChangeFrequencyRange(double frequencyLowValue, Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit frequencyLowUnit, double frequencyHighValue, Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit frequencyHighUnit);
        /// <summary>
        /// Tries to change the frequency range of this object.
        /// </summary>
        /// <param name="frequencyLowValue">New lower limit for frequency.</param>
        /// <param name="frequencyLowUnit">New unit for the lower limit of the frequency range.</param>
        /// <param name="frequencyHighValue">New upper limit for frequency.</param>
        /// <param name="frequencyHighUnit">New unit for the upper limit of the frequency range.</param>
        /// <returns> <b>false </b> if change failed.</returns>
        bool TryChangeFrequencyRange(double frequencyLowValue, Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit frequencyLowUnit, double frequencyHighValue, Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit frequencyHighUnit);

        /// <summary>
        /// Changes the service rbw of this object.
        /// </summary>
        /// <param name="rbw">new rbw value to change.</param>
        /// <param name="rbwUnit">new rbw unit to change.</param>
        /// <param name="rbwSetMode">new rbw set mode to change.</param>
        void ChangeServiceRBW(double rbw, Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit rbwUnit, RbwSetMode rbwSetMode);
        /// <summary>
        /// Tries the change service RBW.
        /// </summary>
        /// <param name="rbw">new rbw value to change.</param>
        /// <param name="rbwUnit">new rbw unit to change.</param>
        /// <param name="rbwSetMode">new rbw set mode to change.</param>
        /// <returns><b>false </b> if change failed.</returns>
        bool TryChangeServiceRBW(double rbw, Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit rbwUnit, RbwSetMode rbwSetMode);
        /// <summary>
        /// Changes the name of the service of this object.
        /// </summary>
        /// <param name="name">The name of the service.</param>
        void ChangeServiceName(string name);
        /// <summary>
        /// Tries to change the name of the service of this object.
        /// </summary>
        /// <param name="name">The name of the service.</param>
        /// <returns> <b>false </b> if change failed.</returns>
        bool TryChangeServiceName(string name);
    }
    /// <summary>
    /// Defines rules for the bandwidth.
    /// </summary>
    [Serializable]
    public enum RbwSetMode
    {
        /// <summary>
        /// Indicates that the calculation of the RBW value 
        /// will be separate for the frequency range of each service table entry.
        /// </summary>
        Individual
    }
}
