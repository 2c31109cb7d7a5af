/*
 * Tracks two extrapolation settings, one applied by the device and one requested afterwards, and
 * derives the factor for postprocessing. The two-argument constructor or SetValuesDevice sets the
 * device state and resets the requested state to match it. SetValues stores the requested factor
 * relative to the device factor, and Reset returns to the device state.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Evaluation
{
    [Serializable]
    public class PostprocessingDescriptorModel : Interfaces.IPostprocessingDescriptorModel
    {
        bool _isOnExtrapolation;
        float _extrapolationFactorTS;

        bool _isOnExtrapolationDevice;
        float _extrapolationFactorDevice;

        public PostprocessingDescriptorModel()
        {
            _isOnExtrapolation = false;
            _isOnExtrapolationDevice = false;
            _extrapolationFactorDevice = 1.0f;

            _extrapolationFactorTS = 1.0f;
        }

        public PostprocessingDescriptorModel( bool aIsOnExptrapolation, float aExtrapolationFactorDevice )
        {
            _isOnExtrapolationDevice = aIsOnExptrapolation;
            _isOnExtrapolation = aIsOnExptrapolation;
            _extrapolationFactorDevice = aExtrapolationFactorDevice;

            _extrapolationFactorTS = 1.0f;
        }

        public void SetValues( bool aIsOnExptrapolation, float aExtrapolationFactor )
        {
            _isOnExtrapolation = aIsOnExptrapolation;

            // Stored as a ratio so that ExtrapolationFactor equals the requested factor. Example:
            // device 2 and requested 6 give 3, and 2 × 3 = 6. A device factor of 0 yields infinity
            // or NaN.
            _extrapolationFactorTS = aExtrapolationFactor / _extrapolationFactorDevice;
        }

        public void Reset()
        {
            _isOnExtrapolation = _isOnExtrapolationDevice;
            _extrapolationFactorTS = 1.0f;
        }

        public bool IsOnExptrapolation
        {
            get
            {
                return _isOnExtrapolation;
            }
        }

        public float ExtrapolationFactor
        {
            get
            {
                return _extrapolationFactorDevice * _extrapolationFactorTS;
            }
        }

        /// <summary>
        /// The factor to apply to data the device has already scaled. It is 1 when neither setting
        /// is on, and 1/device to undo a device extrapolation. It is device × TS to add the whole
        /// requested factor, and TS alone when the device already applied its part. Example: device
        /// 2 and requested 6 give 3.
        /// </summary>
        public float ExtrapolationFactorPostprocessing
        {
            get
            {
                if( _isOnExtrapolation == false )
                {   // withOUT extrapolation
                    if( _isOnExtrapolationDevice == false )
                    {
                        return 1.0f;
                    }
                    else
                    {   // devide measurement was extrapolated
                        return 1.0f / _extrapolationFactorDevice;
                    }
                }
                else
                {   // withIN extrapolation
                    if( _isOnExtrapolationDevice == false )
                    {
                        return _extrapolationFactorTS * _extrapolationFactorDevice;
                    }
                    else
                    {   // measurement was already extrapolated
                        return _extrapolationFactorTS;
                    }
                }
            }
        }

        public void SetValuesDevice( bool aIsOnExptrapolation, float aExtrapolationFactor )
        {
            _isOnExtrapolationDevice = aIsOnExptrapolation;
            _extrapolationFactorDevice = aExtrapolationFactor;

            _isOnExtrapolation = aIsOnExptrapolation;
            _extrapolationFactorTS = 1.0f;
        }
    }
}
