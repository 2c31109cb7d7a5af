/*
 * Builds the CBL_DS command text that stores a cable definition on the device, and checks the
 * device's reply. The constructor rejects a null cable or a calibration list outside 2 to 200
 * points, then calls BuildTX. BuildTX runs the Build* helpers in a fixed order, each adding one
 * formatted parameter to _cmdSet, and that order is the order in which the parameters are sent.
 * BuildTX then joins _cmdSet into _cmd, and the constructor wraps _cmd as Tx. validate accepts a
 * reply only when the base check passes and the reply has exactly one field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    /// <summary>
    /// Sends a command to the device in order to create a new cable.
    /// </summary>
    /// > CBL_DS "<short name>","<long name>","<manufacturer>","<device name>","<type number>","<serial
    /// number>",<calibration date>,<frequency min>,<frequency max>,<number of calibration pairs>,<calibration frequency 1>,<calibration value 1>,...[,<calibration frequency 100>,<calibration value 100>]<cr>
    internal class SetCableCmd : Command
    {
        /// <summary>
        /// Joined parameter text, placed between the command name and the end-of-command marker.
        /// </summary>
        private readonly StringBuilder _cmd = new StringBuilder();
        /// <summary>
        /// Scratch string reused by every Build* helper and by the joining loop; it only holds the
        /// value currently being added.
        /// </summary>
        private string _paraString;
        /// <summary>
        /// Parameters in send order: ten fixed entries plus two per calibration point, so a cable
        /// with 2 points yields 14 entries.
        /// </summary>
        private readonly ArrayList _cmdSet = new ArrayList();
        private const string Apostrophe = "\"";
        private const string Comma = ",";
        /// <summary>
        /// Named Empty but holds one space; it goes before every parameter, so the first one also
        /// separates the parameters from the command name.
        /// </summary>
        private const string Empty = " ";
        private const int LengthOfResponse = 1;
        
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public SetCableCmd(ICable cable)
            : base(cable)
        {
            if (cable == null)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_NullItem"));
            }

            // A list of 1 or 201 points throws here, before any text is built.
            if (cable.CalibrationPoints.Count < 2 || cable.CalibrationPoints.Count > 200)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_InvalidNumberOfCableCalibrationPoints"));
            }
            BuildTX();
            Tx = string.Concat("CBL_DS", _cmd, EndOfCommand);
        }

        private void BuildTX()
        {
            // Reads the cable back from Item, the object handed to the base constructor.
            ICable cable = Item as ICable;

            BuildShortName(cable);
            BuildLongName(cable);
            BuildManufacturer(cable);
            BuildDeviceName(cable);
            BuildTypeNumber(cable);
            BuildSerialNumber(cable);
            BuildDate(cable);
            BuildFrequencyMin(cable);
            BuildFrequencyMax(cable);
            BuildCalPoints(cable);

            // Each entry gets a leading space and, except the last, a trailing comma, so entries
            // A, B and 3 become " A, B, 3".
            for (int i = 0; i < _cmdSet.Count; i++)
            {
                if (i == _cmdSet.Count - 1)
                {
                    _paraString = string.Concat(Empty, _cmdSet[i]);
                }
                else
                {
                    _paraString = string.Concat(Empty, _cmdSet[i], Comma);
                }
                _cmd.Append(_paraString);
            }
        }

        private void BuildShortName(ICable cable)
        {
            // Names and identifiers are wrapped in double quotes; ToString is called on each
            // value, so a null value throws here.
            _paraString = Apostrophe + cable.ShortName.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildLongName(ICable cable)
        {
            _paraString = Apostrophe + cable.LongName.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildManufacturer(ICable cable)
        {
            _paraString = Apostrophe + cable.Manufacturer.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildDeviceName(ICable cable)
        {
            _paraString = Apostrophe + cable.DeviceName.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildTypeNumber(ICable cable)
        {
            _paraString = Apostrophe + cable.TypeNumber.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildSerialNumber(ICable cable)
        {
            _paraString = Apostrophe + cable.SerialNumber.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildDate(ICable cable)
        {
            // Two-digit day, month and year separated by dots, formatted with the communication
            // date provider rather than the current culture.
            _paraString = cable.CalibrationDate.ToString("dd.MM.yy", CommunicationFormatProvider.DateFormatProvider);
            _cmdSet.Add(_paraString);
        }

        private void BuildFrequencyMin(ICable cable)
        {
            // The cable's ready-made frequency string is sent as it is, only wrapped in quotes.
            string response = cable.FrequencyMinimumString;
            _paraString = Apostrophe + response + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildFrequencyMax(ICable cable)
        {
            string response = cable.FrequencyMaximumString;
            _paraString = Apostrophe + response + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildCalPoints(ICable cable)
        {
            int calPoints = cable.CalibrationPoints.Count;
            // The count goes before the pairs, so it tells how many frequency/value pairs follow.
            _paraString = calPoints.ToString();
            _cmdSet.Add(_paraString);
            CalPoints(cable, calPoints);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        private void CalPoints(ICable cable, int calPoints)
        {
            string _strCalFreq;
            float _convertedFloat = 0f;
            // Target units are fetched once: every frequency is sent in hertz and every
            // calibration value in decibels, whatever unit each point was stored in.
            ICombinedSIUnit frequencyCombinedSiUnitTargetType = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);  
            IUnitCableAttenuationFactor calValueSiUnitTargetType = UnitFlyweightFactory.Instance.GetCableAttenuationUnit(CableFactorUnitKeys.Dezibel);

            // Points are sent in the order of this sorted list, not the order in which the cable
            // stores them.
            List<ICableCalibrationPointEntry> _sortedCalPoints = cable.CalibrationPoints.GetFrequencySortedCalPoints();

            // A null result or a list whose size differs from the stored count throws, so the loop
            // can index calPoints entries without running past the sorted list.
            if (_sortedCalPoints == null || _sortedCalPoints.Count != cable.CalibrationPoints.Count)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_NullItem"));
            }

            for (int i = 0; i < calPoints; i++)
            {
                ICableCalibrationPointEntry _calPoint;

                _calPoint = _sortedCalPoints[i];
                double calFreqConversion;
                calFreqConversion = SrmUnitConverter.Convert(_calPoint.Frequency, _calPoint.FrequencyUnit, frequencyCombinedSiUnitTargetType);
                _strCalFreq = calFreqConversion.ToString(CommunicationFormatProvider.NumberFormatProvider);
                _cmdSet.Add(_strCalFreq);
                // The calibration value is narrowed to float before formatting, so it is sent with
                // float precision, while the frequency keeps double precision.
                _convertedFloat = (float)SrmUnitConverter.Convert(_calPoint.CalValue, _calPoint.CalUnit, calValueSiUnitTargetType);
                string _strCalValue; 
                _strCalValue = _convertedFloat.ToString(CommunicationFormatProvider.NumberFormatProvider);
                _cmdSet.Add(_strCalValue);
            }
        }

        public override bool validate()
        {
            if (!base.validate()) { return false; }

            if (Fields.Length != LengthOfResponse) { return false; }

            return true;
        }
    }
}
