/*
 * Declares a presenter for ITransmitterView whose only member is a parameterless constructor that
 * defers to the Presenter base, so it adds no behavior.
 */
using Microsoft.Practices.CompositeUI;

using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces;

namespace Jalvanor.SRM3006.Configuration
{
    public class TransmitterViewPresenter : Presenter<ITransmitterView>
    {
        public TransmitterViewPresenter()
            : base()
        { }

        
    }
}
