using Microsoft.Practices.CompositeUI.EventBroker;

using Jalvanor.SRM3006.Configuration.BaseViews;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable;
using Jalvanor.SRM3006.Configuration.Views;
using Jalvanor.SRM3006.Configuration.Constants;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Klasse ist verantwortlich für die Datenverwaltung
    /// innerhalb der Tabelle TransmitterView.
    /// TransmitterView gibt in einer Datagridview
    /// vorhandene Sendentdaten wieder und nimmt veränderte
    /// Daten entgegen.
    /// </summary>
    public class TransmitterListViewPresenter : CategoryBaseListViewPresenter
    {

        /// <summary>
        /// Constructor TransmitterListViewPresenter.
        /// </summary>
        public TransmitterListViewPresenter()
        {
        }
    }
}
