/*
 * Holds the scope-mode setup values (centre frequency, RBW, VBW, VBW mode and trigger data) in
 * readonly fields on top of what SetupCommon stores. One constructor takes values that are already
 * built. The other copies them from a ISubMeasurementScopeTzm record and converts its mode fields
 * through SubMeasurementTypeConvert. The properties only return the stored fields.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class SetupScope : SetupCommon, ISetupScope
    {
        private readonly double _fCent;
        private readonly double _rbw;
        private readonly double _vbw;
        private readonly VbwMode _vbwMode;
        private readonly ITriggerData _triggerData;

        public SetupScope(
            ISetupCommon aSetupCommon,
            double aFcent,
            double aRbw,
            double aVbw,
            VbwMode aVbwMode,
            ITriggerData aTriggerData)
            : base(aSetupCommon)
        {
            _fCent = aFcent;
            _rbw = aRbw;
            _vbw = aVbw;
            _vbwMode = aVbwMode;
            // The trigger data reference is stored as given, so a null argument gives a null
            // TriggerData.
            _triggerData = aTriggerData;
        }

        public SetupScope(ISubMeasurementScopeTzm aSubMeasurementTzm)
            : base(aSubMeasurementTzm)
        {
            _fCent = aSubMeasurementTzm.FrequencyCenter;
            _rbw = aSubMeasurementTzm.Rbw;
            _vbw = aSubMeasurementTzm.Vbw;
            // The record's VBW mode field is converted to the VbwMode enum, not stored as it is.
            _vbwMode = SubMeasurementTypeConvert.GetVbwMode(aSubMeasurementTzm.Vbwmode);

            // When the record marks its sub-data invalid, the parameterless TriggerData is used
            // instead, so this constructor never leaves TriggerData null.
            if (aSubMeasurementTzm.IsSubDataValid)
            {
                _triggerData = new TriggerData(
                    SubMeasurementTypeConvert.GetTriggerMode(aSubMeasurementTzm.Triggermode),
                    aSubMeasurementTzm.TriggerLevel,
                    aSubMeasurementTzm.TriggerDelay,
                    SubMeasurementTypeConvert.GetTriggerEdge(aSubMeasurementTzm.Triggeredge),
                    aSubMeasurementTzm.TriggerDate,
                    aSubMeasurementTzm.TimeSpan,
                    aSubMeasurementTzm.TimeResolution);
            }
            else
            {
                _triggerData = new TriggerData();
            }
        }

        public Double Fcent
        {
            get { return _fCent; }
        }

        public Double Rbw
        {
            get { return _rbw; }
        }

        public ITriggerData TriggerData
        {
            get { return _triggerData; }
        }

        public Double Vbw
        {
            get { return _vbw; }
        }

        public VbwMode VbwMode
        {
            get { return _vbwMode; }
        }
    }
}
