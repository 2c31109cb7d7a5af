/*
 * Sends the device a request for one data set, identified by the sub-measurement's index and
 * subindex, and parses the reply fields into that sub-measurement. validate runs five stages in a
 * fixed order: general data, common setup, mode-specific setup, common trace data and per-trace
 * values. Each mode-dependent stage picks its parser from the measurement interface the object
 * implements. The common trace stage stores the trace count in instance fields, and for LTE and
 * condensed safety also a position offset, which the per-trace stage reads. The object is marked
 * valid only after every stage succeeds.
 */
using System;
using System.Globalization;
using System.Linq;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety_Condensd;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Common;
using Jalvanor.SRM3006.ObjectModel.Utilities;


namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger.GetCommands
{
    /// <summary>
    /// The constructor fixes the request text and the target sub-measurement, and validate fills
    /// that target from the reply's Fields array. The constants below give each value's position in
    /// that array. Several modes reuse the same numbers with different meanings, because each
    /// mode's fields start right after the shared blocks.
    /// </summary>
    internal class GetCompleteDataSetCmd : Command
    {
        #region Fields

        private const int NoOfTransmissionEndBytes = 1;

        /// <summary>
        /// Positions 0 to 21 form the general block, which every mode shares. SetGeneral parses the
        /// data set id at 0 and the values from 5 to 21.
        /// </summary>
        private const int DataSetId = 0;
        private const int DataSetTypeIndex = 1;
        private const int StoringModeIndex = 2;
        private const int StoringDateIndex = 3;
        private const int StoringTimeIndex = 4;

        private const int DataSetOverdrivenIndex = 5;
        private const int GPSFlagIndex = 6;
        private const int GPSQualityIndex = 7;
        private const int GPSFixIndex = 8;
        private const int GPSSatellitesInUseIndex = 9;
        private const int GPSAltitudeIndex = 10;
        private const int GPSLatitudeIndex = 11;
        private const int GPSLongitudeIndex = 12;
        private const int VoiceCommentAvailableIndex = 13;
        private const int CommentIndex = 14;
        private const int DeviceSerNoIndex = 15;
        private const int DeviceCalDateIndex = 16;
        private const int DeviceFWVersionIndex = 17;
        private const int CableSerNoIndex = 18;
        private const int CableCalDateIndex = 19;
        private const int AntennaSerNoIndex = 20;
        private const int AntennaCalDateIndex = 21;

        private const int DEVICE_SPECIFIC_OFFSET_GENERAL = 0;
        /// <summary>
        /// Positions 22 to 30 form the common setup block read by SetSetupCommon. The unit at 23
        /// comes before the world unit at 24 in the reply. The parser still reads the world unit
        /// first, because it may remap the unit.
        /// </summary>
        private const int MRIndex = 22;
        private const int UnitIndex = 23;
        private const int WorldUnitIndex = 24;
        private const int WorldUnitOffsetIndex = 25;
        private const int AxisIndex = 26;
        private const int StandardNameIndex = 27;
        private const int SeviceTableNameIndex = 28;
        private const int CableNameIndex = 29;
        private const int AntennaNameIndex = 30;


        private const int DEVICE_SPECIFIC_OFFSET_SETUP_COMMON = 0;


        #region Level

        /// <summary>
        /// From 31 on, each measurement mode lays out its own setup fields, so the same numbers
        /// repeat below with different meanings. Only the region that matches the sub-measurement's
        /// interface is read. The level recorder setup ends at 39, and its common trace fields
        /// begin at 40.
        /// </summary>
        private const int FcentIndexLevel = 31;
        private const int RBWIndexLevel = 32;
        private const int VBWModeIndexLevel = 33;
        private const int VBWIndexLevel = 34;
        private const int RMSavgTimeLevel = 35;
        private const int kNoiseCapFactIndexLevel = 36;
        private const int NoiseCapIndexLevel = 37;
        private const int YrefIndexLevel = 38;
        private const int YrangeIndexLevel = 39;

        #endregion

        #region Lte

        /// <summary>
        /// LTE setup occupies 31 to 41. The power correction factor comes before its mode, and the
        /// cyclic prefix length before cell sync. The parser reads them in the opposite order, but
        /// each value is taken from its own position, so the read order does not change the result.
        /// </summary>
        private const int FcentIndexLte = 31;
        private const int RBWIndexLte = 32;

        private const int AvgMethodIndexLte = 33;
        private const int TimeAvgIndexLte = 34;
        private const int NavgIndexLte = 35;

        private const int kNoiseCapFactIndexLte = 36;
        private const int NoiseCapIndexLte = 37;

        private const int PwrCorrFactIndexLte = 38;
        private const int PwrCorrModeIndexLte = 39;

        private const int CpLengthLte = 40;
        private const int CellSyncLte = 41;

        #endregion

        #region Safety

        /// <summary>
        /// Safety setup occupies 31 to 42. It starts with the ignore-gaps flag rather than a
        /// frequency, and the RBW mode comes one position before the RBW value.
        /// </summary>
        private const int IgnoringGapsIndexSafety = 31;

        private const int RBWModeIndexSafety = 32;

        private const int RBWIndexSafety = 33;

        private const int AvgMethodIndexSafety = 34;
        private const int TimeAvgIndexSafety = 35;
        private const int NavgIndexSafety = 36;

        private const int KNoiseCapFactIndexSafety = 37;
        private const int NoiseCapIndexSafety = 38;

        private const int YrefIndexSafety = 39;
        private const int YrangeIndexSafety = 40;

        private const int DispCondIndexSafety = 41;
        private const int DisplayIndexSafety = 42;

        #endregion

        #region Safety_Condensed

        /// <summary>
        /// Condensed safety uses the same setup positions, 31 to 42, as plain safety. The two
        /// layouts differ only in the common trace and per-trace blocks further on.
        /// </summary>
        private const int IgnoringGapsIndexSafety_Con = 31;

        private const int RBWModeIndexSafety_Con = 32;

        private const int RBWIndexSafety_Con = 33;

        private const int AvgMethodIndexSafety_Con = 34;
        private const int TimeAvgIndexSafety_Con = 35;
        private const int NavgIndexSafety_Con = 36;

        private const int KNoiseCapFactIndexSafety_Con = 37;
        private const int NoiseCapIndexSafety_Con = 38;

        private const int YrefIndexSafety_Con = 39;
        private const int YrangeIndexSafety_Con = 40;

        private const int DispCondIndexSafety_Con = 41;
        private const int DisplayIndexSafety_Con = 42;

        #endregion

        #region Scope

        /// <summary>
        /// Scope setup runs from 31 to 44. The trigger group at 37 to 44 includes a start date and
        /// a start time, which are combined into one DateTime.
        /// </summary>
        private const int FcentIndexScope = 31;

        private const int RBWIndexScope = 32;

        private const int VBWModeIndexScope = 33;
        private const int VBWIndexScope = 34;

        private const int YrefIndexScope = 35;
        private const int YrangeIndexScope = 36;

        private const int TriggerModeIndexScope = 37;
        private const int TriggerLevelIndexScope = 38;
        private const int TriggerDelayIndexScope = 39;
        private const int TriggerEdgeIndexScope = 40;
        private const int TriggerStartDateIndexScope = 41;
        private const int TriggerStartTimeIndexScope = 42;
        private const int TimeSpanIndexScope = 43;
        private const int TimeResolutionIndexScope = 44;

        #endregion

        #region Spectrum

        /// <summary>
        /// Spectrum setup runs from 31 to 40. It uses a minimum and a maximum frequency where the
        /// other modes have a single centre frequency.
        /// </summary>
        private const int FminIndexSpectrum = 31;
        private const int FmaxIndexSpectrum = 32;
        private const int RBWIndexSpectrum = 33;

        private const int VBWModeIndexSpectrum = 34;
        private const int VBWIndexSpectrum = 35;

        private const int AvgMethodIndexSpectrum = 36;
        private const int TimeAvgIndexSpectrum = 37;
        private const int NavgIndexSpectrum = 38;

        private const int YrefIndexSpectrum = 39;
        private const int YrangeIndexSpectrum = 40;

        #endregion

        #region Umts

        /// <summary>
        /// UMTS setup runs from 31 to 41. It has no RBW or VBW field, so the averaging fields
        /// follow the centre frequency directly.
        /// </summary>
        private const int FcentIndexUmts = 31;

        private const int AvgMethodIndexUmts = 32;
        private const int TimeAvgIndexUmts = 33;
        private const int NavgIndexUmts = 34;

        private const int kNoiseCapFactIndexUmts = 35;
        private const int NoiseCapIndexUmts = 36;

        private const int YrefIndexUmts = 37;
        private const int YrangeIndexUmts = 38;
        private const int DisplayIndexUmts = 39;

        private const int PwrCorrFactIndexUmts = 40;
        private const int PwrCorrModeIndexUmts = 41;

        #endregion

        private const int SweepCounterIndexDirection = 47;
        private const int AVGProgressIndexDirection = 48;
        private const int NoOfUsedTracesIndexDirection = 49;

        private const int MaxNoOfValuesIndexIQAnalyzer = 58;
        private const int TriggerStateIndexIQAnalyzer = 59;
        private const int NoOfUsedTracesIndexIQAnalyzer = 60;

        /// <summary>
        /// In every mode, the common trace fields start right after that mode's setup block and end
        /// with the used-trace count. That count bounds the per-trace loop. For the level recorder
        /// the block is 40 to 43.
        /// </summary>
        private const int SweepCounterIndexLevel = 40;
        private const int AVGProgressIndexLevel = 41;
        private const int NoSAVGIndexLevel = 42;
        private const int NoOfUsedTracesIndexLevel = 43;

        /// <summary>
        /// LTE common trace fields 42 to 45 are fixed, and 45 gives how many three-field cell
        /// entries follow from 46. The used-trace position 49 is right only when there is exactly
        /// one entry. TraceCommonLte shifts it by three for each entry beyond one, and back by
        /// three when there are none.
        /// </summary>
        private const int SweepCounterIndexLte = 42;
        private const int SweepTimeIndexLte = 43;
        private const int AVGProgressIndexLte = 44;
        private const int NoOfValuesCommonIndexLte = 45;
        private const int CellIdIndexLte = 46;
        private const int NoOfAntennasIndexLte = 47;
        private const int IsSelectedIndexLte = 48;
        private const int NoOfUsedTracesIndexLte = 49;

        /// <summary>
        /// Safety common trace fields run from 43 to 47: sweep counter, sweep time, average
        /// progress, number of spatial averages and used-trace count.
        /// </summary>
        private const int SweepCounterIndexSafety = 43;
        private const int SweepTimeIndexSafety = 44;
        private const int AVGProgressIndexSafety = 45;
        private const int NoSAVGIndexSafety = 46;
        private const int NoOfUsedTracesIndexSafety = 47;

        /// <summary>
        /// Condensed safety has the same first four common trace fields as plain safety. Position
        /// 47 then counts five-field entries that start at 48. The positions from 48 on assume
        /// exactly one entry and shift by five for each further entry, or back by five when there
        /// are none.
        /// </summary>
        private const int SweepCounterIndexSafety_Con = 43;
        private const int SweepTimeIndexSafety_Con = 44;
        private const int AVGProgressIndexSafety_Con = 45;
        private const int NoSAVGIndexSafety_Con = 46;
        private const int NoOfValuesCommonIndexSafety_Con = 47;
        private const int TabServiceNameIndexSafety_Con = 48;
        private const int TabRBWIndexSafety_Con = 49;
        private const int TabFMinIndexSafety_Con = 50;
        private const int TabFMaxIndexSafety_Con = 51;
        private const int TabGroupIndexIndexSafety_Con = 52;
        private const int NoOfUsedTracesIndexSafety_Con = 53;

        /// <summary>
        /// Scope common trace fields run from 45 to 47: maximum number of values, trigger state and
        /// used-trace count.
        /// </summary>
        private const int MaxNoOfValuesIndexScope = 45;
        private const int TriggerStateIndexScope = 46;
        private const int NoOfUsedTracesIndexScope = 47;

        private const int MaxNoOfValuesIndexScopeSgram = 52;
        private const int TriggerStateIndexScopeSgram = 53;
        private const int NoOfUsedTracesIndexScopeSgram = 54;

        /// <summary>
        /// Spectrum common trace fields run from 41 to 46, ending with the frequency step and the
        /// used-trace count.
        /// </summary>
        private const int SweepCounterIndexSpectrum = 41;
        private const int SweepTimeIndexSpectrum = 42;
        private const int AVGProgressIndexSpectrum = 43;
        private const int NoSAVGIndexSpectrum = 44;
        private const int DfIndexSpectrum = 45;
        private const int NoOfUsedTracesIndexSpectrum = 46;

        /// <summary>
        /// UMTS common trace fields run from 42 to 45 and have no spatial average count.
        /// </summary>
        private const int SweepCounterIndexUmts = 42;
        private const int SweepTimeIndexUmts = 43;
        private const int AVGProgressIndexUmts = 44;
        private const int NoOfUsedTracesIndexUmts = 45;

        private const int SketchXPosIndexDirectionExternal = 38;
        private const int SketchYPosIndexDirectionExternal = 39;
        private const int DfValueIndexDirectionExternal = 40;
        private const int DfCompassAzimuthIndexDirectionExternal = 41;

        private const int TraceIndexDirection = 50;
        private const int SketchXPosIndexDirection = 51;
        private const int SketchYPosIndexDirection = 52;
        private const int DfResultFlagIndexDirection = 53;
        private const int OverdrivenIndexDirection = 54;
        private const int UncertainIndexDirection = 55;
        private const int DfNoiseFlagIndexDirection = 56;
        private const int DfValueIndexDirection = 57;
        private const int DfCompassAzimuthIndexDirection = 58;
        private const int DfCompassElevationIndexDirection = 59;
        private const int DfCompassRollIndexDirection = 60;
        private const int NoOfValuesIndexDirection = 61;
        private const int DfScanOverdrivenIndexDirection = 62;
        private const int DfScanUncertainIndexDirection = 63;
        private const int DfScanNoiseFlagIndexDirection = 64;
        private const int DfScanValueIndexDirection = 65;
        private const int DfScanCompassAzimuthIndexDirection = 66;
        private const int DfScanCompassElevationIndexDirection = 67;
        private const int DfScanCompassRollIndexDirection = 68;

        private const int TraceIndexIQAnalyzer = 61;
        private const int OverdrivenIndexIQAnalyzer = 62;
        private const int NoOfValuesIndexIQAnalyzer = 63;
        private const int ScopeValueIndexIQAnalyzer = 64;

        /// <summary>
        /// Level recorder traces start at 44. Each has four fields: type, overdriven, noise flag
        /// and value. Trace i therefore starts at 44 + 4i.
        /// </summary>
        private const int TraceIndexLevel = 44;
        private const int OverdrivenIndexLevel = 45;
        private const int LRValueNoiseFlagIndexLevel = 46;
        private const int LRValueIndexLevel = 47;

        /// <summary>
        /// These LTE positions assume one cell entry, and TraceSpecificLte adds the saved offset to
        /// all of them. 50 to 54 are the first trace's header, 55 to 58 its first signal's header,
        /// and 59 the first of that signal's values.
        /// </summary>
        private const int TraceIndexLte = 50;
        private const int OverdrivenIndexLte = 51;
        private const int AnalogIndexLte = 52;
        private const int AnalogNoiseFlagIndexLte = 53;
        private const int NoOfSignalsUsedIndexLte = 54;
        private const int SignalTypeIndexLte = 55;
        private const int SignalSelectedIndexLte = 56;
        private const int TotalIndexLte = 57;
        private const int NoOfValuesIndexLte = 58;
        private const int LtsValuesIndexLte = 59;

        /// <summary>
        /// Safety trace positions for the first trace only: the header is at 48 to 54, followed by
        /// six fields per value starting at 55. Later traces are reached by adding the per-trace
        /// stride to each of these positions.
        /// </summary>
        private const int TraceIndexSafety = 48;
        private const int OverdrivenIndexSafety = 49;
        private const int TotalValueIndexSafety = 50;
        private const int TotalNoiseFlagIndexSafety = 51;
        private const int OthersValueIndexSafety = 52;
        private const int OtherNoiseFlagIndexSafety = 53;
        private const int NoOfValuesIndexSafety = 54;
        private const int SafetyValueIndexSafety = 55;
        private const int TabNoiseFlagIndexSafety = 56;
        private const int TabServiceNameIndexSafety = 57;
        private const int TabRBWIndexSafety = 58;
        private const int TabFMinIndexSafety = 59;
        private const int TabFMaxIndexSafety = 60;

        /// <summary>
        /// Condensed safety trace positions assume one common entry. On that basis the header is at
        /// 54 to 60, followed by three fields per value starting at 61.
        /// </summary>
        private const int TraceIndexSafety_Con = 54;
        private const int OverdrivenIndexSafety_Con = 55;
        private const int TotalValueIndexSafety_Con = 56;
        private const int TotalNoiseFlagIndexSafety_Con = 57;
        private const int OthersValueIndexSafety_Con = 58;
        private const int OtherNoiseFlagIndexSafety_Con = 59;
        private const int NoOfValuesIndexSafety_Con = 60;
        private const int SafetyValueIndexSafety_Con = 61;
        private const int TabNoiseFlagIndexSafety_Con = 62;
        private const int TabGroupNameIndexSafety_Con = 63;

        /// <summary>
        /// A scope trace is type, overdriven and value count, followed by one field per value
        /// starting at 51.
        /// </summary>
        private const int TraceIndexScope = 48;
        private const int OverdrivenIndexScope = 49;
        private const int NoOfValuesIndexScope = 50;
        private const int ScopeValueIndexScope = 51;

        /// <summary>
        /// A spectrum trace is type, overdriven and value count, followed by one field per value
        /// starting at 50.
        /// </summary>
        private const int TraceIndexSpectrum = 47;
        private const int OverdrivenIndexSpectrum = 48;
        private const int NoOfValuesIndexSpectrum = 49;
        private const int SpectrumValueIndexSpectrum = 50;

        /// <summary>
        /// A UMTS trace has a six-field header at 46 to 51: type, overdriven, total, analog, analog
        /// noise flag and value count. Each value then takes three fields (code, value, selected)
        /// starting at 52.
        /// </summary>
        private const int TraceIndexUmts = 46;
        private const int OverdrivenIndexUmts = 47;
        private const int TotalIndexUmts = 48;
        private const int AnalogIndexUmts = 49;
        private const int AnalogNoiseFlagIndexUmts = 50;
        private const int NoOfValuesIndexUmts = 51;
        private const int UMTSCodeIndexUmts = 52;
        private const int UMTSValueIndexUmts = 53;
        private const int UMTSSelectedIndexUmts = 54;

        /// <summary>
        /// _index and _subindex are copied from sub.Info in the constructor and are only used to
        /// build the request text.
        /// </summary>
        private readonly int _index;
        private readonly int _subindex;
        /// <summary>
        /// _sub is the target of all parsing. Its valid flag is cleared in the constructor and set
        /// only at the end of a validate call in which every stage succeeds.
        /// </summary>
        private ISubMeasurementTzm _sub;

        /// <summary>
        /// Set by each mode's common trace parser and read by the per-trace parser as its loop
        /// bound. It is the state that links SetTraceCommon to SetTraceSpecific, so those two must
        /// run in that order.
        /// </summary>
        private int _noOfUsedTraces;

        /// <summary>
        /// Position shift caused by the variable number of LTE cell entries: (n - 1) * 3 for n
        /// entries, or -3 when there are none. TraceCommonLte writes it and TraceSpecificLte adds
        /// it to every trace position.
        /// </summary>
        private int _offsetLte;

        /// <summary>
        /// Position shift for condensed safety: (n - 1) * 5 for n common entries, or -5 when there
        /// are none. TraceCommonSafety_Con writes it and TraceSpecificSafety_Con adds it to every
        /// trace position.
        /// </summary>
        private int offsetSafetyCondensed;
             
       

        #endregion

        /// <summary>
        /// Rejects a null sub-measurement with ArgumentException before any of its members are
        /// read, so the fields below are always taken from a real object.
        /// </summary>
        internal GetCompleteDataSetCmd(ISubMeasurementTzm sub)
        {
            Timeout = 30000;
            if (sub == null)
            {
                throw new ArgumentException("No SubMeasurement");
            }

            _index = sub.Info.Index;
            _subindex = sub.Info.Subindex;
            _sub = sub;
            // Cleared here so the target counts as invalid until a validate call on this command
            // completes all five stages.
            _sub.IsSubDataValid = false;
            // This assignment replaces the 30000 set at the top of the constructor, so the command
            // keeps a timeout of 12000.
            Timeout = 12000;

            // The request is the data set command, a space, then index and subindex separated by a
            // comma and a space. For example, index 3 with subindex 1 gives the command followed
            // by " 3, 1" and the end marker.
            Tx = CommandStrings.GetDatasetCmd + " " +
                _index + ", " + _subindex + EndOfCommand;
        }

        /// <summary>
        /// Validation of the response from the device.
        /// </summary>
        /// <returns>Returns true if the response has gone smooth.</returns>
        public override bool validate()
        {
            // The stages share the Fields array and instance state, and must run in this order.
            // Any exception raised inside the try, such as reading a position past the end of a
            // reply shorter than its own counts imply, is caught and turned into false.
            try
            {
                // When the base check fails and the reply holds a single field, the failure is
                // reported through Failed with position 0. Any other base failure returns false
                // without calling Failed.
                if (!base.validate())
                {
                    if (Fields.Length == 1)
                    {
                        return Failed(0);
                    }
                    return false;
                }

                // General data is written to the sub-measurement as each value parses. A failure
                // in a later stage therefore leaves these writes in place, while the valid flag
                // stays false.
                if (!SetGeneral())
                {
                    return false;
                }
                if (!SetSetupCommon())
                {
                    return false;
                }
                // The mode-specific setup chooses its parser by interface. A sub-measurement that
                // is none of the seven known kinds fails at this step.
                if (!SetSetupModeSpecific())
                {
                    return false;
                }
                // Must run before SetTraceSpecific. It sets the trace count and, for LTE and
                // condensed safety, the position offset that the per-trace parsers start from.
                if (!SetTraceCommon())
                {
                    return false;
                }
                if (!SetTraceSpecific())
                {
                    return false;
                }

                // Reached only when all five stages returned true. This is the only place in the
                // class that sets the flag to true.
                _sub.IsSubDataValid = true;
                return true;
            }
            catch
            {
                // Reached on any exception, for example when a count in the reply points beyond
                // the last field. The sub-measurement keeps whatever was written before the
                // exception.
                return false;
            }
            finally
            {
                // Runs on every path, including after an exception, so the raw reply text is
                // cleared and ResetFields is called after each validation attempt.
                Rx = string.Empty;
                ResetFields();
            }
        }

        #region SetSubDataSet

        /// <summary>
        /// Parses position 0 and positions 5 to 21 into the general view of the sub-measurement.
        /// Some values go to paired setters (GPS data, coordinates, device, cable, antenna) that
        /// can reject a combination. Such a rejection is reported at one fixed position of the
        /// group, not necessarily at the field that caused it.
        /// </summary>
        private bool SetGeneral()
        {
            uint dataSetId;
            // A data set id that is not an unsigned integer returns false directly, without
            // calling Failed.
            if (!uint.TryParse(Fields[DataSetId], out dataSetId))
            {
                return false;
            }

            bool overdriven;

            GPSFlag gpsFlag;
            GPSQuality gpsQuality;
            GPSFixData gpsFix;
            short satellites = 1;
            double altitude;
            double latitude;
            double longitude;
            DateTime date;


            bool voiceCommentAvailable;

            // The assignment needs no cast, so every ISubMeasurementTzm is also an
            // IMeasurementGeneral. The same object is later used through its setup and mode
            // interfaces.
            IMeasurementGeneral general = _sub;
            general.DataSetId = dataSetId;

            // Each converter returns false for text it does not recognise. The position of that
            // field is then passed to Failed.
            if (!ValueConverterDeviceCommunication3006.GetDataSetOverdriven(Fields[DataSetOverdrivenIndex], out overdriven))
            {
                return Failed(DataSetOverdrivenIndex);
            }
            general.DataSetOverdriven = overdriven;

            if (!ValueConverterDeviceCommunication3006.GetGPSFlag(Fields[GPSFlagIndex], out gpsFlag))
            {
                return Failed(GPSFlagIndex);
            }
            if (!ValueConverterDeviceCommunication3006.GetGPSQuality(Fields[GPSQualityIndex],out gpsQuality))
            {
                return Failed(GPSQualityIndex);
            }
            if (!ValueConverterDeviceCommunication3006.GetGPSFix(Fields[GPSFixIndex], out gpsFix))
            {
                return Failed(GPSFixIndex);
            }

            // The satellite count must fit in a short. Text that is out of range fails in the same
            // way as non-numeric text.
            if (!short.TryParse(Fields[GPSSatellitesInUseIndex], out satellites))
            {
                return Failed(GPSSatellitesInUseIndex);
            }

            // Flag, quality, fix and satellite count are checked together by the setter. A
            // rejection is reported at the satellites position.
            if (!general.TrySetGpsData(gpsFlag, gpsQuality, gpsFix, satellites))
            {
                return Failed(GPSSatellitesInUseIndex);
            }


            // Coordinates use NumberStyles.Float with the communication number format. A sign, a
            // decimal separator and an exponent are allowed, but thousands separators are not.
            if (!double.TryParse(Fields[GPSAltitudeIndex], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out altitude)) {
                return Failed(GPSAltitudeIndex);
            }

            if (!double.TryParse(Fields[GPSLatitudeIndex], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,out latitude)){
                return Failed(GPSLatitudeIndex);
            }

            if (!double.TryParse(Fields[GPSLongitudeIndex], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,out longitude)) {
                return Failed(GPSLongitudeIndex);
            }

           // Altitude, latitude and longitude are checked together by the setter. A rejection is
           // reported at the longitude position.
           if (!general.TrySetGpsCoordinates(altitude,latitude,longitude)){
               return Failed(GPSLongitudeIndex);
           }

           if (!ValueConverterDeviceCommunication3006.GetVoice(Fields[VoiceCommentAvailableIndex], out voiceCommentAvailable))
            {
                return Failed(VoiceCommentAvailableIndex);
            }
            general.VoiceCommentAvailable = voiceCommentAvailable;

           
            // The comment is passed on as raw text, and only the setter decides whether it is
            // accepted.
            if (!general.TrySetComment(Fields[CommentIndex]))
            {
                return Failed(CommentIndex);
            }

            // The date variable is reused for the device, cable and antenna calibration dates.
            // Each date is passed to its setter before the next parse overwrites it.
            if (!ValueConverterDeviceCommunication3006.GetDate(Fields[DeviceCalDateIndex], out date))
            {
                return Failed(DeviceCalDateIndex);
            }

            // Serial number and firmware version are passed as raw text. If the setter rejects
            // them, the failure is reported at the serial number position.
            if (!general.TrySetDeviceData(date, Fields[DeviceSerNoIndex], Fields[DeviceFWVersionIndex]))
            {
                return Failed(DeviceSerNoIndex);
            }

            if (!ValueConverterDeviceCommunication3006.GetDate(Fields[CableCalDateIndex], out date))
            {
                return Failed(CableCalDateIndex);
            }

            if (!general.TrySetCablePartInfo(date, Fields[CableSerNoIndex]))
            {
                return Failed(CableSerNoIndex);
            }

            if (!ValueConverterDeviceCommunication3006.GetDate(Fields[AntennaCalDateIndex], out date))
            {
                return Failed(AntennaCalDateIndex);
            }

            // A rejected antenna serial and date pair returns false without calling Failed, so no
            // position is reported for it.
            if (!general.TrySetAntennaPartInfo(date, Fields[AntennaSerNoIndex]))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills the common setup from positions 22 to 30. The unit field is parsed after the world
        /// unit and may be replaced by an IQ variant, depending on the world unit.
        /// </summary>
        private bool SetSetupCommon()
        {
            float mr;
            SRMUnit unit;
            WorldUnit worldUnit;
            float worldUnitOffset;
            Axis axis;

            ISetupCommonTzm setupCommon = _sub;

            // The measurement range is a float parsed with the communication number format and
            // stored as soon as it parses.
            if (!float.TryParse(Fields[MRIndex], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out mr))
            {
                return Failed(MRIndex);
            }
            setupCommon.MeasurementRange = mr;


            if (!ValueConverterDeviceCommunication3006.GetWorldUnit(Fields[WorldUnitIndex], out worldUnit))
            {
                return Failed(WorldUnitIndex);
            }
            setupCommon.SelectedWorldUnit = worldUnit;


            if (!float.TryParse(Fields[WorldUnitOffsetIndex], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out worldUnitOffset))
            {
                return Failed(WorldUnitOffsetIndex);
            }
            setupCommon.WorldUnitOffset = worldUnitOffset;
           


            if (!ValueConverterDeviceCommunication3006.GetSRMUnit(Fields[UnitIndex], out unit))
            {
                return Failed(UnitIndex);
            }

            // IQ world units need IQ units. With B_IQ, A_Per_m becomes A_Per_m_IQ and V_Per_m
            // becomes V_Per_m_IQ. With D_IQ, A becomes A_IQ. Any other combination passes through
            // unchanged; for example B_IQ with A stays A.
            switch (worldUnit)
            {
                case WorldUnit.B_IQ:
                // deal with exception
                if (unit == SRMUnit.A_Per_m)
                    {
                        unit = SRMUnit.A_Per_m_IQ;
                    }
                    if (unit == SRMUnit.V_Per_m)
                    {
                        unit = SRMUnit.V_Per_m_IQ;
                    }
                    break;
                case WorldUnit.D_IQ:
                // deal with exception
                if (unit == SRMUnit.A)
                    {
                        unit = SRMUnit.A_IQ;
                    }
                    break;

            }

            // Only the possibly remapped unit is stored, so the unit in the reply and the stored
            // unit can differ under an IQ world unit.
            setupCommon.SelectedUnit = unit;


            if (!ValueConverterDeviceCommunication3006.GetAxis(Fields[AxisIndex], out axis))
            {
                return Failed(AxisIndex);
            }
            setupCommon.Axis = axis;

            // The four names are taken as raw text, and each setter accepts or rejects its name. A
            // rejection is reported at that name's position.
            if (!setupCommon.TrySetStandardName(Fields[StandardNameIndex]))
            {
                return Failed(StandardNameIndex);
            }
            if (!setupCommon.TrySetServiceName(Fields[SeviceTableNameIndex]))
            {
                return Failed(SeviceTableNameIndex);
            }
            if (!setupCommon.TrySetCableName(Fields[CableNameIndex]))
            {
                return Failed(CableNameIndex);
            }
            if (!setupCommon.TrySetAntennaName(Fields[AntennaNameIndex]))
            {
                return Failed(AntennaNameIndex);
            }

            return true;
        }

        /// <summary>
        /// Dispatches on the runtime interface in this order: level recorder, LTE, safety,
        /// condensed safety, scope, spectrum, UMTS. The first match wins and later checks are not
        /// tried. An object that matches none of them returns false.
        /// </summary>
        private bool SetSetupModeSpecific()
        {
            if (_sub is ISubMeasurementLevelRecorderTzm)
            {
                var sub = _sub as ISubMeasurementLevelRecorderTzm;
                if (!SetupSpecificLevelRecorder(sub))
                {
                    return false;
                }
            }
            else if (_sub is ISubMeasurementLteTzm)
            {
                var sub = _sub as ISubMeasurementLteTzm;
                if (!SetupSpecificLte(sub))
                {
                    return false;
                }
            }
            else if (_sub is ISubMeasurementSafetyTzm)
            {
                var sub = _sub as ISubMeasurementSafetyTzm;
                if (!SetupSpecificSafety(sub))
                {
                    return false;
                }
            }
            else if (_sub is ISubMeasurementSafety_ConTzm)
            {
                var sub = _sub as ISubMeasurementSafety_ConTzm;
                if (!SetupSpecificSafety_Con(sub))
                {
                    return false;
                }
            }
            else if (_sub is ISubMeasurementScopeTzm)
            {
                var sub = _sub as ISubMeasurementScopeTzm;
                if (!SetupSpecificScope(sub))
                {
                    return false;
                }
            }
            else if (_sub is ISubMeasurementSpectrumTzm)
            {
                var sub = _sub as ISubMeasurementSpectrumTzm;
                if (!SetupSpecificSpectrum(sub))
                {
                    return false;
                }
            }
            else if (_sub is ISubMeasurementUmtsTzm)
            {
                var sub = _sub as ISubMeasurementUmtsTzm;
                if (!SetupSpecificUmts(sub))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the level recorder setup at 31 to 39. Each paired setter is called only after both
        /// of its inputs have parsed. A rejected pair is reported at the pair's first field; for
        /// example, a rejected VBW is reported at the VBW mode position.
        /// </summary>
        private bool SetupSpecificLevelRecorder(ISubMeasurementLevelRecorderTzm aLevelRecorder)
        {
            double fCenter;
            if (
                !double.TryParse(Fields[FcentIndexLevel], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out fCenter))
            {
                return Failed(FcentIndexLevel);
            }

            if (!aLevelRecorder.TrySetFrequencyCenter(fCenter))
            {
                return Failed(FcentIndexLevel);
            }

            double rbw;
            if (!double.TryParse(Fields[RBWIndexLevel], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out rbw))
            {
                return Failed(RBWIndexLevel);
            }
            if (!aLevelRecorder.TrySetRbw(rbw))
            {
                return Failed(RBWIndexLevel);
            }

            OnOff vbwMode;
            double vbw;

            // The VBW mode is an on/off value. It is passed together with the VBW value, so the
            // setter sees both at once.
            if (!ValueConverterDeviceCommunication3006.GetOnOffMode(Fields[VBWModeIndexLevel], out vbwMode))
            {
                return Failed(VBWModeIndexLevel);
            }
            if (!double.TryParse(Fields[VBWIndexLevel], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out vbw))
            {
                return Failed(VBWIndexLevel);
            }
            if (!aLevelRecorder.TrySetVbw(vbwMode, vbw))
            {
                return Failed(VBWModeIndexLevel);
            }

            double rmsSavgTime;
            if (!double.TryParse(Fields[RMSavgTimeLevel], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out rmsSavgTime))
            {
                return Failed(RMSavgTimeLevel);
            }
            if (!aLevelRecorder.TrySetRmSavgTime(rmsSavgTime))
            {
                return Failed(RMSavgTimeLevel);
            }

            // The noise cap factor uses plain int parsing without NumberStyles.Float. Text such as
            // 2.0 fails here, while the averaging counts in other modes, which are parsed with
            // NumberStyles.Float, accept it.
            int kNoiseCap;
            if (!int.TryParse(Fields[kNoiseCapFactIndexLevel], out kNoiseCap))
            {
                return Failed(kNoiseCapFactIndexLevel);
            }

            bool noiseCap;
            if (!ValueConverterDeviceCommunication3006.GetNoiseCap(Fields[NoiseCapIndexLevel], out noiseCap))
            {
                return Failed(NoiseCapIndexLevel);
            }

            // The factor and the on/off flag are checked together. A rejection is reported at the
            // factor position.
            if (!aLevelRecorder.TrySetNoiseCap(kNoiseCap, noiseCap))
            {
                return Failed(kNoiseCapFactIndexLevel);
            }

            float yRef;
            if (!float.TryParse(Fields[YrefIndexLevel], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out yRef))
            {
                return Failed(YrefIndexLevel);
            }

            float yRange;
            if (!float.TryParse(Fields[YrangeIndexLevel], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out yRange))
            {
                return Failed(YrangeIndexLevel);
            }

            // Reference and range are checked together. A rejection is reported at the reference
            // position.
            if (!aLevelRecorder.TrySetYData(yRef, yRange))
            {
                return Failed(YrefIndexLevel);
            }
            return true;
        }

        /// <summary>
        /// Reads the LTE setup at 31 to 41: centre frequency, RBW, averaging, noise cap, power
        /// correction, then cell sync and cyclic prefix length. The last two are plain properties
        /// and are set without a combined check.
        /// </summary>
        private bool SetupSpecificLte(ISubMeasurementLteTzm aLte)
        {
            double fCenter;
            if (
                !double.TryParse(Fields[FcentIndexLte], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out fCenter))
            {
                return Failed(FcentIndexLte);
            }

            if (!aLte.TrySetFrequencyCenter(fCenter))
            {
                return Failed(FcentIndexLte);
            }

            double rbw;
            if (!double.TryParse(Fields[RBWIndexLte], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out rbw))
            {
                return Failed(RBWIndexLte); 
            }
            if (!aLte.TrySetRbw(rbw))
            {
                return Failed(RBWIndexLte);
            }

            AvgMethod avgMethod;
            int numberFreqAveraging;
            int numberSpatialAveraging;

            if (!ValueConverterDeviceCommunication3006.GetAvgMethod(Fields[AvgMethodIndexLte], out avgMethod))
            {
                return Failed(AvgMethodIndexLte);
            }
            // Averaging counts are parsed into int with NumberStyles.Float, so 16 and 16.0 are
            // accepted but 16.5 is rejected.
            if (
                !int.TryParse(Fields[TimeAvgIndexLte], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out numberFreqAveraging))
            {
                return Failed(TimeAvgIndexLte);
            }
            if (!int.TryParse(Fields[NavgIndexLte], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out numberSpatialAveraging))
            {
                return Failed(NavgIndexLte);
            }
            // The method, frequency average count and spatial average count are checked together.
            // A rejection is reported at the method position.
            if (!aLte.TrySetAveraging(avgMethod, numberFreqAveraging, numberSpatialAveraging))
            {
                return Failed(AvgMethodIndexLte);
            }

            int kNoiseCap;
            if (!int.TryParse(Fields[kNoiseCapFactIndexLte], out kNoiseCap))
            {
                return Failed(kNoiseCapFactIndexLte);
            }

            bool noiseCap;
            if (!ValueConverterDeviceCommunication3006.GetNoiseCap(Fields[NoiseCapIndexLte], out noiseCap))
            {
                return Failed(NoiseCapIndexLte);
            }

            if (!aLte.TrySetNoiseCap(kNoiseCap, noiseCap))
            {
                return Failed(kNoiseCapFactIndexLte);
            }

            float correctionFactor;
            bool correctionMode;
            // The mode at 39 is read before the factor at 38. Both must parse before the pair
            // reaches the setter, and a rejected pair is reported at the mode position.
            if (!ValueConverterDeviceCommunication3006.GetCorrectionMode(Fields[PwrCorrModeIndexLte], out correctionMode))
            {
                return Failed(PwrCorrModeIndexLte);
            }

            if (!float.TryParse(Fields[PwrCorrFactIndexLte], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out correctionFactor))
            {
                return Failed(PwrCorrFactIndexLte);
            }

            if (!aLte.TrySetCorrectionFactor(correctionFactor, correctionMode))
            {
                return Failed(PwrCorrModeIndexLte);
            }

            // Cell sync at 41 is stored before the cyclic prefix length at 40 is parsed. A bad
            // prefix length therefore leaves the new cell sync value already set.
            CellSync cellSync;
            if (!ValueConverterDeviceCommunication3006.GetCellSync(Fields[CellSyncLte], out cellSync))
            {
                return Failed(CellSyncLte);
            }
            aLte.CellSync = cellSync;
            CpLength cpLength;
            if (!ValueConverterDeviceCommunication3006.GetCpLength(Fields[CpLengthLte], out cpLength))
            {
                return Failed(CpLengthLte);
            }
            aLte.CpLength = cpLength;
            return true;
        }

        /// <summary>
        /// Reads the safety setup at 31 to 42. Ignore-gaps and RBW mode are plain properties,
        /// assigned as soon as they parse. The RBW value goes through a checking setter.
        /// </summary>
        private bool SetupSpecificSafety(ISubMeasurementSafetyTzm aSafety)
        {
            bool ignoringGaps;
            if (!ValueConverterDeviceCommunication3006.GetIgnoringGaps(Fields[IgnoringGapsIndexSafety], out ignoringGaps))
            {
                return Failed(IgnoringGapsIndexSafety);
            }
            aSafety.IgnoringGaps = ignoringGaps;
            RbwModes rbwMode;
            if (!ValueConverterDeviceCommunication3006.GetRBWMode(Fields[RBWModeIndexSafety], out rbwMode))
            {
                return Failed(RBWModeIndexSafety);
            }
            aSafety.RbwMode = rbwMode;
            AvgMethod avgMethod;
            double rbw;

            if (!double.TryParse(Fields[RBWIndexSafety], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out rbw))
            {
                return Failed(RBWIndexSafety);
            }
            // A rejected RBW value is reported at the RBW mode position, one before the value
            // itself.
            if (!aSafety.TrySetRbw(rbw))
            {
                return Failed(RBWModeIndexSafety);
            }

            if (!ValueConverterDeviceCommunication3006.GetAvgMethod(Fields[AvgMethodIndexSafety], out avgMethod))
            {
                return Failed(AvgMethodIndexSafety);
            }
            int numberFreqAveraging;
            if (
                !int.TryParse(Fields[TimeAvgIndexSafety], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out numberFreqAveraging))
            {
                return Failed(TimeAvgIndexSafety);
            }
            int numberSpatialAveraging;
            if (!int.TryParse(Fields[NavgIndexSafety], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out numberSpatialAveraging))
            {
                return Failed(NavgIndexSafety);
            }
            if (!aSafety.TrySetAveraging(avgMethod, numberFreqAveraging, numberSpatialAveraging))
            {
                return Failed(AvgMethodIndexSafety);
            }

            int kNoiseCap;
            if (!int.TryParse(Fields[KNoiseCapFactIndexSafety], out kNoiseCap))
            {
                return Failed(KNoiseCapFactIndexSafety);
            }

            bool noiseCap;
            if (!ValueConverterDeviceCommunication3006.GetNoiseCap(Fields[NoiseCapIndexSafety], out noiseCap))
            {
                return Failed(NoiseCapIndexSafety);
            }

            if (!aSafety.TrySetNoiseCap(kNoiseCap, noiseCap))
            {
                return Failed(KNoiseCapFactIndexSafety);
            }

            float yRef;
            if (!float.TryParse(Fields[YrefIndexSafety], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out yRef))
            {
                return Failed(YrefIndexSafety);
            }

            float yRange;
            if (!float.TryParse(Fields[YrangeIndexSafety], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out yRange))
            {
                return Failed(YrangeIndexSafety);
            }

            if (!aSafety.TrySetYData(yRef, yRange))
            {
                return Failed(YrefIndexSafety);
            }
            // Display condition and display type are plain properties, each assigned right after
            // it parses.
            DisplayConditions displayCondition;
            if (!ValueConverterDeviceCommunication3006.GetDisplayCondition(Fields[DispCondIndexSafety], out displayCondition))
            {
                return Failed(DispCondIndexSafety);
            }
            aSafety.DisplayCondition = displayCondition;
            DisplayType display;
            if (!ValueConverterDeviceCommunication3006.GetDisplay(Fields[DisplayIndexSafety], out display))
            {
                return Failed(DisplayIndexSafety);
            }
            aSafety.Display = display;

            return true;
        }

        /// <summary>
        /// Follows the same positions and steps as the plain safety setup, applied through the
        /// condensed interface.
        /// </summary>
        private bool SetupSpecificSafety_Con(ISubMeasurementSafety_ConTzm aSafetyCon)
        {
            bool ignoringGaps;
            if (!ValueConverterDeviceCommunication3006.GetIgnoringGaps(Fields[IgnoringGapsIndexSafety_Con], out ignoringGaps))
            {
                return Failed(IgnoringGapsIndexSafety_Con);
            }
            aSafetyCon.IgnoringGaps = ignoringGaps;
            RbwModes rbwMode;
            if (!ValueConverterDeviceCommunication3006.GetRBWMode(Fields[RBWModeIndexSafety_Con], out rbwMode))
            {
                return Failed(RBWModeIndexSafety_Con);
            }
            aSafetyCon.RbwMode = rbwMode;
            AvgMethod avgMethod;
            double rbw;

            if (!double.TryParse(Fields[RBWIndexSafety_Con], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out rbw))
            {
                return Failed(RBWIndexSafety_Con);
            }
            if (!aSafetyCon.TrySetRbw(rbw))
            {
                // Here a rejected RBW value is reported at the RBW value position itself.
                return Failed(RBWIndexSafety_Con);
            }

            if (!ValueConverterDeviceCommunication3006.GetAvgMethod(Fields[AvgMethodIndexSafety_Con], out avgMethod))
            {
                return Failed(AvgMethodIndexSafety_Con);
            }
            int numberFreqAveraging;
            if (!int.TryParse(Fields[TimeAvgIndexSafety_Con], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out numberFreqAveraging))
            {
                return Failed(TimeAvgIndexSafety_Con);
            }
            int numberSpatialAveraging;
            if (!int.TryParse(Fields[NavgIndexSafety_Con], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out numberSpatialAveraging))
            {
                return Failed(NavgIndexSafety_Con);
            }
            if (!aSafetyCon.TrySetAveraging(avgMethod, numberFreqAveraging, numberSpatialAveraging))
            {
                return Failed(AvgMethodIndexSafety_Con);
            }

            int kNoiseCap;
            if (!int.TryParse(Fields[KNoiseCapFactIndexSafety_Con], out kNoiseCap))
            {
                return Failed(KNoiseCapFactIndexSafety_Con);
            }

            bool noiseCap;
            if (!ValueConverterDeviceCommunication3006.GetNoiseCap(Fields[NoiseCapIndexSafety_Con], out noiseCap))
            {
                return Failed(NoiseCapIndexSafety_Con);
            }

            if (!aSafetyCon.TrySetNoiseCap(kNoiseCap, noiseCap))
            {
                return Failed(KNoiseCapFactIndexSafety_Con);
            }

            float yRef;
            if (!float.TryParse(Fields[YrefIndexSafety_Con], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out yRef))
            {
                return Failed(YrefIndexSafety_Con);
            }

            float yRange;
            if (!float.TryParse(Fields[YrangeIndexSafety_Con], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out yRange))
            {
                return Failed(YrangeIndexSafety_Con);
            }

            if (!aSafetyCon.TrySetYData(yRef, yRange))
            {
                return Failed(YrefIndexSafety_Con);
            }
            DisplayConditions displayCondition;
            if (!ValueConverterDeviceCommunication3006.GetDisplayCondition(Fields[DispCondIndexSafety_Con], out displayCondition))
            {
                return Failed(DispCondIndexSafety_Con);
            }
            aSafetyCon.DisplayCondition = displayCondition;
            DisplayType display;
            if (!ValueConverterDeviceCommunication3006.GetDisplay(Fields[DisplayIndexSafety_Con], out display))
            {
                return Failed(DisplayIndexSafety_Con);
            }
            aSafetyCon.Display = display;
            return true;
        }

        /// <summary>
        /// Reads the scope setup at 31 to 44. All trigger values are parsed first and then handed
        /// to a single setter, so a bad trigger field stops the method before any trigger data is
        /// stored.
        /// </summary>
        private bool SetupSpecificScope(ISubMeasurementScopeTzm aScope)
        {
            double fCenter;
            if (
                !double.TryParse(Fields[FcentIndexScope], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out fCenter))
            {
                return Failed(FcentIndexScope);
            }

            if (!aScope.TrySetFrequencyCenter(fCenter))
            {
                return Failed(FcentIndexScope);
            }

            double rbw;
            if (!double.TryParse(Fields[RBWIndexScope], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out rbw))
            {
                return Failed(RBWIndexScope);
            }
            if (!aScope.TrySetRbw(rbw))
            {
                return Failed(RBWIndexScope);
            }

            OnOff vbwMode;
            double vbw;

            if (!ValueConverterDeviceCommunication3006.GetOnOffMode(Fields[VBWModeIndexScope], out vbwMode))
            {
                return Failed(VBWModeIndexScope);
            }
            if (!double.TryParse(Fields[VBWIndexScope], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out vbw))
            {
                return Failed(VBWIndexScope);
            }
            if (!aScope.TrySetVbw(vbwMode, vbw))
            {
                return Failed(VBWModeIndexScope);
            }

            float yRef;
            if (!float.TryParse(Fields[YrefIndexScope], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out yRef))
            {
                return Failed(YrefIndexScope);
            }

            float yRange;
            if (!float.TryParse(Fields[YrangeIndexScope], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out yRange))
            {
                return Failed(YrangeIndexScope);
            }

            if (!aScope.TrySetYData(yRef, yRange))
            {
                return Failed(YrefIndexScope);
            }

            // Trigger mode and trigger edge go through the field converters. Level and delay are
            // floats parsed with the communication number format.
            TriggerMode triggerMode;
            if (!ValueConverterDeviceCommunication3006.GetTriggerMode(Fields[TriggerModeIndexScope], out triggerMode))
            {
                return Failed(TriggerModeIndexScope);
            }
            float triggerLevel;
            if (!float.TryParse(Fields[TriggerLevelIndexScope], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out triggerLevel))
            {
                return Failed(TriggerLevelIndexScope);
            }

            float triggerDelay;
            if (!float.TryParse(Fields[TriggerDelayIndexScope], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out triggerDelay))
            {
                return Failed(TriggerDelayIndexScope);
            }
            TriggerEdge triggerEdge;
            if (!ValueConverterDeviceCommunication3006.GetTriggerEdge(Fields[TriggerEdgeIndexScope], out triggerEdge))
            {
                return Failed(TriggerEdgeIndexScope);
            }

            // Date and time come from two fields and are combined by the converter. A failure in
            // either one is reported at the date position.
            DateTime triggerStartDate;
            if (
                !ValueConverterDeviceCommunication3006.GetDateTime(Fields[TriggerStartDateIndexScope],
                    Fields[TriggerStartTimeIndexScope], out triggerStartDate))
            {
                return Failed(TriggerStartDateIndexScope);
            }

            double timeSpan;
            if (!double.TryParse(Fields[TimeSpanIndexScope], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out timeSpan))
            {
                return Failed(TimeSpanIndexScope);
            }
            double timeResolution;
            if (
                !double.TryParse(Fields[TimeResolutionIndexScope], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out timeResolution))
            {
                return Failed(TimeResolutionIndexScope);
            }
            // Mode, level, delay, edge, start, time span and resolution are checked together. A
            // rejection is reported at the trigger mode position.
            if (
                !aScope.TrySetTriggerData(triggerMode, triggerLevel, triggerDelay, triggerEdge, triggerStartDate, timeSpan,
                    timeResolution))
            {
                return Failed(TriggerModeIndexScope);
            }

            return true;
        }

        /// <summary>
        /// Reads the spectrum setup at 31 to 40: frequency range, RBW, VBW, averaging and Y axis
        /// data. Each group is passed through its checking setter.
        /// </summary>
        private bool SetupSpecificSpectrum(ISubMeasurementSpectrumTzm aSpectrum)
        {
            double fMin;
            if (
                !double.TryParse(Fields[FminIndexSpectrum], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out fMin))
            {
                return Failed(FminIndexSpectrum);
            }

            double fMax;
            if (!double.TryParse(Fields[FmaxIndexSpectrum], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out fMax))
            {
                return Failed(FmaxIndexSpectrum);
            }

            // Minimum and maximum are checked as a pair. A rejection is reported at the minimum
            // position.
            if (!aSpectrum.TrySetFrequencyRange(fMin, fMax))
            {
                return Failed(FminIndexSpectrum);
            }

            double rbw;
            if (!double.TryParse(Fields[RBWIndexSpectrum], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out rbw))
            {
                return Failed(RBWIndexSpectrum);
            }

            if (!aSpectrum.TrySetRbw(rbw))
            {
                return Failed(RBWIndexSpectrum);
            }

            OnOff vbwMode;
            double vbw;

            if (!ValueConverterDeviceCommunication3006.GetOnOffMode(Fields[VBWModeIndexSpectrum], out vbwMode))
            {
                return Failed(VBWModeIndexSpectrum);
            }
            if (!double.TryParse(Fields[VBWIndexSpectrum], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out vbw))
            {
                return Failed(VBWIndexSpectrum);
            }
            if (!aSpectrum.TrySetVbw(vbwMode, vbw))
            {
                return Failed(VBWModeIndexSpectrum);
            }

            AvgMethod avgMethod;
            int numberFreqAveraging;
            int numberSpatialAveraging;

            if (!ValueConverterDeviceCommunication3006.GetAvgMethod(Fields[AvgMethodIndexSpectrum], out avgMethod))
            {
                return Failed(AvgMethodIndexSpectrum);
            }
            // As in the other modes, the averaging counts accept whole numbers written with a zero
            // fraction, such as 4.0.
            if (!int.TryParse(Fields[TimeAvgIndexSpectrum], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
               out numberFreqAveraging))
            {
                return Failed(TimeAvgIndexSpectrum);
            }
            if (!int.TryParse(Fields[NavgIndexSpectrum], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out numberSpatialAveraging))
            {
                return Failed(NavgIndexSpectrum);
            }
            if (!aSpectrum.TrySetAveraging(avgMethod, numberFreqAveraging, numberSpatialAveraging))
            {
                return Failed(AvgMethodIndexSpectrum);
            }

            float yRef;
            if (!float.TryParse(Fields[YrefIndexSpectrum], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
               out yRef))
            {
                return Failed(YrefIndexSpectrum);
            }

            float yRange;
            if (!float.TryParse(Fields[YrangeIndexSpectrum], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out yRange))
            {
                return Failed(YrangeIndexSpectrum);
            }

            if (!aSpectrum.TrySetYData(yRef, yRange))
            {
                return Failed(YrefIndexSpectrum);
            }
            return true;
        }

        /// <summary>
        /// Reads the UMTS setup at 31 to 41. There is no RBW or VBW step. The display type is a
        /// plain property, set between the Y data and the power correction pair.
        /// </summary>
        private bool SetupSpecificUmts(ISubMeasurementUmtsTzm aUmts)
        {
            double fCenter;
            if (
                !double.TryParse(Fields[FcentIndexUmts], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out fCenter))
            {
                return Failed(FcentIndexUmts);
            }

            if (!aUmts.TrySetFrequencyCenter(fCenter))
            {
                return Failed(FcentIndexUmts);
            }

            AvgMethod avgMethod;
            int numberFreqAveraging;
            int numberSpatialAveraging;

            if (!ValueConverterDeviceCommunication3006.GetAvgMethod(Fields[AvgMethodIndexUmts], out avgMethod))
            {
                return Failed(AvgMethodIndexUmts);
            }
            if (
                !int.TryParse(Fields[TimeAvgIndexUmts], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out numberFreqAveraging))
            {
                return Failed(TimeAvgIndexUmts);
            }
            if (!int.TryParse(Fields[NavgIndexUmts], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out numberSpatialAveraging))
            {
                return Failed(NavgIndexUmts);
            }
            if (!aUmts.TrySetAveraging(avgMethod, numberFreqAveraging, numberSpatialAveraging))
            {
                return Failed(AvgMethodIndexUmts);
            }

            int kNoiseCap;
            if (!int.TryParse(Fields[kNoiseCapFactIndexUmts], out kNoiseCap))
            {
                return Failed(kNoiseCapFactIndexUmts);
            }
            bool noiseCap;
            if (!ValueConverterDeviceCommunication3006.GetNoiseCap(Fields[NoiseCapIndexUmts], out noiseCap))
            {
                return Failed(NoiseCapIndexUmts);
            }
            if (!aUmts.TrySetNoiseCap(kNoiseCap, noiseCap))
            {
                return Failed(kNoiseCapFactIndexUmts);
            }

            float yRef;
            if (!float.TryParse(Fields[YrefIndexUmts], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out yRef))
            {
                return Failed(YrefIndexUmts);
            }
            float yRange;

            if (!float.TryParse(Fields[YrangeIndexUmts], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out yRange))
            {
                return Failed(YrangeIndexUmts);
            }

            if (!aUmts.TrySetYData(yRef, yRange))
            {
                return Failed(YrefIndexUmts);
            }

            // The display type is assigned directly once it parses, before the correction pair,
            // which may still fail.
            DisplayType display;
            if (!ValueConverterDeviceCommunication3006.GetDisplay(Fields[DisplayIndexUmts], out display))
            {
                return Failed(DisplayIndexUmts);
            }
            aUmts.Display = display;
           

            // As in LTE, the correction mode is parsed before the factor. A rejected pair is
            // reported at the mode position.
            float correctionFactor;
            bool correctionMode;
            if (!ValueConverterDeviceCommunication3006.GetCorrectionMode(Fields[PwrCorrModeIndexUmts], out correctionMode))
            {
                return Failed(PwrCorrModeIndexUmts);
            }

            if (!float.TryParse(Fields[PwrCorrFactIndexUmts], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out correctionFactor))
            {
                return Failed(PwrCorrFactIndexUmts);
            }

            if (!aUmts.TrySetCorrectionFactor(correctionFactor, correctionMode))
            {
                return Failed(PwrCorrModeIndexUmts);
            }
            return true;
        }

        /// <summary>
        /// Dispatches the common trace parsers in a different order from the setup dispatch:
        /// safety, UMTS, level recorder, LTE, condensed safety, scope, spectrum. When a parser
        /// fails, the branch clears that trace collection with ClearTzm before returning false.
        /// </summary>
        private bool SetTraceCommon()
        {
            if (_sub is ISubMeasurementSafetyTzm)
            {
                var sub = _sub as ISubMeasurementSafetyTzm;
                if (!TraceCommonSafety(sub.TraceCollection))
                {
                    sub.TraceCollection.ClearTzm();
                    return false;
                }
            }
            else if (_sub is ISubMeasurementUmtsTzm)
            {
                var sub = _sub as ISubMeasurementUmtsTzm;
                if (!TraceCommonUmts(sub.TraceCollection))
                {
                    sub.TraceCollection.ClearTzm();
                    return false;
                }
            }
            else if (_sub is ISubMeasurementLevelRecorderTzm)
            {
                var sub = _sub as ISubMeasurementLevelRecorderTzm;
                if (!TraceCommonLevelRecorder(sub.TraceCollection))
                {
                    sub.TraceCollection.ClearTzm();
                    return false;
                }
            }
            else if (_sub is ISubMeasurementLteTzm)
            {
                var sub = _sub as ISubMeasurementLteTzm;
                // LTE receives the whole sub-measurement, because its common stage fills
                // CommonValues as well as the trace collection. Only the trace collection is
                // cleared on failure.
                if (!TraceCommonLte(sub))
                {
                    sub.TraceCollection.ClearTzm();
                    return false;
                }
            }
            else if (_sub is ISubMeasurementSafety_ConTzm)
            {
                var sub = _sub as ISubMeasurementSafety_ConTzm;
                // This branch returns false without calling ClearTzm, so anything already written
                // to the condensed safety collection stays in place.
                if (!TraceCommonSafety_Con(sub))
                {
                    return false;
                }
            }
            else if (_sub is ISubMeasurementScopeTzm)
            {
                var sub = _sub as ISubMeasurementScopeTzm;
                if (!TraceCommonScope(sub.TraceCollection))
                {
                    sub.TraceCollection.ClearTzm();
                    return false;
                }
            }
            else if (_sub is ISubMeasurementSpectrumTzm)
            {
                var sub = _sub as ISubMeasurementSpectrumTzm;
                if (!TraceCommonSpectrum(sub.TraceCollection))
                {
                    sub.TraceCollection.ClearTzm();
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads positions 40 to 43: sweep counter, average progress, number of spatial averages
        /// and used-trace count. The count goes into _noOfUsedTraces for the per-trace stage and
        /// sizes the collection through SetMaxCapacity.
        /// </summary>
        private bool TraceCommonLevelRecorder(ITraceCollectionLevelRecorderTzm collectionLevelRecorder)
        {
            uint sweepCounter;
            if (!uint.TryParse(Fields[SweepCounterIndexLevel], out sweepCounter))
            {
                return Failed(SweepCounterIndexLevel);
            }
            collectionLevelRecorder.SweepCounter = sweepCounter;

            long avgProgress;
            if (!long.TryParse(Fields[AVGProgressIndexLevel], out avgProgress))
            {
                return Failed(AVGProgressIndexLevel);
            }
            collectionLevelRecorder.AverageProgress = avgProgress;

            long averageProgressMax;
            if (!long.TryParse(Fields[NoSAVGIndexLevel], out averageProgressMax))
            {
                return Failed(NoSAVGIndexLevel);
            }

            // The collection checks the number of spatial averages. A rejection is reported at
            // that field's own position.
            if (!collectionLevelRecorder.TrySetNumberSpatialAverages(averageProgressMax))
            {
                return Failed(NoSAVGIndexLevel);
            }

            // Parsed straight into the shared field. The per-trace loop later reads exactly this
            // many four-field traces.
            if (!int.TryParse(Fields[NoOfUsedTracesIndexLevel], out _noOfUsedTraces))
            {
                return Failed(NoOfUsedTracesIndexLevel);
            }
            collectionLevelRecorder.SetMaxCapacity(_noOfUsedTraces);

            return true;
        }

        /// <summary>
        /// Reads sweep counter, sweep time, average progress and the number of cell entries at 42
        /// to 45, then one three-field entry per cell, then the used-trace count. Each entry
        /// becomes a TraceCommonLteValueTzm appended to CommonValues. Because the number of entries
        /// varies, the method leaves _offsetLte for TraceSpecificLte.
        /// </summary>
        private bool TraceCommonLte(ISubMeasurementLteTzm aSubMeasurementLte)
        {
            uint sweepCounter;
            long sweepTime;
            long averageProgress;
            int noOfValuesCommon;

            short cellId;
            short noOfAnt;
            bool isSelected;

            int cellIdIndex = CellIdIndexLte;
            int noOfAntIndex = NoOfAntennasIndexLte;
            int isSelectedIndex = IsSelectedIndexLte;
            int noOfUsedTracesIndex = NoOfUsedTracesIndexLte;

            const int commonTracesFieldNum = 3; // number of fields per TraceCommonInfoLteValue varible 

            if (!uint.TryParse(Fields[SweepCounterIndexLte], out sweepCounter))
            {
                return Failed(SweepCounterIndexLte);
            }
            aSubMeasurementLte.TraceCollection.SweepCounter = sweepCounter;

            if (!long.TryParse(Fields[SweepTimeIndexLte], out sweepTime))
            {
                return Failed(SweepTimeIndexLte);
            }
            aSubMeasurementLte.TraceCollection.SweepTime = sweepTime;

            if (!long.TryParse(Fields[AVGProgressIndexLte], out averageProgress))
            {
                return Failed(AVGProgressIndexLte);
            }
            aSubMeasurementLte.TraceCollection.AverageProgress = averageProgress;

            // Plain int parsing, so the entry count must be a whole number without a decimal
            // point.
            if (!int.TryParse(Fields[NoOfValuesCommonIndexLte], out noOfValuesCommon))
            {
                return Failed(NoOfValuesCommonIndexLte);
            }

            _offsetLte = 0;

            if (noOfValuesCommon != 0)
            {
                // Entry i sits at 46 + 3i to 48 + 3i. After the loop, _offsetLte is (n - 1) * 3,
                // and the used-trace count is read at 49 + (n - 1) * 3, which is 46 + 3n. For
                // example, two entries occupy 46 to 51 and the count is at 52.
                for (int i = 0; i < noOfValuesCommon; i++)
                {
                    _offsetLte = i*commonTracesFieldNum;

                    cellIdIndex = CellIdIndexLte + _offsetLte;
                    noOfAntIndex = NoOfAntennasIndexLte + _offsetLte;
                    isSelectedIndex = IsSelectedIndexLte + _offsetLte;
                    noOfUsedTracesIndex = NoOfUsedTracesIndexLte + _offsetLte;

                    if (!short.TryParse(Fields[cellIdIndex], out cellId))
                    {
                        return Failed(cellIdIndex);
                    }
                    // The antenna count is parsed into a short with NumberStyles.Float, so a value
                    // such as 2.0 is accepted.
                    if (!short.TryParse(Fields[noOfAntIndex], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                        out noOfAnt))
                    {
                        return Failed(noOfAntIndex);
                    }
                    if (!ValueConverterDeviceCommunication3006.GetSelected(Fields[isSelectedIndex], out isSelected))
                    {
                        return Failed(isSelectedIndex);
                    }

                    // Cell id, antenna count and selected flag are kept together as one common
                    // value. Entries are appended to CommonValues in reply order.
                    var common = new TraceCommonLteValueTzm(cellId, noOfAnt, isSelected);
                    aSubMeasurementLte.CommonValues.Add(common);
                } 
            }
            else
            {
                // With no entries the offset is -3. The used-trace count is then read at 46,
                // directly after the entry count, and every LTE trace position moves three back.
                _offsetLte = 0 - commonTracesFieldNum;
                noOfUsedTracesIndex = NoOfUsedTracesIndexLte + _offsetLte;
            }
            if (!int.TryParse(Fields[noOfUsedTracesIndex], out _noOfUsedTraces))
            {
                return Failed(noOfUsedTracesIndex);
            }

            // TraceSpecificLte calls SetMaxCapacity again for each trace, with a value derived
            // from that trace's signal count.
            aSubMeasurementLte.TraceCollection.SetMaxCapacity(_noOfUsedTraces);

            return true;
        }

        /// <summary>
        /// Reads positions 43 to 47: sweep counter, sweep time, average progress, number of spatial
        /// averages and used-trace count. The count is stored in _noOfUsedTraces for the per-trace
        /// stage.
        /// </summary>
        private bool TraceCommonSafety(ITraceCollectionSafetyTzm collectionSafety)
        {
            uint sweepCounter;
            long sweepTime;
            long averageProgress;
            long averageProgressMax;
                
            if (!uint.TryParse(Fields[SweepCounterIndexSafety], out sweepCounter))
            {
                return Failed(SweepCounterIndexSafety);
            }
            collectionSafety.SweepCounter = sweepCounter;

            if (!long.TryParse(Fields[SweepTimeIndexSafety], out sweepTime))
            {
                return Failed(SweepTimeIndexSafety);
            }
            collectionSafety.SweepTime = sweepTime;
            

            if (!long.TryParse(Fields[AVGProgressIndexSafety], out averageProgress))
            {
                return Failed(AVGProgressIndexSafety);
            }
            collectionSafety.AverageProgress = averageProgress;


            if (!long.TryParse(Fields[NoSAVGIndexSafety], out averageProgressMax))
            {
                return Failed(NoSAVGIndexSafety);
            }

            // The collection checks the number of spatial averages. A rejection is reported at its
            // position, and the dispatcher then clears the collection.
            if (!collectionSafety.TrySetNumberSpatialAverages(averageProgressMax))
            {
                return Failed(NoSAVGIndexSafety);
            }

            if (!int.TryParse(Fields[NoOfUsedTracesIndexSafety], out _noOfUsedTraces))
            {
                return Failed(NoOfUsedTracesIndexSafety);
            }
            collectionSafety.SetMaxCapacity(_noOfUsedTraces);

            return true;
        }

        /// <summary>
        /// Reads positions 45 to 47: maximum number of values, trigger state and used-trace count.
        /// Scope has no sweep counter or averaging fields in this block.
        /// </summary>
        private bool TraceCommonScope(ITraceCollectionScopeTzm collectionScope)
        {
            int maxNoOfValues;

            if (!int.TryParse(Fields[MaxNoOfValuesIndexScope], out maxNoOfValues))
            {
                return Failed(MaxNoOfValuesIndexScope);
            }
            // The collection checks the maximum number of values. A rejection is reported at that
            // position.
            if (!collectionScope.TrySetMaxNumberOfValues(maxNoOfValues))
            {
                return Failed(MaxNoOfValuesIndexScope);
            }
            TriggerStateTzm triggerState;
            if (!ValueConverterDeviceCommunication3006.GetTriggerState(Fields[TriggerStateIndexScope], out triggerState))
            {
                return Failed(TriggerStateIndexScope);
            }

            collectionScope.Triggerstate = triggerState;

            if (!int.TryParse(Fields[NoOfUsedTracesIndexScope], out _noOfUsedTraces))
            {
                return Failed(NoOfUsedTracesIndexScope);
            }
            collectionScope.SetMaxCapacity(_noOfUsedTraces);

            return true;
        }

        /// <summary>
        /// Reads the fixed fields at 43 to 47, then one five-field entry per common value, then the
        /// used-trace count. Each entry becomes a TraceCommonSafety_ConValueTzm appended to
        /// CommonValues. offsetSafetyCondensed is left for TraceSpecificSafety_Con.
        /// </summary>
        private bool TraceCommonSafety_Con(ISubMeasurementSafety_ConTzm safetyCon)
        {
            offsetSafetyCondensed = 0;
            uint sweepCounter;
            long sweepTime;
            long averageProgress;
            long averageProgressMax;

            if (!uint.TryParse(Fields[SweepCounterIndexSafety_Con], out sweepCounter))
            {
                return Failed(SweepCounterIndexSafety_Con);
            }
            safetyCon.TraceCollection.SweepCounter = sweepCounter;

            if (!long.TryParse(Fields[SweepTimeIndexSafety_Con], out sweepTime))
            {
                return Failed(SweepTimeIndexSafety_Con);
            }
            safetyCon.TraceCollection.SweepTime = sweepTime;


            if (!long.TryParse(Fields[AVGProgressIndexSafety_Con], out averageProgress))
            {
                return Failed(AVGProgressIndexSafety_Con);
            }
            safetyCon.TraceCollection.AverageProgress = averageProgress;


            if (!long.TryParse(Fields[NoSAVGIndexSafety_Con], out averageProgressMax))
            {
                return Failed(NoSAVGIndexSafety_Con);
            }

            if (!safetyCon.TraceCollection.TrySetNumberSpatialAverages(averageProgressMax))
            {
                return Failed(NoSAVGIndexSafety_Con);
            }

            int noOfValuesCommon;
            if (!int.TryParse(Fields[NoOfValuesCommonIndexSafety_Con], out noOfValuesCommon))
            {
                return Failed(NoOfValuesCommonIndexSafety_Con);
            }

            double rbw;
            double fMin;
            double fMax;
            int groupIndex;

            int tabServiceNameIndex, tabRbwIndex, tabFMinIndex, tabFMaxIndex, tabGroupIndexIndex;
            // Each common entry has five fields: service name, RBW, fMin, fMax, group index. After
            // the loop the offset is (n - 1) * 5. With no entries it is -5.
            const int numCommonTraceFields = 5;
            for (int i = 0; i < noOfValuesCommon; i++)
            {
                // Entry i occupies 48 + 5i to 52 + 5i. For two entries that is 48 to 57, and the
                // offset ends at 5.
                offsetSafetyCondensed = i*numCommonTraceFields; 
// try get values +offset because of delivered trace fields
                tabServiceNameIndex = TabServiceNameIndexSafety_Con + offsetSafetyCondensed;
                tabRbwIndex = TabRBWIndexSafety_Con + offsetSafetyCondensed;
                tabFMinIndex = TabFMinIndexSafety_Con + offsetSafetyCondensed;
                tabFMaxIndex = TabFMaxIndexSafety_Con + offsetSafetyCondensed;
                tabGroupIndexIndex = TabGroupIndexIndexSafety_Con + offsetSafetyCondensed;

                // The service name at the entry's first position is not parsed. It is taken as raw
                // text when the entry is built.
                if (!double.TryParse(Fields[tabRbwIndex], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
               out rbw))
                {
                    return Failed(tabRbwIndex);
                }
                if (!double.TryParse(Fields[tabFMinIndex], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
               out fMin))
                {
                    return Failed(tabFMinIndex);
                }
                if (!double.TryParse(Fields[tabFMaxIndex], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
               out fMax))
                {
                    return Failed(tabFMaxIndex);
                }

                if (!int.TryParse(Fields[tabGroupIndexIndex], out groupIndex))
                {
                    return Failed(tabGroupIndexIndex);
                }
                // Service name, RBW, minimum and maximum frequency and group index are kept as one
                // entry, appended to CommonValues in reply order.
                var common = new TraceCommonSafety_ConValueTzm(Fields[tabServiceNameIndex], rbw, fMin, fMax, groupIndex);
                safetyCon.CommonValues.Add(common);
            }
            if (noOfValuesCommon == 0)
            {
                offsetSafetyCondensed = -numCommonTraceFields;
            }

            // The used-trace count sits at 53 + offset, which is 48 + 5n: 48 with no entries, 53
            // with one, 58 with two. A parse failure is reported at the base position 53, without
            // the offset.
            if (!int.TryParse(Fields[NoOfUsedTracesIndexSafety_Con + offsetSafetyCondensed], out _noOfUsedTraces))
            {
                return Failed(NoOfUsedTracesIndexSafety_Con);
            }
            safetyCon.TraceCollection.SetMaxCapacity(_noOfUsedTraces);

            return true;
        }

        /// <summary>
        /// Reads positions 41 to 46: sweep counter, sweep time, average progress, number of spatial
        /// averages, frequency step and used-trace count.
        /// </summary>
        private bool TraceCommonSpectrum(ITraceCollectionSpectrumTzm collectionSpectrum)
        {
            uint sweepCounter;
            if (!uint.TryParse(Fields[SweepCounterIndexSpectrum], out sweepCounter))
            {
                return Failed(SweepCounterIndexSpectrum);
            }
            collectionSpectrum.SweepCounter = sweepCounter;

            long sweepTime;
            if (!long.TryParse(Fields[SweepTimeIndexSpectrum], out sweepTime))
            {
                return Failed(SweepTimeIndexSpectrum);
            }
            collectionSpectrum.SweepTime = sweepTime;

            long avgProgress;
            if (!long.TryParse(Fields[AVGProgressIndexSpectrum], out avgProgress))
            {
                return Failed(AVGProgressIndexSpectrum);
            }
            collectionSpectrum.AverageProgress = avgProgress;

            long averageProgressMax;
            if (!long.TryParse(Fields[NoSAVGIndexSpectrum], out averageProgressMax))
            {
                return Failed(NoSAVGIndexSpectrum);
            }

            if (!collectionSpectrum.TrySetNumberSpatialAverages(averageProgressMax))
            {
                return Failed(NoSAVGIndexSpectrum);
            }

            double df;
            if (
                !double.TryParse(Fields[DfIndexSpectrum], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,
                out df))
            {
                return Failed(DfIndexSpectrum);
            }
            // The frequency step goes through a checking setter. A rejection is reported at its
            // position, and the dispatcher then clears the collection.
            if (!collectionSpectrum.TrySetDeltaFrequency(df))
            {
                return Failed(DfIndexSpectrum);
            }

            if (!int.TryParse(Fields[NoOfUsedTracesIndexSpectrum], out _noOfUsedTraces))
            {
                return Failed(NoOfUsedTracesIndexSpectrum);
            }
            collectionSpectrum.SetMaxCapacity(_noOfUsedTraces);
            return true;
        }

        /// <summary>
        /// Reads positions 42 to 45: sweep counter, sweep time, average progress and used-trace
        /// count. The count is stored in _noOfUsedTraces and sizes the collection.
        /// </summary>
        private bool TraceCommonUmts(ITraceCollectionUmtsTzm collectionUmts)
        {
            long sweepTime;
            uint sweepCounter;

            if (!uint.TryParse(Fields[SweepCounterIndexUmts], out sweepCounter))
            {
                return Failed(SweepCounterIndexUmts);
            }
            collectionUmts.SweepCounter = sweepCounter;

            if (!long.TryParse(Fields[SweepTimeIndexUmts], out sweepTime))
            {
                return Failed(SweepTimeIndexUmts);
            }
            collectionUmts.SweepTime = sweepTime;

            long avgProgress;
            if (!long.TryParse(Fields[AVGProgressIndexUmts], out avgProgress))
            {
                return Failed(AVGProgressIndexUmts);
            }
            collectionUmts.AverageProgress = avgProgress;

            if (!int.TryParse(Fields[NoOfUsedTracesIndexUmts], out _noOfUsedTraces))
            {
                return Failed(NoOfUsedTracesIndexUmts);
            }
            collectionUmts.SetMaxCapacity(_noOfUsedTraces);
            return true;
        }

        #region SetTraceSpecific

        /// <summary>
        /// Runs the per-trace parser for the interface that matched, checking the seven kinds in
        /// the same order as SetTraceCommon. Unlike that stage, it clears nothing on failure, so
        /// traces added before the failing one stay in the collection.
        /// </summary>
        private bool SetTraceSpecific()
        {
            if (_sub is ISubMeasurementSafetyTzm)
            {
                var sub = _sub as ISubMeasurementSafetyTzm;
                if (!TraceSpecificSafety(sub))
                {
                    return false;
                }
            }
            else if (_sub is ISubMeasurementUmtsTzm)
            {
                var sub = _sub as ISubMeasurementUmtsTzm;
                if (!TraceSpecificUmts(sub))
                {
                    return false;
                }
            }
            else if (_sub is ISubMeasurementLevelRecorderTzm)
            {
                var sub = _sub as ISubMeasurementLevelRecorderTzm;
                if (!TraceSpecificLevelRecorder(sub))
                {
                    return false;
                }
            }
            else if (_sub is ISubMeasurementLteTzm)
            {
                var sub = _sub as ISubMeasurementLteTzm;
                if (!TraceSpecificLte(sub))
                {
                    return false;
                }
            }
            else if (_sub is ISubMeasurementSafety_ConTzm)
            {
                var sub = _sub as ISubMeasurementSafety_ConTzm;
                if (!TraceSpecificSafety_Con(sub))
                {
                    return false;
                }
            }
            else if (_sub is ISubMeasurementScopeTzm)
            {
                var sub = _sub as ISubMeasurementScopeTzm;
                if (!TraceSpecificScope(sub))
                {
                    return false;
                }
            }
            else if (_sub is ISubMeasurementSpectrumTzm)
            {
                var sub = _sub as ISubMeasurementSpectrumTzm;
                if (!TraceSpecificSpectrum(sub))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each of the _noOfUsedTraces traces is four consecutive fields starting at 44: type,
        /// overdriven, noise flag and a single value. For two traces the fields used are 44 to 51.
        /// Fields after the last trace are not checked.
        /// </summary>
        private bool TraceSpecificLevelRecorder(ISubMeasurementLevelRecorderTzm levelRecorder)
        {
            int typeIndex = TraceIndexLevel;
            int ovrIndex = OverdrivenIndexLevel;
            int noiseFlagIndex = LRValueNoiseFlagIndexLevel;
            int lrvalueIndex = LRValueIndexLevel;

            // maxIndex is the stride between traces, not an upper bound: trace i starts at 44 +
            // 4i.
            const int maxIndex = 4;

            TraceType type;
            bool ovr;
            NoiseFlagsTzm noiseFlag;
            float lrValue;

            // With a used-trace count of zero or less the loop does not run, and the collection
            // gets no traces.
            for (int i = 0; i < _noOfUsedTraces; i++)
            {
                if (!ValueConverterDeviceCommunication3006.GetTrace(Fields[typeIndex + i*maxIndex], out type))
                {
                    return Failed(typeIndex + i*maxIndex);
                }
                if (!ValueConverterDeviceCommunication3006.GetOverdriven(Fields[ovrIndex + i*maxIndex], out ovr))
                {
                    return Failed(ovrIndex + i*maxIndex);
                }

                // The trace is created before its value is parsed, but it is only added to the
                // collection after the value is accepted.
                ITraceLevelRecorderTzm trace = new TraceLevelRecorderAlritra(type, ovr);
                if (!ValueConverterDeviceCommunication3006.GetNoiseFlag(Fields[noiseFlagIndex + i*maxIndex], out noiseFlag))
                {
                    return Failed(noiseFlagIndex + i*maxIndex);
                }
                if (!float.TryParse(Fields[lrvalueIndex + i*maxIndex], NumberStyles.Float,
                    CommunicationFormatProvider.NumberFormatProvider, out lrValue))
                {
                    return Failed(lrvalueIndex + i*maxIndex);
                }
                // A value rejected by the trace is reported at its noise flag position.
                if (!trace.TryAddValue(new TraceLevelRecorderValueTzm(lrValue, noiseFlag)))
                {
                    return Failed(noiseFlagIndex + i*maxIndex);
                }
                levelRecorder.TraceCollection.AddTrace(trace);
            }


            return true;
        }

        /// <summary>
        /// Walks variable-length LTE traces. Each trace has a five-field header (type, overdriven,
        /// analog total, analog noise flag, signal count), then one block per signal: signal type,
        /// selected, total, value count and that many single-field values. Each signal becomes its
        /// own TraceLteTzm, so one trace in the reply can produce several collection entries.
        /// </summary>
        private bool TraceSpecificLte(ISubMeasurementLteTzm aSubMeasurementLte)
        {
            // Every position is shifted by _offsetLte from the common stage. With one cell entry
            // the offset is 0 and the first trace type is at 50; with none it is at 47.
            int typeIndex = TraceIndexLte + _offsetLte;
            int ovrIndex = OverdrivenIndexLte + _offsetLte;
            int analogTotalIndex = AnalogIndexLte + _offsetLte;
            int analogNoiseFlagIndex = AnalogNoiseFlagIndexLte + _offsetLte;

            int noOfSignalsUsedIndex = NoOfSignalsUsedIndexLte + _offsetLte;
            int signalTypeIndex = SignalTypeIndexLte + _offsetLte;
            int signalSelIndex = SignalSelectedIndexLte + _offsetLte;
            int totalIndex = TotalIndexLte + _offsetLte;
            int noOfValsIndex = NoOfValuesIndexLte + _offsetLte;
            int ltsValsIndex = LtsValuesIndexLte + _offsetLte;
            
            TraceType type, tempType;
            bool ovr;
            bool sigSel;

            float tempAnalogOrTotal;
            float globalTotal;
            float tempTotal;

            NoiseFlagsTzm noiseFlag;
            int noOfValues = 0;
            SignalType signalType;

            // offsetType is the four-field signal header, offsetValue the width of one value, and
            // offsetLast the five-field trace header.
            int offsetType = 4;
            int offsetValue = 1;
            int offsetLast = 5;

            // Once a trace whose type is StdLte has been added, later signals and traces are still
            // parsed and checked, but are no longer added to the collection.
            bool analogUsed = false;

            ITraceLteTzm trace = null;
            TraceType tracetypeCopy;

            // Unlike the other modes, all positions are advanced at the end of each pass rather
            // than computed from i. Each trace's length depends on the value counts of its own
            // signals.
            for (int i = 0; i < _noOfUsedTraces; i++)
            {
                if (ValueConverterDeviceCommunication3006.GetTrace(Fields[typeIndex], out type))
                {
                    tracetypeCopy = type;
                }
                else
                {
                    return Failed(typeIndex);
                }
                if (!ValueConverterDeviceCommunication3006.GetOverdriven(Fields[ovrIndex], out ovr))
                {
                    return Failed(ovrIndex);
                }

                if (!float.TryParse(Fields[analogTotalIndex], NumberStyles.Float,
                    CommunicationFormatProvider.NumberFormatProvider, out globalTotal))
                {
                    return Failed(analogTotalIndex);
                }
                if (!ValueConverterDeviceCommunication3006.GetNoiseFlag(Fields[analogNoiseFlagIndex], out noiseFlag))
                {
                    return Failed(analogNoiseFlagIndex);
                }

                int tempNoOfSignals;

                if (!Int32.TryParse(Fields[noOfSignalsUsedIndex], out tempNoOfSignals))
                {
                    return Failed(noOfSignalsUsedIndex);
                }

                // NoOfSignals is overwritten for each trace, so after the loop it holds the last
                // trace's signal count.
                aSubMeasurementLte.NoOfSignals = tempNoOfSignals;

                // Capacity is recomputed for each trace from that trace's signal count, with one
                // extra slot when the type is STD. For example, 2 traces with 3 signals and type
                // STD give 2 * 3 + 1 = 7.
                if (type == TraceType.STD)
                {
                    aSubMeasurementLte.TraceCollection.SetMaxCapacity(_noOfUsedTraces * tempNoOfSignals + 1);
                }
                else // !STD_LTE used as normal trace
                {
                    aSubMeasurementLte.TraceCollection.SetMaxCapacity(_noOfUsedTraces*tempNoOfSignals);
                }
                // Each signal block is read at the current signal positions, which the end of this
                // loop moves past the block's values.
                for (int j = 0; j < tempNoOfSignals; j++)
                {
                    if (!ValueConverterDeviceCommunication3006.GetSignalType(Fields[signalTypeIndex], out signalType))
                    {
                        return Failed(signalTypeIndex);
                    }
                    if (!ValueConverterDeviceCommunication3006.GetSignalSelected(Fields[signalSelIndex], out sigSel))
                    {
                        return Failed(signalSelIndex);
                    }
                    if (!float.TryParse(Fields[totalIndex], NumberStyles.Float,
                        CommunicationFormatProvider.NumberFormatProvider, out tempAnalogOrTotal))
                    {
                        return Failed(totalIndex);
                    }
                    if (!int.TryParse(Fields[noOfValsIndex], out noOfValues))
                    {
                        return Failed(noOfValsIndex);
                    }
                    // A negative value count would move the following positions backwards, so it
                    // is rejected.
                    if (noOfValues < 0)
                    {
                        return Failed(noOfValsIndex);
                    }

                    // The trace type is resolved against each signal's type, so signals of one
                    // trace may be stored with different trace types.
                    tempType = TraceTypeAccess.GetResolvedTraceType(tracetypeCopy, signalType);

                    // Every signal trace carries the trace-level analog total and noise flag as a
                    // pair, as well as its own total, signal type and selected flag.
                    trace = new TraceLteTzm(tempType, ovr, tempAnalogOrTotal, new Value_NoiseFlag_Pair(globalTotal, noiseFlag), signalType, sigSel);
                    trace.SetMaxCapacity(noOfValues);

                    // Values are single consecutive fields, so value k of the current signal sits
                    // at ltsValsIndex + k.
                    for (int k = 0; k < noOfValues; k++)
                    {
                        if (!float.TryParse(Fields[ltsValsIndex + 1*k], NumberStyles.Float,
                            CommunicationFormatProvider.NumberFormatProvider, out tempTotal))
                        {
                            return Failed(ltsValsIndex + 1*k);
                        }
                        trace.TraceValues.Add(new TraceLteValueTzm(tempTotal));
                    }

                    // The StdLte check comes after this add, so the StdLte trace itself is still
                    // added and only the ones after it are skipped.
                    if (!analogUsed)
                    {
                        aSubMeasurementLte.TraceCollection.Traces.Add(trace);
                    }

                    if (trace.Tracetype == TraceType.StdLte)
                    {
                        analogUsed = true;
                    }

                    // 4 fields signalDefinition+signalSelected+total+noOfVals, followed by the values
                    signalTypeIndex += offsetType + noOfValues * offsetValue;
                    // For a signal with 3 values, every signal position moves by 4 + 3 * 1 = 7,
                    // which lands on the next signal's type field.
                    signalSelIndex += offsetType + noOfValues * offsetValue;
                    totalIndex += offsetType + noOfValues * offsetValue;
                    noOfValsIndex += offsetType + noOfValues * offsetValue;
                    ltsValsIndex += offsetType + noOfValues * offsetValue;
                }
                // Jump from this trace's header to the next trace's header: all signal blocks plus
                // the five header fields. For example, with 2 signals of 3 values each,
                // valuesInOneTrace = 2 * (3 + 4) = 14, so the next trace type sits 19 fields
                // further on. The stride is the distance the signal indices moved over all signal
                // blocks of the trace.
                int valuesInOneTrace = signalTypeIndex - typeIndex - offsetLast;
                typeIndex = typeIndex + valuesInOneTrace + offsetLast;
                ovrIndex = ovrIndex + valuesInOneTrace + offsetLast;
                analogTotalIndex = analogTotalIndex + valuesInOneTrace + offsetLast;
                analogNoiseFlagIndex = analogNoiseFlagIndex + valuesInOneTrace + offsetLast;
                noOfSignalsUsedIndex = noOfSignalsUsedIndex + valuesInOneTrace + offsetLast;
                // Signal positions skip the next trace's five header fields, so they point at that
                // trace's first signal block.
                signalTypeIndex += offsetLast;
                signalSelIndex += offsetLast;
                totalIndex += offsetLast;
                noOfValsIndex += offsetLast;
                ltsValsIndex += offsetLast;
            }
            return true;
        }

        /// <summary>
        /// Each trace is a seven-field header (type, overdriven, total, total noise flag, others,
        /// others noise flag, value count) followed by six fields per value. Every trace must
        /// report the same value count. After the last trace exactly one more field must remain, or
        /// the method returns false.
        /// </summary>
        private bool TraceSpecificSafety(ISubMeasurementSafetyTzm safety)
        {
            int typeIndex = TraceIndexSafety;
            int ovrIndex = OverdrivenIndexSafety;
            int totalIndex = TotalValueIndexSafety;
            int totalNoiseFlagIndex = TotalNoiseFlagIndexSafety;
            int othersIndex = OthersValueIndexSafety;
            int othersNoiseFlagIndex = OtherNoiseFlagIndexSafety;
            int noOfValuesIndex = NoOfValuesIndexSafety;
            int tabServiceNameIndex = TabServiceNameIndexSafety;
            int tabRBWIndex = TabRBWIndexSafety;
            int tabFMinIndex = TabFMinIndexSafety;
            int tabFmaxIndex = TabFMaxIndexSafety;
            int safetyValueIndex = SafetyValueIndexSafety;
            int tabNoiseFlagIndex = TabNoiseFlagIndexSafety;

            TraceType type;
            bool ovr;
            float totalValue, othersValue, safetyValue;
            double tabFMaxCond, tabFMinCond, tabRBWCond;
            NoiseFlagsTzm totalNoiseFlag, othersNoiseFlag, tabNoiseFlag;
            // -1 means no trace has been read yet. The first trace's count becomes the value every
            // later trace must match, and a real count of -1 is rejected below.
            int noOfValues = -1;
            string tabServiceName;
            int offsetSafetyValues = 7; // fieldsBeforeTrace+1 TraceType and 6 other values
            int offsetTabValues = 6; //tabServiceName, tabRBW, tabFMin, tabFMax, safetyValue tabNoiseFlag
            int offsetLast = 0;


            // Each pass reads one trace and then moves every position by that trace's stride.
            for (int i = 0; i < _noOfUsedTraces; i++)
            {
                // try to get all information before tab values begin
                if (!ValueConverterDeviceCommunication3006.GetTrace(Fields[typeIndex], out type))
                {
                    return Failed(typeIndex);
                }
                if (!ValueConverterDeviceCommunication3006.GetOverdriven(Fields[ovrIndex], out ovr))
                {
                    return Failed(ovrIndex);
                }
                if (!float.TryParse(Fields[totalIndex], NumberStyles.Float,
                    CommunicationFormatProvider.NumberFormatProvider, out totalValue))
                {
                    return Failed(totalIndex);
                }
                if (!ValueConverterDeviceCommunication3006.GetNoiseFlag(Fields[totalNoiseFlagIndex], out totalNoiseFlag))
                {
                    return Failed(totalNoiseFlagIndex);
                }
                if (!float.TryParse(Fields[othersIndex], NumberStyles.Float,
                    CommunicationFormatProvider.NumberFormatProvider, out othersValue))
                {
                    return Failed(othersIndex);
                }
                if (!ValueConverterDeviceCommunication3006.GetNoiseFlag(Fields[othersNoiseFlagIndex], out othersNoiseFlag))
                {
                    return Failed(othersNoiseFlagIndex);
                }

                int innerNoOfValues; // necessary for check if NoOfValues is same like setup
                if (!int.TryParse(Fields[noOfValuesIndex], out innerNoOfValues))
                {
                    return Failed(noOfValuesIndex);
                }

                // With counts 4 and 5 for two traces, the second trace fails at its own count
                // position.
                if (noOfValues == -1)
                {
                    noOfValues = innerNoOfValues;
                } // first save indicates how many values will be in one trace
                else
                {
                    if (noOfValues != innerNoOfValues)
                    {
                        return Failed(noOfValuesIndex);
                    }
                    noOfValues = innerNoOfValues;
                }
                // Negative counts are rejected before they can be used as a capacity or a stride.
                if (noOfValues < 0)
                {
                    return Failed(noOfValuesIndex);
                }

                // The trace checks the total and others pairs. A rejection is reported at the
                // value position of the pair.
                ITraceSafetyTzm sValues = new TraceSafetyTzm(type, ovr);
                if (!sValues.TrySetTotalValue(totalValue, totalNoiseFlag))
                {
                    return Failed(totalIndex);
                }
                if (!sValues.TrySetOthersValue(othersValue, othersNoiseFlag))
                {
                    return Failed(othersIndex);
                }

                // The trace is sized for exactly the reported count before its values are added.
                sValues.SetMaxCapacity(noOfValues);

                // for each trace * noOfValues per trace
                for (int j = 0; j < noOfValues; j++)
                {
                    // Within a value block the order is safety value, noise flag, service name,
                    // RBW, minimum frequency and maximum frequency. Value j of the first trace
                    // therefore starts at 55 + 6j.
                    if (
                        !float.TryParse(Fields[safetyValueIndex + j*offsetTabValues], NumberStyles.Float,
                            CommunicationFormatProvider.NumberFormatProvider, out safetyValue))
                    {
                        return Failed(safetyValueIndex + j*offsetTabValues);
                    }
                    if (
                        !ValueConverterDeviceCommunication3006.GetNoiseFlag(Fields[tabNoiseFlagIndex + j*offsetTabValues],
                            out tabNoiseFlag))
                    {
                        return Failed(tabNoiseFlagIndex + j*offsetTabValues);
                    }
                    // The service name is taken as raw text, without a check.
                    tabServiceName = Fields[tabServiceNameIndex + j*offsetTabValues];
                    if (
                        !double.TryParse(Fields[tabRBWIndex + j*offsetTabValues], NumberStyles.Float,
                            CommunicationFormatProvider.NumberFormatProvider, out tabRBWCond))
                    {
                        return Failed(tabRBWIndex + j*offsetTabValues);
                    }
                    if (
                        !double.TryParse(Fields[tabFMinIndex + j*offsetTabValues], NumberStyles.Float,
                            CommunicationFormatProvider.NumberFormatProvider, out tabFMinCond))
                    {
                        return Failed(tabFMinIndex + j*offsetTabValues);
                    }
                    if (
                        !double.TryParse(Fields[tabFmaxIndex + j*offsetTabValues], NumberStyles.Float,
                            CommunicationFormatProvider.NumberFormatProvider, out tabFMaxCond))
                    {
                        return Failed(tabFmaxIndex + j*offsetTabValues);
                    }

                    sValues.TraceValues.Add(new TraceSafetyValueTzm(safetyValue, tabNoiseFlag, tabServiceName, tabRBWCond, tabFMinCond, tabFMaxCond));
                }
                // offset incrementor for next trace if any available
                offsetLast = offsetSafetyValues + noOfValues*offsetTabValues;

                // The stride is 7 + 6 * count. With 2 values per trace, the next trace starts 19
                // fields later, at 67 after a first trace at 48.
                typeIndex += offsetLast;
                ovrIndex += offsetLast;
                totalIndex += offsetLast;
                totalNoiseFlagIndex += offsetLast;
                othersIndex += offsetLast;
                othersNoiseFlagIndex += offsetLast;
                noOfValuesIndex += offsetLast;
                tabServiceNameIndex += offsetLast;
                tabRBWIndex += offsetLast;
                tabFMinIndex += offsetLast;
                tabFmaxIndex += offsetLast;
                safetyValueIndex += offsetLast;
                tabNoiseFlagIndex += offsetLast;

                // The trace is added only after all its values parsed. A failure inside a trace
                // leaves the earlier traces in the collection.
                safety.TraceCollection.Traces.Add(sValues);
            }
            // typeIndex now points one past the last trace. With one trace of two values it is 67,
            // so the reply must have 68 fields: the trace ends at 66 and one further field
            // follows. Zero traces require 49 fields. A mismatch returns false without calling
            // Failed.
            if (Fields.Length != typeIndex + 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Has the same seven-field header as plain safety, but each value has only three fields:
        /// safety value, noise flag and group name. All traces must share one value count. There is
        /// no check on the total number of fields.
        /// </summary>
        private bool TraceSpecificSafety_Con(ISubMeasurementSafety_ConTzm safetyCon)
        {
            // Positions are shifted by offsetSafetyCondensed, so the first trace type is at 49 +
            // 5n for n common entries: 49 with none, 54 with one.
            int typeIndex = TraceIndexSafety_Con + offsetSafetyCondensed;
            int ovrIndex = OverdrivenIndexSafety_Con + offsetSafetyCondensed;
            int totalIndex = TotalValueIndexSafety_Con + offsetSafetyCondensed;
            int totalNoiseFlagIndex = TotalNoiseFlagIndexSafety_Con + offsetSafetyCondensed;
            int othersIndex = OthersValueIndexSafety_Con + offsetSafetyCondensed;
            int othersNoiseFlagIndex = OtherNoiseFlagIndexSafety_Con + offsetSafetyCondensed;
            int noOfValuesIndex = NoOfValuesIndexSafety_Con + offsetSafetyCondensed;
            int safetyValueIndex = SafetyValueIndexSafety_Con + offsetSafetyCondensed;
            int tabNoiseFlagIndex = TabNoiseFlagIndexSafety_Con + offsetSafetyCondensed;
            int tabGroupNameIndex = TabGroupNameIndexSafety_Con + offsetSafetyCondensed;

            TraceType type;
            bool ovr;
            float totalValue, othersValue, safetyValue;
            NoiseFlagsTzm totalNoiseFlag, othersNoiseFlag, tabNoiseFlag;
            int noOfValues = -1;
            string tabGroupName;

            int offsetSafetyCondensedTrace = 7; // fieldsBeforeTrace+1 TraceType and 6 other values
            int offsetTabValues = 3;
            
            for (int i = 0; i < _noOfUsedTraces; i++)
            {
                // try to get all information before tab values begin
                if (!ValueConverterDeviceCommunication3006.GetTrace(Fields[typeIndex], out type))
                {
                    return Failed(typeIndex);
                }
                if (!ValueConverterDeviceCommunication3006.GetOverdriven(Fields[ovrIndex], out ovr))
                {
                    return Failed(ovrIndex);
                }
                if (!float.TryParse(Fields[totalIndex], NumberStyles.Float,
                    CommunicationFormatProvider.NumberFormatProvider, out totalValue))
                {
                    return Failed(totalIndex);
                }
                if (!ValueConverterDeviceCommunication3006.GetNoiseFlag(Fields[totalNoiseFlagIndex], out totalNoiseFlag))
                {
                    return Failed(totalNoiseFlagIndex);
                }
                if (!float.TryParse(Fields[othersIndex], NumberStyles.Float,
                    CommunicationFormatProvider.NumberFormatProvider, out othersValue))
                {
                    return Failed(othersIndex);
                }
                if (!ValueConverterDeviceCommunication3006.GetNoiseFlag(Fields[othersNoiseFlagIndex], out othersNoiseFlag))
                {
                    return Failed(othersNoiseFlagIndex);
                }

                int innerNoOfValues; // necessary for check if NoOfValues is same like setup
                if (!int.TryParse(Fields[noOfValuesIndex], out innerNoOfValues))
                {
                    return Failed(noOfValuesIndex);
                }

                if (noOfValues == -1)
                {
                    noOfValues = innerNoOfValues;
                } // first save indicates how many values will be in one trace
                else
                {
                    if (noOfValues != innerNoOfValues)
                    {
                        return Failed(noOfValuesIndex);
                    }
                    noOfValues = innerNoOfValues;
                }
                if (noOfValues < 0)
                {
                    return Failed(noOfValuesIndex);
                }

                // Here rejected total and others pairs are reported at their noise flag positions.
                ITraceSafety_ConTzm sValues = new TraceSafety_ConTzm(type, ovr);
                if (!sValues.TrySetTotalValue(totalValue, totalNoiseFlag))
                {
                    return Failed(totalNoiseFlagIndex);
                }
                if (!sValues.TrySetOthersValue(othersValue, othersNoiseFlag))
                {
                    return Failed(othersNoiseFlagIndex);
                }

                sValues.SetMaxCapacity(noOfValues);

                // for each trace * noOfValues per trace
                for (int j = 0; j < noOfValues; j++)
                {
                    // Failures inside the value loop are reported at the first value's position,
                    // whatever j is.
                    if (
                        !float.TryParse(Fields[safetyValueIndex + j*offsetTabValues], NumberStyles.Float,
                            CommunicationFormatProvider.NumberFormatProvider, out safetyValue))
                    {
                        return Failed(safetyValueIndex);
                    }
                    if (
                        !ValueConverterDeviceCommunication3006.GetNoiseFlag(Fields[tabNoiseFlagIndex + j*offsetTabValues],
                            out tabNoiseFlag))
                    {
                        return Failed(tabNoiseFlagIndex);
                    }
                    // The group name is taken as raw text, without a check.
                    tabGroupName = Fields[tabGroupNameIndex + j*offsetTabValues];
                    sValues.TraceValues.Add(new TraceSafety_ConValueTzm(safetyValue, tabNoiseFlag, tabGroupName));
                }
                // offset incrementor for next trace if any available
             
                int offsetLast = offsetSafetyCondensedTrace + noOfValues * offsetTabValues;

                // The stride is 7 + 3 * count. With two values per trace, the next trace starts 13
                // fields later.
                typeIndex += offsetLast;
                ovrIndex += offsetLast;
                totalIndex += offsetLast;
                totalNoiseFlagIndex += offsetLast;
                othersIndex += offsetLast;
                othersNoiseFlagIndex += offsetLast;
                noOfValuesIndex += offsetLast;
                safetyValueIndex += offsetLast;
                tabNoiseFlagIndex += offsetLast;
                tabGroupNameIndex += offsetLast;

                safetyCon.TraceCollection.Traces.Add(sValues);
            }
            return true;
        }

        /// <summary>
        /// Each trace is type, overdriven, value count and one field per value, starting at 48. All
        /// traces must have the same count. After the traces, AdditionalDataScope reads a trailing
        /// list that starts where the next trace would have begun.
        /// </summary>
        private bool TraceSpecificScope(ISubMeasurementScopeTzm scope)
        {
            int typeIndex = TraceIndexScope;
            int ovrIndex = OverdrivenIndexScope;
            int noOfValuesIndex = NoOfValuesIndexScope;
            int ScopeValueIndex = ScopeValueIndexScope;

            TraceType type;
            bool ovr;
            int noOfValues = -1;
            float scopeValue;
            int offsetTrace = 3;
            int offsetLast = 0;

            for (int i = 0; i < _noOfUsedTraces; i++)
            {
                if (!ValueConverterDeviceCommunication3006.GetTrace(Fields[typeIndex], out type))
                {
                    return Failed(typeIndex);
                }
                if (!ValueConverterDeviceCommunication3006.GetOverdriven(Fields[ovrIndex], out ovr))
                {
                    return Failed(ovrIndex);
                }
                int innerNoOfValues;
                if (!int.TryParse(Fields[noOfValuesIndex], out innerNoOfValues))
                {
                    return Failed(noOfValuesIndex);
                }

                // The first trace fixes the value count, and later traces must repeat it exactly
                // or fail at their count position.
                if (noOfValues == -1)
                {
                    noOfValues = innerNoOfValues;
                } // first save indicates how many values will be in one trace
                else
                {
                    if (noOfValues != innerNoOfValues)
                    {
                        return Failed(noOfValuesIndex);
                    }
                    noOfValues = innerNoOfValues;
                }
                if (noOfValues < 0)
                {
                    return Failed(noOfValuesIndex);
                }

                ITraceScopeTzm sValues = new TraceScopeTzm(type, ovr);
                sValues.SetMaxCapacity(noOfValues);

                for (int j = 0; j < noOfValues; j++)
                {
                    if (!float.TryParse(Fields[ScopeValueIndex + j], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out scopeValue))
                    {
                        return Failed(ScopeValueIndex + j);
                    }
                    sValues.TraceValues.Add(new TraceScopeValueTzm(scopeValue));
                }

                // The stride is 3 + count. Two traces of four values move typeIndex from 48 to 55
                // and then to 62.
                offsetLast = offsetTrace + noOfValues;

                typeIndex += offsetLast;
                ovrIndex += offsetLast;
                noOfValuesIndex += offsetLast;
                ScopeValueIndex += offsetLast;

                scope.TraceCollection.Traces.Add(sValues);
            }
            // typeIndex now points at the first field after the traces, which holds the count of
            // additional overdriven flags.
            if (!AdditionalDataScope(scope, typeIndex))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a count at indexBegin and that many flag fields right after it, passing each to
        /// the scope's TryAddAdditionalOverdrivenData. With indexBegin 62 and a count of 3, the
        /// flags are read at 63, 64 and 65. A negative count fails, and zero adds nothing.
        /// </summary>
        private bool AdditionalDataScope(ISubMeasurementScopeTzm scope, int indexBegin)
        {
            int noOfAdditionalValuesIndex = indexBegin;
            int addDataIndex = indexBegin+1;

            int noOfAddditionalOverdrivenValues;
            if (!Int32.TryParse(Fields[noOfAdditionalValuesIndex], out noOfAddditionalOverdrivenValues))
            {
                return Failed(noOfAdditionalValuesIndex);
            }
            if (noOfAddditionalOverdrivenValues < 0)
            {
                return Failed(noOfAdditionalValuesIndex);
            }

            bool addData;
            // Each flag is converted and added before the next is read. A failure keeps the flags
            // already added and reports the current position.
            for (int i = 0; i < noOfAddditionalOverdrivenValues; i++)
            {
                if (!ValueConverterDeviceCommunication3006.GetAdditionalData(Fields[addDataIndex + i], out addData))
                {
                    return Failed(addDataIndex + i);
                }
                if (!scope.TryAddAdditionalOverdrivenData(addData))
                {
                    return Failed(addDataIndex + i);
                }
            }

            return true;
        }

        /// <summary>
        /// Each trace is type, overdriven, value count and single-field values, starting at 47, and
        /// all traces must share the count. After the traces exactly one field must remain, as in
        /// the safety check.
        /// </summary>
        private bool TraceSpecificSpectrum(ISubMeasurementSpectrumTzm spectrum)
        {
            int typeIndex = TraceIndexSpectrum;
            int ovrIndex = OverdrivenIndexSpectrum;
            int noOfValueIndex = NoOfValuesIndexSpectrum;
            int specIndex = SpectrumValueIndexSpectrum;

            TraceType type;
            
            int noOfValues = -1;
            float specValue;
            int offsetTrace = 3;
            int offsetLast = 0;

            bool ovr;

            for (int i = 0; i < _noOfUsedTraces; i++)
            {
                if (!ValueConverterDeviceCommunication3006.GetTrace(Fields[typeIndex], out type))
                {
                    return Failed(typeIndex);
                }
                if (!ValueConverterDeviceCommunication3006.GetOverdriven(Fields[ovrIndex], out ovr))
                {
                    return Failed(ovrIndex);
                }
                int innerNoOfValues;
                if (!int.TryParse(Fields[noOfValueIndex], out innerNoOfValues))
                {
                    return Failed(noOfValueIndex);
                }

                if (noOfValues == -1)
                {
                    noOfValues = innerNoOfValues;
                } // first save indicates how many values will be in one trace
                else
                {
                    if (noOfValues != innerNoOfValues)
                    {
                        return Failed(noOfValueIndex);
                    }
                    noOfValues = innerNoOfValues;
                }
                if (noOfValues < 0)
                {
                    return Failed(noOfValueIndex);
                }

                ITraceSpectrumTzm sValues = new TraceSpectrumTzm(type, ovr);
                sValues.SetMaxCapacity(noOfValues);

                for (int j = 0; j < noOfValues; j++)
                {
                    if (!float.TryParse(Fields[specIndex + j], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out specValue))
                    {
                        return Failed(specIndex + j);
                    }
                    sValues.TraceValues.Add(new TraceSpectrumValueTzm(specValue));
                }

                // The stride is 3 + count. One trace of 100 values moves typeIndex from 47 to 150
                // and specIndex from 50 to 153.
                offsetLast = offsetTrace + noOfValues;

                typeIndex += offsetLast;
                ovrIndex += offsetLast;
                noOfValueIndex += offsetLast;
                specIndex += offsetLast;

                spectrum.TraceCollection.Traces.Add(sValues);
            }
            // specIndex minus 3 is where a next trace type would be. With one trace of 100 values
            // the reply must hold 151 fields: the values end at 149 and one further field sits at
            // 150. A mismatch returns false without calling Failed.
            if (Fields.Length != specIndex - offsetTrace + 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each trace is a six-field header (type, overdriven, total, analog, analog noise flag,
        /// value count) followed by three fields per value: code, value and selected flag. Unlike
        /// safety, scope and spectrum, traces may have different value counts, and there is no
        /// final check on the number of fields.
        /// </summary>
        private bool TraceSpecificUmts(ISubMeasurementUmtsTzm umts)
        {
            int typeIndex = TraceIndexUmts;
            int ovrIndex = OverdrivenIndexUmts;
            int totalIndex = TotalIndexUmts;
            int analogIndex = AnalogIndexUmts;
            int analogNoiseFlagIndex = AnalogNoiseFlagIndexUmts;
            int noOfValuesIndex = NoOfValuesIndexUmts;
            int umtsCodeIndex = UMTSCodeIndexUmts;
            int umtsValueIndex = UMTSValueIndexUmts;
            int umtsselectedIndex = UMTSSelectedIndexUmts;

            TraceType type;
            bool ovr;
            int noOfValues;
            float total, analog;
            NoiseFlagsTzm analogNoiseFlag;
            short umtsCode;
            float umtsValue;
            bool umtsSelected;

            // fieldsBeforeTrace is the six-field header and offsetFieldsPerTrace the three fields
            // of each value. Value j of the first trace therefore starts at 52 + 3j.
            const int fieldsBeforeTrace = 6;
            const int offsetFieldsPerTrace = 3;

            for (int i = 0; i < _noOfUsedTraces; i++)
            {
                if (!ValueConverterDeviceCommunication3006.GetTrace(Fields[typeIndex], out type))
                {
                    return Failed(typeIndex);
                }
                if (!ValueConverterDeviceCommunication3006.GetOverdriven(Fields[ovrIndex], out ovr))
                {
                    return Failed(ovrIndex);
                }
                if (!float.TryParse(Fields[totalIndex], NumberStyles.Float,
                    CommunicationFormatProvider.NumberFormatProvider, out total))
                {
                    return Failed(totalIndex);
                }
                if (!float.TryParse(Fields[analogIndex], NumberStyles.Float,
                    CommunicationFormatProvider.NumberFormatProvider, out analog))
                {
                    return Failed(analogIndex);
                }
                if (!ValueConverterDeviceCommunication3006.GetNoiseFlag(Fields[analogNoiseFlagIndex], out analogNoiseFlag))
                {
                    return Failed(analogNoiseFlagIndex);
                }
                if (!int.TryParse(Fields[noOfValuesIndex], out noOfValues))
                {
                    return Failed(noOfValuesIndex);
                }
                if (noOfValues < 0)
                {
                    return Failed(noOfValuesIndex);
                }

                // The analog value and its noise flag are stored as a pair alongside the total.
                ITraceUmtsTzm sValues = new TraceUmtsAlritra(type, ovr, total, new Value_NoiseFlag_Pair(analog, analogNoiseFlag));
                sValues.SetMaxCapacity(noOfValues);

                for (int j = 0; j < noOfValues; j++)
                {
                    // Codes must fit in a short, and each code is stored with its value and
                    // selected flag in one TraceUmtsValueTzm.
                    if (!short.TryParse(Fields[umtsCodeIndex + j * offsetFieldsPerTrace], out umtsCode))
                    {
                        return Failed(umtsCodeIndex + j * offsetFieldsPerTrace);
                    }
                    if (
                        !float.TryParse(Fields[umtsValueIndex + j * offsetFieldsPerTrace], NumberStyles.Float,
                        CommunicationFormatProvider.NumberFormatProvider, out umtsValue))
                    {
                        return Failed(umtsValueIndex + j * offsetFieldsPerTrace);
                    }
                    if (
                        !ValueConverterDeviceCommunication3006.GetSelected(Fields[umtsselectedIndex + j * offsetFieldsPerTrace],
                        out umtsSelected))
                    {
                        return Failed(umtsselectedIndex + j * offsetFieldsPerTrace);
                    }

                    sValues.TraceValues.Add(new TraceUmtsValueTzm(umtsValue, umtsCode, umtsSelected));
                }

                // The stride is 6 + 3 * count. A trace with 4 values moves every position 18
                // fields on, so the second trace type is at 64.
                int offsetLast = fieldsBeforeTrace + noOfValues * offsetFieldsPerTrace;

                typeIndex += offsetLast;
                ovrIndex += offsetLast;
                umtsselectedIndex += offsetLast;
                umtsCodeIndex += offsetLast;
                umtsValueIndex += offsetLast;
                totalIndex += offsetLast;
                analogIndex += offsetLast;
                analogNoiseFlagIndex += offsetLast;
                noOfValuesIndex += offsetLast;

                // The trace is added only after all its values parsed. A failure in a later trace
                // keeps the earlier ones in the collection.
                umts.TraceCollection.Traces.Add(sValues);
            }
            return true;
        }

        #endregion
        #endregion
    }
}
