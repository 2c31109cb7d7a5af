using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Services.Common
{
    public static class UnitUtils
    {
        /// <summary>
        /// Returns true for the linear physical units and for UNDEFINED; every other unit yields
        /// false, so adding a new unit to the enum leaves it out unless it is listed here.
        /// </summary>
        public static bool IsDbUnit(SRMUnit unit)
        {
            switch (unit)
            {
                case SRMUnit.W:
                case SRMUnit.V:
                case SRMUnit.V_PER_M:
                case SRMUnit.A_PER_M:
                case SRMUnit.W_PER_M2:
                case SRMUnit.W_PER_M3:
                case SRMUnit.WS_PER_M2:
                case SRMUnit.WS_PER_M3:
                case SRMUnit.UNDEFINED:
                    return true;

                default:
                    return false;
            }
        }
    }
}
