/*
 * Collects measurement frames keyed by their long dataset header, with key equality decided by the
 * comparer passed in, and tags the whole set with one frame data type.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class MeasurementSet : Dictionary<IDatasetHeaderLong, IMeasurementFrame>, IMeasurementSet
    {  
        private readonly MeasurementFrameDataType _measurementDataType = MeasurementFrameDataType.Unknown;

        public MeasurementSet(MeasurementFrameDataType aMeasurementDataType, IEqualityComparer<IDatasetHeaderLong> aDatasetComparer)
            :base(aDatasetComparer)
        {
            _measurementDataType = aMeasurementDataType;
        }

        /// <summary>
        /// Reads the key from the frame's info and adds the pair only when no equal header is
        /// stored yet; a duplicate returns false and leaves the first frame in place instead of
        /// throwing as Dictionary.Add would.
        /// </summary>
        public bool Add(IMeasurementFrame aMeasurementFrame)
        {
            IDatasetHeaderLong dataSetHeader = aMeasurementFrame.MeasurementFrameInfo.DatasetHeaderLong;
            KeyValuePair<IDatasetHeaderLong,IMeasurementFrame> measurementFrame = new KeyValuePair<IDatasetHeaderLong, IMeasurementFrame>(dataSetHeader, aMeasurementFrame);
          
            if (!(ContainsKey(dataSetHeader)))
            {
                ((ICollection<KeyValuePair<IDatasetHeaderLong, IMeasurementFrame>>)this).Add(measurementFrame);
                return true;
            }
      
            return false;
        }

     
        public MeasurementFrameDataType MeasurementDataType
        {
            get { return _measurementDataType; }
        }
    }
}
