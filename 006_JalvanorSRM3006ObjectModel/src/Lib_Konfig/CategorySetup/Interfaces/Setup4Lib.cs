using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces
{
    /// <summary>
    /// Represents a non leaf setup for conf setup for directional antenna samples.
    /// </summary>
    public interface IConfSetupDirectional : ISetup
    {
        /// <summary>
        /// Gets the frequency center.
        /// </summary>
        double FrequencyCenter { get; }
        /// <summary>
        /// Gets the rbw.
        /// </summary>
        double Rbw { get; }
        /// <summary>
        /// Gets the width of the sketch.
        /// </summary>
        double SketchWidth { get; }
        /// <summary>
        /// Gets the sketch length.
        /// </summary>
        double SketchLength { get; }
        /// <summary>
        /// Gets the sketch azimuth.
        /// </summary>
        double SketchAzimuth { get; }
        /// <summary>
        /// Gets the scan mode.
        /// </summary>
        /// <value>
        /// The scan mode.
        /// </value>
        string ScanMode { get; }
        /// <summary>
        /// Gets the view mode.
        /// </summary>
        /// <value>
        /// The view mode.
        /// </value>
        string ViewMode { get; }

        /// <summary>
        /// Gets the localization mode.
        /// </summary>
        /// <value>
        /// The localization mode.
        /// </value>
        string LocalizationMode { get; }

        /// <summary>
        /// Gets a value indicating whether [VBW on].
        /// </summary>
        /// <value>
        /// <c>true</c> if [VBW on]; otherwise, <c>false</c>.
        /// </value>
        bool VbwOn { get; }

        /// <summary>
        /// Gets the VBW.
        /// </summary>
        double Vbw { get; }
    }

    /// <summary>
    /// Represents a non leaf setup for conf setup for iq analyzer samples.
    /// </summary>
    public interface IConfSetupIQAnalyzer : ISetup, IConfSetupResultType
    {

        /// <summary>
        /// Gets the frequency cent.
        /// </summary>
        double FrequencyCent { get; }
        /// <summary>
        /// Gets a value indicating whether [VBW on].
        /// </summary>
        /// <value>
        /// <c>true</c> if [VBW on]; otherwise, <c>false</c>.
        /// </value>
        bool VbwOn { get; }

        /// <summary>
        /// Gets the VBW.
        /// </summary>
        double Vbw { get; }
        /// <summary>
        /// Gets the rbw.
        /// </summary>
        double Rbw { get; }
        /// <summary>
        /// Gets the unit o magnitude.
        /// </summary>
        /// <value>
        /// The unit o magnitude.
        /// </value>
        string UnitMagnitude { get; }
    }
    /// <summary>
    /// Represents a non leaf setup for conf setup for level samples.
    /// </summary>
    public interface IConfSetupLevel : ISetup, IConfSetupResultType
    {
        /// <summary>
        /// Gets the frequency cent.
        /// </summary>
        double FrequencyCent { get; }

        /// <summary>
        /// Gets a value indicating whether [VBW on].
        /// </summary>
        /// <value>
        /// <c>true</c> if [VBW on]; otherwise, <c>false</c>.
        /// </value>
        bool VbwOn { get; }

        /// <summary>
        /// Gets the VBW.
        /// </summary>
        double Vbw { get; }
        /// <summary>
        /// Gets the rbw.
        /// </summary>
        double Rbw { get; }
    }

    /// <summary>
    /// Represents a non leaf setup for conf setup for lte samples.
    /// </summary>
    public interface IConfSetupLte : ISetup, IConfSetupResultType
    {

        /// <summary>
        /// Gets the frequency cent.
        /// </summary>
        double FrequencyCent { get; }

        /// <summary>
        /// Gets the channel bandWidth.
        /// </summary>
        /// <value>
        /// The cbw.
        /// </value>
        double Cbw { get; }

        /// <summary>
        /// Gets the length of the cyclic prefix.
        /// </summary>
        /// <value>
        /// The length of the cyclic prefix.
        /// </value>
        string CyclicPrefixLength { get; }

        /// <summary>
        /// Gets a value indicating whether cellSynchronization is on.
        /// </summary>
        /// <value>
        /// <c>true</c> if [cell synchronization]; otherwise, <c>false</c>.
        /// </value>
        bool CellSynchronization { get; }
    }

    /// <summary>
    /// Provides access to the traces representing the result type setting.
    /// Needed for the special results of spectrum AutoMode and Manual settings, show these values and IQ Analyzer.
    /// And for Setups and spectrum ResultTypes, show these values and IQ Analyzer, Level
    /// </summary>
    public interface IConfSetupResultType
    {
        /// <summary>
        /// Gets a value indicating whether trace Act on.
        /// </summary>
        /// <value>
        /// <c>true</c> if trace Act is on; otherwise, <c>false</c>.
        /// </value>
        bool TraceAct { get; }

        /// <summary>
        /// Gets a value indicating whether [trace Max] is on.
        /// </summary>
        /// <value>
        /// <c>true</c> if [trace Max] is on; otherwise, <c>false</c>.
        /// </value>
        bool TraceMax { get; }

        /// <summary>
        /// Gets a value indicating whether [trace MaxAVG] is on.
        /// </summary>
        /// <value>
        /// <c>true</c> if [trace MaxAVG] is on; otherwise, <c>false</c>.
        /// </value>
        bool TraceMaxAvg { get; }

        /// <summary>
        /// Gets a value indicating whether [trace AVG] is on.
        /// </summary>
        /// <value>
        /// <c>true</c> if [trace AVG] is on; otherwise, <c>false</c>.
        /// </value>
        bool TraceAvg { get; }
        /// <summary>
        /// Gets a value indicating whether [trace MinAVG] is on.
        /// </summary>
        /// <value>
        /// <c>true</c> if [trace MinAVG] is on; otherwise, <c>false</c>.
        /// </value>
        bool TraceMinAvg { get; }
        /// <summary>
        /// Gets a value indicating whether [trace Min] is on.
        /// </summary>
        /// <value>
        /// <c>true</c> if [trace Min] is on; otherwise, <c>false</c>.
        /// </value>
        bool TraceMin { get; }
        /// <summary>
        /// Gets a value indicating whether [trace Std] is on.
        /// </summary>
        /// <value>
        /// <c>true</c> if [trace Std] is on; otherwise, <c>false</c>.
        /// </value>
        bool TraceStd { get; }
    }

    /// <summary>
    ///  Represents a non leaf setup for conf setup for safety samples.
    /// </summary>
    public interface IConfSetupSafety : ISetup, IConfSetupResultType
    {
        /// <summary>
        /// Gets the rbw mode.
        /// </summary>
        Database_DeviceMemory.Common.Interfaces.RbwModes RbwMode { get; }
        /// <summary>
        /// Gets the rbw.
        /// </summary>
        double Rbw { get; }
        /// <summary>
        /// Gets a value indicating whether [distribution on].
        /// </summary>
        /// <value>
        /// <c>true</c> if [distribution on]; otherwise, <c>false</c>.
        /// </value>
        bool DistributionOn { get; }
        /// <summary>
        /// Gets a value indicating whether [marker on].
        /// </summary>
        /// <value>
        /// <c>true</c> if [marker on]; otherwise, <c>false</c>.
        /// </value>
        bool MarkerOn { get; }
        /// <summary>
        /// Gets a value indicating whether [keep marker on].
        /// </summary>
        /// <value>
        /// <c>true</c> if [keep marker on]; otherwise, <c>false</c>.
        /// </value>
        bool KeepMarkerOn { get; }
        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <value>
        /// The view.
        /// </value>
        Utilities.ViewTypes View { get; }

    }

    /// <summary>
    /// Represents a non leaf setup for conf setup for scope samples.
    /// </summary>
    public interface IConfSetupScope : ISetup, IConfSetupResultType
    {
        /// <summary>
        /// Gets the frequency center.
        /// </summary>
        double FrequencyCent { get; }
        /// <summary>
        /// Gets a value indicating whether [VBW on].
        /// </summary>
        /// <value>
        /// <c>true</c> if [VBW on]; otherwise, <c>false</c>.
        /// </value>
        bool VbwOn { get; }
        /// <summary>
        /// Gets the VBW.
        /// </summary>
        double Vbw { get; }
        /// <summary>
        /// Gets the rbw.
        /// </summary>
        double Rbw { get; }
    }

    /// <summary>
    /// Represents a non leaf setup for conf setup for spectrum samples.
    /// </summary>
    public interface IConfSetupSpectrum : ISetup, IConfSetupResultType
    {
        /// <summary>
        /// Gets the frequency minimum.
        /// </summary>
        double FrequencyMinimum { get; }
        /// <summary>
        /// Gets the frequency maximum.
        /// </summary>
        double FrequencyMaximum { get; }
        /// <summary>
        /// Gets the rbw.
        /// </summary>
        double Rbw { get; }
        /// <summary>
        /// Gets a value indicating whether [VBW on].
        /// </summary>
        /// <value>
        /// <c>true</c> if [VBW on]; otherwise, <c>false</c>.
        /// </value>
        bool VbwOn { get; }
        /// <summary>
        /// Gets the VBW.
        /// </summary>
        double Vbw { get; }
        /// <summary>
        /// Gets a value indicating whether [peak table on].
        /// </summary>
        /// <value>
        /// <c>true</c> if [peak table on]; otherwise, <c>false</c>.
        /// </value>
        bool PeakTableOn { get; }
        /// <summary>
        /// Gets a value indicating whether [integration on].
        /// </summary>
        /// <value>
        /// <c>true</c> if [integration on]; otherwise, <c>false</c>.
        /// </value>
        bool IntegrationOn { get; }
        /// <summary>
        /// Gets a value indicating whether [marker on].
        /// </summary>
        /// <value>
        /// <c>true</c> if [marker on]; otherwise, <c>false</c>.
        /// </value>
        bool MarkerOn { get; }

        /// <summary>
        /// Gets a value indicating whether [keep marker on].
        /// </summary>
        /// <value>
        /// <c>true</c> if [keep marker on]; otherwise, <c>false</c>.
        /// </value>
        bool KeepMarkerOn { get; }
        /// <summary>
        /// Gets a value indicating whether [trace reference on].
        /// </summary>
        /// <value>
        /// <c>true</c> if [trace reference on]; otherwise, <c>false</c>.
        /// </value>
        bool TraceRef { get; }
    }

    /// <summary>
    ///  Represents a non leaf setup for conf setup for umts samples.
    /// </summary>
    public interface IConfSetupUmts : ISetup, IConfSetupResultType
    {
        /// <summary>
        /// Gets the frequency cent.
        /// </summary>
        double FrequencyCent { get; }
    }

    /// <summary>
    /// Represents a leaf <see cref="ISetup"/> object that contains all parameters which are needed to work with the database routines.
    /// </summary>
    public interface ISetup : Common.Interfaces.IItemLongNameBase, ICloneable, IEquatable<ISetup>, Common.Interfaces.ITryParsePattern, IGetTypeName
    {
        /// <summary>
        /// Gets the items <see cref="StartModes">StartMode</see> for the Spectrumview or the SafetyView.
        /// </summary> 
        StartModes StartMode { get;}
        /// <summary>
        /// Gets the name of the antenna.
        /// </summary>
        string AntennaName { get; }
        /// <summary>
        /// Gets the name of the cable.
        /// </summary>
        string CableName { get; }
        /// <summary>
        /// Gets the name of the service table.
        /// </summary>
        string ServiceTableName { get; }
        /// <summary>
        /// Gets the name of the standard.
        /// </summary>
        string StandardName { get; }
        /// <summary>
        /// Gets the unit to use.
        /// </summary>
        string Unit { get; }
        /// <summary>
        /// Gets the measurement range.
        /// </summary>
        double MeasurementRange { get; }
        /// <summary>
        /// Gets or sets the ini content of this item.
        /// </summary>
        string IniContent { get; set; }
        /// <summary>
        /// Checks if the given item is used in this non-leaf category.
        /// </summary>
        /// <param name="item">Item for tests.</param>
        /// <returns>Returns true if the given item is used in this item.</returns>
        bool Contains(Jalvanor.SRM3006.ObjectModel.Common.Interfaces.IItemLongNameBase item);
        /// <summary>
        /// Returns true if this object contains the Antenna class.
        /// </summary>
        bool IsJalvanorAntenna { get; }
        /// <summary>
        /// Returns true if this object contains the Cable class.
        /// </summary>
        bool IsJalvanorCable { get; }
    }

    /// <summary>
    /// Represents a collection that contains <see cref="ISetup"/> objects.
    /// </summary>
    public interface ISetupCollection : Common.Interfaces.IItemLongNameBaseCollection<ISetup>, Common.Interfaces.ITryParsePattern
    {
        /// <summary>
        /// Replaces the oldItem with the newItem.
        /// </summary>
        /// <param name="sOld">Old Setup object.</param>
        /// <param name="dNew">New Setup object.</param>
        void Replace(ISetup sOld, ISetup dNew);
    }
    /// <summary>
    /// Defines an internal interface for representing a collection that contains <see cref="ISetup"/> objects.
    /// </summary>
    internal interface ISetupCollectionInternal : ISetupCollection, Common.Interfaces.ILibraryBaseCategoryCollection<ISetup>
    {
        /// <summary>
        /// Removes an item from this collection.
        /// </summary>
        /// <param name="item">Item to remove.</param>
        /// <exception cref="SRM3006.ObjectModel.Exceptions.ExceptionMinimumItemsFailure">
        /// If the collection tries to remove all items.
        /// </exception>
        void RemoveItem(ISetup item);
    }

    /// <summary>
    /// StartMode defines the special start routines for spectrum, safety or levelRecorder configuration files.
    /// </summary>
    [Serializable]
    public enum StartModes
    {
        /// <summary>
        /// Starts the spectrumview with the special configuration.
        /// </summary>
        Spectrum,
        /// <summary>
        /// Starts the safety view with the special configuration.
        /// </summary>
        Safety,
        /// <summary>
        /// Starts the levelrecorder with the special configuration.
        /// </summary>
        LevelRecorder,
        /// <summary>
        /// Starts the UMTS screen with the special configuration.
        /// </summary>
        Umts,
        /// <summary>
        /// Starts the Scope screen with the special configuration.
        /// </summary>
        Scope,
        /// <summary>
        /// Starts the Directional screen with the special configuration.
        /// </summary>
        Directional,
        /// <summary>
        /// Starts the Lte screen with the special configuration.
        /// </summary>
        Lte,
        /// <summary>
        /// Starts the IQAnalyzer screen with the special configuration.
        /// </summary>
        IQAnalyzer,
    }
}
