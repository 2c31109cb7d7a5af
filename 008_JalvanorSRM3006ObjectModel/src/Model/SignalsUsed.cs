/*
 * A plain list of signal types that also satisfies the ISignalsUsed interface.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    public class SignalsUsed : List<SignalTypes>, ISignalsUsed
    {
        #region Constructors

        public SignalsUsed(){}

        #endregion
         
    }
}
