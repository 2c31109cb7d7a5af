/*
 * Holds two device-memory commands. GetInfoSubDataSetCmd asks the device for the header of one
 * submeasurement of a stored measurement and parses its type, storing mode, date and time. It
 * creates a submeasurement subclass matching that type and attaches it to the parent measurement
 * even when the reply is faulty, with its frame flag showing whether the reply was good. A call
 * counter makes repeated validation reuse the first submeasurement instead of adding another.
 * GetAmountFreeMemoryCmd requests the free-memory figure and hands the parsed integer to a DTO.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Common;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Common;


namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger.GetCommands
{
    // ++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

    //////  GetInfoSubDataSetCmd
    /// <summary>
    /// class to create the TX and RX-String for the GetInfoSubCmd command, to validate the response 
    /// and create a SubMeasurement for the given Measurement object at device communication task
    /// </summary>
    class GetInfoSubDataSetCmd : Command
    {
        // +++++++++++++++  constant values as index ++++++++++++++

        #region constant index values
        private const int TypeIndex = 0;
        private const int StoreModeIndex = 1;
        private const int DateIndex = 2;
        private const int TimeIndex = 3;
        /// <summary>
        /// A complete reply has five fields; only the first four are read.
        /// </summary>
        private const int ExpectedLengthOfResponse = 5;
        #endregion 

        private readonly IMeasurementNewTzm _measurement;
        private ISubMeasurementTzm _subMeasurement;
        private readonly int _subindex;
        /// <summary>
        /// Counts calls to CreateAndAddSpecificSubMeasurement over the command's lifetime, so only
        /// the first call creates and attaches a submeasurement.
        /// </summary>
        private int _validateCount = 0;
        internal GetInfoSubDataSetCmd(IMeasurementNewTzm aMeasurement, int aSelectedSubIndex)
        {
            // +++++++++++ create special constructor that needs measurement and the sub index for the respone ++++++++

            #region check special parameters
            if (aMeasurement == null)
            {
                throw new ArgumentException();
            }

            // A subindex above the measurement's NumberSubindices is rejected; equal is allowed.
            if(aMeasurement.NumberSubindices < aSelectedSubIndex)
            {
                throw new ArgumentException();
            }
            #endregion

            _measurement = aMeasurement;

            _subMeasurement = null;
            _subindex = aSelectedSubIndex;
            _validateCount = 0;

            // For measurement index 3 and subindex 2 the request is the GetInfoSubCmd string, a
            // blank, then 3,2 and the end-of-command marker.
            Tx =
                CommandStrings.GetInfoSubCmd // INFO_SUB
                + " "                  // Blank
                + aMeasurement.Info.Index      // '1','2',...
                + ","
                + aSelectedSubIndex
                + EndOfCommand;
        }

        //+++++++++++++++  Validate Response +++++++++++++++++++

        public override bool validate()
        {
            // Type and storing mode default to the parent measurement's values and the time to the
            // default DateTime; these defaults are used when a check fails before parsing.
            MeasurementTypeTzm lType = _measurement.Type;
            StoringMode lMode = _measurement.StoringMode;
            DateTime lDateTime = new DateTime();


            bool lResult = true;

            // A failed base validation does not return at once. A not-OK submeasurement is still
            // created from the parent's type, and if that creation succeeds the checks below run
            // with lResult already false.
            if (!base.validate()) //No Response, RecPart 0 oder RecPartMax 0
            {
                if (!CreateAndAddSpecificSubMeasurement(false, _measurement.Type,//bool MeasurementFrameOK
                                                    _measurement.StoringMode,
                                                    lDateTime))
                {
                    return false;
                }
                lResult = false;
            }

            // A wrong field count also goes through CreateAndAddSpecificSubMeasurement with a
            // false frame flag; if base validation already failed, this second call only updates
            // the existing submeasurement.
            if (Fields.Length != ExpectedLengthOfResponse)
            {
                if (!CreateAndAddSpecificSubMeasurement(false, _measurement.Type,//bool MeasurementFrameOK
                                                     _measurement.StoringMode,
                                                     lDateTime))
                {
                    return false;
                }
                lResult = false;
            }

            // Each field is read only after checking that Fields is long enough, so a short reply
            // fails the check instead of throwing.
            if (Fields.Length <= TypeIndex ||
                !ValueConverterDeviceCommunication3006.GetMeasurementType(Fields[TypeIndex],
                                                                           out lType))
            {
                if (Fields.Length > 1)
                {
                    // Once lResult is false the ternary skips Failed, so among these checks only
                    // the first failing one calls it. When this check fails on a reply of one
                    // field or none, Failed(TypeIndex) runs regardless.
                    lResult = lResult ? Failed(TypeIndex) : false;  // 0 MeasurementType = MeasurementTypeTzm.None
                }
                else
                {
                    lResult = Failed(TypeIndex);
                }
            }


            if (Fields.Length <= StoreModeIndex ||
                !ValueConverterDeviceCommunication3006.GetStoreModeType(Fields[StoreModeIndex],
                                                                           out lMode))
            {
                lResult = lResult ? Failed(StoreModeIndex) : false;
            }

            // Date and time are parsed together from fields 2 and 3, and a failure is reported
            // against the date field.
            if (Fields.Length <= TimeIndex ||
                !ValueConverterDeviceCommunication3006.GetDateTime(Fields[DateIndex],
                                                                    Fields[TimeIndex],
                                                                    out lDateTime))
            {
                lResult = lResult ? Failed(DateIndex) : false;
            }


            if (lResult)
            {
                // On a clean reply the submeasurement is created from the parsed type, mode and
                // time with its frame flag set; if creation fails, Failed marks the command
                // failed.
                return CreateAndAddSpecificSubMeasurement(true, //bool MeasurementFrameOK
                                                        lType,
                                                        lMode,
                                                        lDateTime)
                || Failed(TypeIndex);
            }
            //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
            else
            {
                // On a faulty reply the submeasurement is still created or updated with a false
                // frame flag, and the command fails whatever that call returns.
                CreateAndAddSpecificSubMeasurement(false, //bool MeasurementFrameOK
                                                    lType,
                                                    lMode,
                                                    lDateTime);
                return Failed(TypeIndex);
            }

        }

        //----------------------------------------------------------------------
        private bool CreateAndAddSpecificSubMeasurement(bool aMeasurementFrameOK,
                                                        MeasurementTypeTzm aMeasType,
                                                        StoringMode aStoreMode,
                                                         DateTime aTime)
        {
            //+++++++++++++++++++++++++++++++++++++++
            if (_validateCount++ == 0)
            {
                // The post-increment tests the old value, so this branch runs only on the very
                // first call. For example, a reply of type Safety creates a
                // SubMeasurementSafetyEvaluationTzm and attaches it to the parent.
                _subMeasurement = CreateSpecificSubMeasurement(aMeasurementFrameOK, 
                    aMeasType, aStoreMode,
                                                                aTime); //aufgrund des measuement Types wird eine bestimmte SubMeasurement Klasse erzeugt
                if (_subMeasurement == null)
                {
                    return Failed(0);
                }

                try
                {
                    // An exception from AddSubmeasurement is caught and reported as a failure at
                    // field index 0.
                    _measurement.AddSubmeasurement(_subMeasurement); //übergeordnetes Measurement wird um diese von abgeleitete Klasse(SubMeasSpektr....) erweitert
                }
                catch
                {
                    return Failed(0);
                }
            }
            //++++++++++++++++++++++++++++++++++++++++++
            else if (_subMeasurement != null)
            {
                // Later calls keep the subclass chosen by the first call, even if this reply names
                // another type; only the frame flag is updated.
                _subMeasurement.IsMeasurementFrameOk = aMeasurementFrameOK;//erste Versuch wird übertragen
            }
            else
            {
                // Reached only when an earlier creation returned null, so creation is retried with
                // the current arguments.
                _subMeasurement = CreateSpecificSubMeasurement(aMeasurementFrameOK,
                                                                aMeasType, aStoreMode,
                                                                aTime);
                if (_subMeasurement == null)
                {
                    return Failed(0);
                }
                _measurement.AddSubmeasurement(_subMeasurement);
            }
            //++++++++++++ Return result  ++++++++++++++
            return _subMeasurement != null ? true : false;
        }

        
        private ISubMeasurementTzm CreateSpecificSubMeasurement(bool aMeasurementFrameOK,
                                                                MeasurementTypeTzm aType,
                                                                StoringMode aMode,
                                                                DateTime aTime)
        {

            // The submeasurement is identified by the parent's index and the subindex requested in
            // the constructor, together with the parent's device serial number.
            IndexInfoTzm lDic = new IndexInfoTzm(_measurement.Info.Index, _subindex);
            string lDevSerNo = _measurement.DeviceSerialNumber;

            ISubMeasurementTzm lSubMeasurement = null;

            //+++++++++++++ Create new specialized submeasurement Object by Enumerations-Type ++++++++++++++++++
            switch (aType)
            {
                case MeasurementTypeTzm.Spectrum:
                    lSubMeasurement = new Database_DeviceMemory.Spectrum.SubMeasurementSpectrumTzm(lDic, lDevSerNo);
                    break;

                case MeasurementTypeTzm.Safety:
                    lSubMeasurement = new Database_DeviceMemory.Safety.SubMeasurementSafetyEvaluationTzm(lDic, lDevSerNo);
                    break;

                case MeasurementTypeTzm.UMTS:
                    lSubMeasurement = new Database_DeviceMemory.Umts.SubMeasurementUmtsAlritra(lDic, lDevSerNo);
                    break;

                case MeasurementTypeTzm.Level:
                    lSubMeasurement = new Database_DeviceMemory.LevelRecorder.SubMeasurementLevelRecorderAlritra(lDic, lDevSerNo);
                    break;

                case MeasurementTypeTzm.Lte:
                    lSubMeasurement = new Database_DeviceMemory.Lte.SubMeasurementLteTzm(lDic, lDevSerNo);
                    break;

                case MeasurementTypeTzm.Scope:
                    lSubMeasurement = new Database_DeviceMemory.Scope.SubMeasurementScopeTzm(lDic, lDevSerNo);
                    break;

                case MeasurementTypeTzm.Safety_Condensed:
                    lSubMeasurement = new Database_DeviceMemory.Safety.SubMeasurementSafetyEvaluation_ConTzm(lDic, lDevSerNo);
                    break;

                // None and any unlisted type produce a spectrum submeasurement whose Type is then
                // overwritten with None.
                case MeasurementTypeTzm.None:
                default:
                    lSubMeasurement = new Database_DeviceMemory.Spectrum.SubMeasurementSpectrumTzm(lDic, lDevSerNo);
                    lSubMeasurement.Type = MeasurementTypeTzm.None;
                    break;
            }

            if (lSubMeasurement == null)
            {
                return null;
            }

            // If the storing mode and time are refused, null is returned and callers report the
            // failure at field index 0.
            if (!lSubMeasurement.TrySetStoringData(aMode, aTime))
            {
                return null;
            }
            lSubMeasurement.IsMeasurementFrameOk = aMeasurementFrameOK;
            return lSubMeasurement;
        }

        private bool Failed(int aIndex)
        {
            // The stored error index is one-based: a failure at field 0 is recorded as 1. The
            // submeasurement, if any, is also marked not OK. false is always returned, so Failed
            // can end a chain such as x || Failed(i).
            ParameterErrorIndex = aIndex + 1;
            if (_subMeasurement != null)
            {
                _subMeasurement.IsMeasurementFrameOk = false;
            }
            return false;
        }

        public int SubIndex
        {
            get
            {
                return _subindex;
            }
        }
        // -----------------------------------------------------------------------
    }
    //////  end of GetInfoSubDataSetCmd
    // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

    // ++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

    //////  GetAmountFreeMemoryCmd
    /// <summary>
    /// class to create the TX and RX-string for the GetAmountFreeMemoryCmd command
    /// and to validate the response
    /// used at the device communication task
    /// </summary>
    class GetAmountFreeMemoryCmd : Command
    {
        // +++++++++++++++  constant values as index ++++++++++++++

        #region constant index values
        private const int LengthOfResponse = 2;
        private const int IndexOfMemory = 0;
        #endregion 
        //private members
        private readonly DataSetFreeMemoryDTO _dto;
        private int _valueMem;

        public GetAmountFreeMemoryCmd(DataSetFreeMemoryDTO dto)
        {
            #region check
            if (dto == null)
            {
                throw new ArgumentException();
            }
            #endregion 

            _dto = dto;

            Tx = "DL_MEMORY?" + EndOfCommand;
        }

        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }

            // The reply must contain exactly two fields, the first being the free-memory amount.
            if (Fields.Length != LengthOfResponse)
            {
                return false;
            }

            // int.TryParse uses the current culture here, unlike the format provider used by
            // GetServiceTableCmd; a non-integer value passes index 0 to Failed.
            if (!int.TryParse(Fields[IndexOfMemory], out _valueMem))
            {
                return Failed(IndexOfMemory);
            }

            // The DTO may refuse the value under its own rules, and a refusal also passes index 0
            // to Failed.
            return _dto.TrySetFreeMemory(_valueMem) || Failed(IndexOfMemory);
        }
    }
    //////  end of GetAmountFreeMemoryCmd
    // +++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
}
