/*
 * Classifies measurement units with a single switch.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Services.Common
{
    public static class UnitUtils
    {
        /// <summary>
        /// Returns true only for the nine units listed; every other SRMUnit value, including any
        /// not listed here, gives false.
        /// </summary>
        public static bool IsDbUnit(SRMUnit unit)
        {
            switch (unit)
            {
                case SRMUnit.A:
                case SRMUnit.V:
                case SRMUnit.V_Per_m:
                case SRMUnit.A_Per_m:
                case SRMUnit.W_Per_Squarem:
                case SRMUnit.W_par_Squarecm:
                case SRMUnit.V_Per_m_IQ:
                case SRMUnit.A_Per_m_IQ:
                case SRMUnit.Percent:
                    return true;

                default:
                    return false;
            }
        }
    }
}
