using System;
using System.Windows.Forms;

using Microsoft.Practices.CompositeUI.EventBroker;

using Alritra.Logging;

using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.Configuration.BaseViews;
using Jalvanor.SRM3006.Configuration.LibraryBaseHelper;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    /// <summary>
    /// Presenter Klasse für die Anzeige und Bearbeitung von "Cable" Objekten.
    /// </summary>
    public class CableViewPresenter : Presenter<ICableView>
    {
        #region Felder

        /// <summary>
        /// Das ausgewählte "Cable" Objekt in der View
        /// </summary>
        private ICable _actualItem;

        /// <summary>
        /// Enthält das aktuell im Presenter (und damit in der View) angezeigte ILibraryBase Objekt,
        /// unabhängig ob im Bibliotheks- oder Konfigurationsmodus.
        /// </summary>
        private ILibraryBase _libraryBase;

        /// <summary>
        /// Verhindert bei schnellen Klicks auf das entsprechende Element im OutlookPanel mehrfach ein Update der Controls
        /// </summary>
        private readonly EventFilter<CableShowItemEventArgs> _eventFilterShowItem;

        #endregion Felder

        #region Initialisierung

        /// <summary>
        /// Default Initialisierung
        /// </summary>
        public CableViewPresenter()
        {
            // Parameterbereich für die Unterdrückung schneller mehrfacher Auswahl im Outlookpanel
            _eventFilterShowItem = new EventFilter<CableShowItemEventArgs>(50);

            // Eventhandler aufhängen
            _eventFilterShowItem.FilteredEventRaised += _eventFilterShowItem_FilteredEventRaised;
        }

        /// <summary>
        /// Behandlung des Gefilterten Events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _eventFilterShowItem_FilteredEventRaised(object sender, CableShowItemEventArgs e)
        {
            // Only the event that gets through the filter reaches the view, so a burst of fast
            // selections in the outlook panel leads to one view update instead of one per click.
            View.ShowItem(e.Cable);
        }

        /// <summary>
        /// Zeigt das Item
        /// </summary>
        /// <param name="item">Das Item</param>
        private void ShowItem(ICable item)
        {
            // Werte über Filter anzeigen => Dies unterdrückt schnelle mehrfach Auswahl im Outlookbar
            _eventFilterShowItem.HandleOriginalEvent(this, new CableShowItemEventArgs(item));
        }

        /// <summary>
        /// Wird aufgerufen wenn die View fertig ist. 
        /// </summary>
        public override void OnViewReady()
        {
            // The storage text is set once the view exists; before any selection _libraryBase is
            // null, so the view shows an empty string.
            base.OnViewReady();
            LocalizeStorageInformation();
        }

        #endregion Initialisierung

        #region Command

        /// <summary>
        /// Schliesst die View
        /// </summary>
        public void OnCloseView()
        {
            CloseView();
        }

        #endregion Command

        #region Eventhandling

        /// <summary>
        /// Beendet alle eventuell noch aktiven Eingabehandlungen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("OnEndEditModeInViews")]
        public void OnEndEditModeInViews(object sender, EventArgs e)
        {
            View.EndEditMode();
        }

        /// <summary>
        /// Auswahl im Outlookpanel wurde geändert
        /// </summary>
        /// <param name="sender">Die Quelle</param>
        /// <param name="e">Die Argumente</param>
        [EventSubscription("OnCableSelectionChanged")]
        public void OnItemSelectionChanged(object sender, CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            CableSelectionChanged(e);
        }

        /// <summary>
        /// Wird aufgerufen wenn im Outlook die Auswahl der Kabel gewechselt wird.
        /// </summary>
        /// <param name="e"></param>
        private void CableSelectionChanged(CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            // The previous selection is kept so the change handler can be moved from the old cable
            // to the new one; without it the old cable would keep pushing its changes into the
            // view.
            var lastActualItem = _actualItem;

            // D.h.: Nichts (mehr) im Outlookbar selektiert
            if (e.Items.Count != 1)
            {
                // Dann wird die View mit Null aktualisiert
                ShowItem(null);
                DeRegisterItem(lastActualItem);

                // Neu zuweisen 
                _actualItem = null;

                // Das wars schon
                return;
            }

            // Auf ICable casten
            _actualItem = e.Items[0] as ICable;

            // Falls das ausgewählte Item (und damit auch das Item im Editierbereich) sich geändert hat
            if (lastActualItem != _actualItem)
            {
                // De-registieren   
                DeRegisterItem(lastActualItem);

                // Und neue Referenz hinzufügen
                RegisterItem(_actualItem);
            }

            // Das ausgewählte Item (entspricht einem ICable) anzeigen
            ShowItem(_actualItem);

            // The storage text and the stored library base both follow the selection only when
            // exactly one cable is selected; with zero or several selected, the earlier return
            // leaves both at their old values.
            LocalizeStorageInformation(e.SelectedLibraryBase); 
            // _libraryBase is kept so that a later category switch or language change can show the
            // storage text again without a new selection.
            OnSelectionLibraryOrConfiguration(e.SelectedLibraryBase); 
        }

        private void OnSelectionLibraryOrConfiguration(ILibraryBase libraryBase)
        {
            _libraryBase = libraryBase; 
        }

        private void LocalizeStorageInformation(ILibraryBase libraryBase)
        {
            string storageinformation = CategoryPresenterHelper.GetStorageInformationString(libraryBase); 

            // SetStorageinformation
            View.SetStorageInformation(storageinformation);
        }

        /// <summary>
        /// Registiert das aktuelles IElement
        /// </summary>
        /// <param name="item"></param>
        private void RegisterItem(ICable item)
        {
            // Null is allowed here because the first selection has no previous cable and a failed
            // cast to ICable yields null.
            if (item == null)
                return;

            // bei jeder änderung auf dem item im presenter selbst
            item.OnItemChanged += actualItem_OnItemChanged;
        }

        /// <summary>
        /// De-registiert das aktuelle IElement
        /// </summary>
        /// <param name="item"></param>
        private void DeRegisterItem(ICable item)
        {
            // Removing the handler before adding it to the new cable keeps one subscription per
            // cable, so one change never triggers two view updates.
            if (item == null)
                return;

            // die änderung wieder wegnehmen
            item.OnItemChanged -= actualItem_OnItemChanged;
        }

        /// <summary>
        /// Event wird ausgelöst wenn sich am aktuellen Item etwas ändert.
        /// </summary>
        /// <param name="obj">Die Quelle</param>
        /// <param name="args">Die Argumente</param>
        private void actualItem_OnItemChanged(object obj, ItemEventArgs args)
        {
            // dann den view updaten
            ShowItem(args.Item as ICable);
        }

        #endregion Eventhandling

        #region Setzen der Parameter

        /// <summary>
        /// Unlike the other setters this one does not check for a null cable; a missing cable shows
        /// up as a null library base, and false is returned with an empty error text.
        /// </summary>
        internal bool ChangeLongName(string value, out string errorText, out DialogResult dr)
        {
            // Initialisieren
            dr = DialogResult.OK; 
            errorText = string.Empty; 

            ILibraryBase libraryBase = CategoryPresenterHelper.GetLibraryBase(_actualItem);

            // Es kann ja sein das garnichts ausgewählt ist => Also NULL
            if (libraryBase == null)
                return false; 

            // The helper returns false when the name is rejected and fills errorText itself, so
            // the text is passed back unchanged.
            if (!CategoryPresenterHelper.IsLongnameEmpty(value, out errorText))
               return false; 

            // Umbenennungsvorgang starten
            if (LibraryBaseRenameHelper.RenameItem(libraryBase, _actualItem, value, out dr))
                return true;

            // When the rename fails, the library base, not the cable, holds the reason, so the
            // error text is read from there; dr reports the dialog result of the rename.
            errorText = libraryBase.GetLastError();
            return false; 
        }

        internal bool ChangeShortName(string value, out string errorText)
        {
            // Every setter below first rejects a missing cable through the helper, so _actualItem
            // is never null after this check.
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem,out errorText))
                return false; 

            if (!CategoryPresenterHelper.IsShortnameEmpty(value, out errorText))
                return false; 

            // The cable itself checks the value; on refusal its GetLastError gives the text shown
            // to the user. The other setters follow the same pattern.
            if (_actualItem.TrySetShortName(value))
                return true;

            errorText = _actualItem.GetLastError();
            return false;
        }

        internal bool ChangeManufacturer(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
                return false;

            if (_actualItem.TrySetManufacturer(value))
                return true;

            errorText = _actualItem.GetLastError();
            return false; 
        }

        internal bool ChangeDeviceName(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
                return false;

            if (_actualItem.TrySetDeviceName(value))
                return true;

            errorText = _actualItem.GetLastError();
            return false;
        }

        internal bool ChangeModelNumber(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
                return false;

            if (_actualItem.TrySetTypeNumber(value))
                return true;

            errorText = _actualItem.GetLastError();
            return false;
        }

        internal bool ChangeSerialNumber(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
                return false;

            if (_actualItem.TrySetSerialNumber(value))
                return true;

            errorText = _actualItem.GetLastError();
            return false;
        }

        internal bool ChangeCalibrationDate(DateTime value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
                return false;

            if (_actualItem.TrySetCalibrationDate(value))
                return true;

            errorText = _actualItem.GetLastError();
            return false;
        }

        internal void RemoveCableCalibrationPointEntry(ICableCalibrationPointEntry item)
        {
            // Sollte eigentlich nicht sein
            if (item == null)
                return; 

            // This relies on a cable being selected; _actualItem is not checked for null here.
            _actualItem.CalibrationPoints.RemoveTzm(item);
        }

        internal ICableCalibrationPointEntry AddNewCalibrationPointEntry()
        {
            // The new entry is made by the calibration point list itself and returned so the view
            // can show and edit it; a cable must be selected.
            return _actualItem.CalibrationPoints.AddNew();
        }
        #endregion Setzen der Parameter

        #region ButtonHandling
        // Ist keine Routed-Command

        /// <summary>
        /// Bearbeitung wurde bestätigt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("OnEditCategoryValue")]
        public void OnEditCategoryValue(object sender, EventArgs e)
        {
            // All cable and other category views get this event, so only the active view acts on
            // it; otherwise every view would react to one button press.
            if (IsActive)
                View.EditEntryPoint();
        }

        /// <summary>
        /// Hinzufügen wurde bestätigt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("OnAddCategoryValue")]
        public void OnAddCategoryValue(object sender, EventArgs e)
        {
            if (IsActive)
                View.AddNewEntryPoint();
        }

        /// <summary>
        /// Löschen wurde bestätigt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("OnDeleteCategoryValue")]
        public void OnDeleteCategoryValue(object sender, EventArgs e)
        {
            if (IsActive)
                View.DeleteEntryPoint();
        }

        #endregion ButtonHandling

        #region LanguageHandling

        /// <summary>
        /// Neuer Typ ist aktiv
        /// </summary>
        /// <param name="sender">Der Sender</param>
        /// <param name="e">Die Parameter</param>
        [EventSubscription("OnActiveCategoryChanged")]
        public void OnActiveCategoryChanged(object sender, EventArgs<Type> e)
        {
            Type type = e.Data;

            // The presenter counts as active only when the type of its own view matches the
            // category type sent in the event.
            IsActive = View.GetType() == type;

            if (IsActive)
            {
                // Reapplies the last stored library base; the value itself does not change.
                OnSelectionLibraryOrConfiguration(_libraryBase); 

                // Senden das der Speichern Button wieder grundsätzlich aktiv ist
                WorkItem.EventTopics["EnableCategoryEdit"].Fire(this, new EventArgs<Boolean>(true), WorkItem, PublicationScope.Global);
            }
        }

        public void LocalizeStorageInformation()
        {
            // With no selection yet, an empty text is shown instead of storage information from an
            // unknown source.
            if (_libraryBase != null)
                LocalizeStorageInformation(_libraryBase); 
            else
                View.SetStorageInformation(String.Empty);
        }

        #endregion LanguageHandling

        internal void RefreshDataFilling()
        {
            // Shows the current cable again through the same filter used for selections, so
            // repeated refreshes within the filter window collapse into one update.
            ShowItem(_actualItem);
        }

        internal bool ChangeCalibrationPointFrequency(ICableCalibrationPointEntry entry, ICable _shownCable, double value, ICombinedSIUnit unit, out string errorText)
        {
            errorText = string.Empty;

            // A null entry is only logged and gives false with an empty error text, so the user
            // sees no message.
            if (entry == null)
            {
                Logger.WriteError("Error during change an antenna entry", Category.System);
                return false;
            }

            // Setze den Eintrag anhand von Frequenz und Einheit aus der View
            if (!_actualItem.CalibrationPoints.TryChangeFrequencyValue(entry, value, unit))
            {
                errorText = _actualItem.CalibrationPoints.GetLastError();
                return false;
            }

            return true;
        }

        internal bool ChangeFrequencyMiniumum(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
                return false;

            if (!_actualItem.TrySetFrequencyMinimum(value))
            {
                errorText = _actualItem.GetLastError();
                return false;
            }

            return true;
        }

        internal bool ChangeFrequencyMaxiumum(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
                return false;

            if (!_actualItem.TrySetFrequencyMaximum(value))
            {
                errorText = _actualItem.GetLastError();
                return false;
            }

            return true;
        }

        public bool ChangeCalibrationPointCalibrationValue(ICableCalibrationPointEntry entry, ICable cable, double value, IUnitCableAttenuationFactor unit, out string errorText)
        {
            errorText = string.Empty;

            if (entry == null)
                return false;

            if (cable == null)
                return false;

            // This method works on the cable passed in, not on _actualItem; the value is narrowed
            // to float, so digits beyond float precision are lost.
            if (!cable.CalibrationPoints.TryChangeCalibrationValue(entry, Convert.ToSingle(value), unit))
            {
                errorText = cable.CalibrationPoints.GetLastError();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Behandelt einen Sprachwechsel
        /// </summary>
        /// <param name="sender">Der Aufrufer</param>
        /// <param name="e">Zusätzliche Programmargumente</param>
        [EventSubscription("OnLanguageChanged", ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender, EventArgs<string> e)
        {
            // Subscribed on the UI thread because the view controls are changed here.
            View.LocalizeView();
        }

        
        internal bool IsEditAllowed()
        {
            if (_actualItem == null)
                return false; 

            // Die DefaultKabels dürfen nicht veränderbar sein. 
            if (_actualItem.GetType().Equals(typeof(Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.JalvanorCable)))
                return false;

            return true; 
        }
    }
}
