/*
 * Declares the safety setup contract. Gap handling, RBW mode, display condition and display type
 * are set directly. Rbw is read-only and changes through SetRbw or TrySetRbw. The averaging,
 * noise-cap, Y-axis and try-parse contracts are folded in.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety
{
    namespace Interfaces
    {
        using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
        using DataContainer.Intefaces;
        using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

        public interface ISetupSafetyTzm : IAveragingMethodTzm, INoiseCapData, IYDataTzm, ITryParsePattern
        {
            Boolean IgnoringGaps
            {
                get;
                set;
            }

            RbwModes RbwMode
            {
                get;
                set;
            }

            /// <summary>
            /// Read-only here, so implementers decide in SetRbw and TrySetRbw how a new value is
            /// accepted.
            /// </summary>
            Double Rbw
            {
                get;
            }

            DisplayConditions DisplayCondition
            {
                get;
                set;
            }

            DisplayType Display
            {
                get;
                set;
            }

            void SetRbw(double rbw);
            bool TrySetRbw(double rbw);
        }
    }
}
