namespace Jalvanor.SRM3006.Configuration.Views.StandardEditView
{
  using System;
  using System.Windows.Forms;
  using Jalvanor.SRM3006.Infrastructure.Interface;
  using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
  using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
  using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
  using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
  using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;
  using Jalvanor.SRM3006.Configuration.Views.StandardEditView;

  /// <summary>
  /// Dialog for editing an exitsting entry for a standard of type 'FieldPoint'.
  /// Implementation of the 'Humble Dialog' pattern, so that the dialog has no business logic 
  /// and is easily testable.
  /// The lionshare of the code comes from the class 'StandardView'. 
  /// Seems rather much for such a small dialog. In order to avoid code duplication, an inheritance 
  /// hierarchy was chosen instead of several utility classes.
  /// The chosen inheritance hierarchy is rather deep though.
  /// </summary>
  public class StandardEditView : StandardAddView
  {
    #region members

    /// <summary>
    /// required for VS.NET Designer support
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    
    #endregion

    #region construction


    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="entry">The entry to edit</param>
    /// <param name="standard">The standard the entry belongs to</param>
    /// <param name="collection">The collection the entry belongs to</param>
    public StandardEditView(
      IFieldPointEntry entry, 
      IStandard standard, 
      IFieldPointEntryCollection collection) : base(entry, standard, collection)
    {
      // The edit dialog reuses the add dialog, so the add button is hidden and the action button
      // is relabelled to edit.
      this.ShowAddButton = false;
      this.LocalizeEditButton("ID_ButtonEdit");
    }

    #endregion

    #region overrides

    /// <summary>
    /// Event-Method fired when the action-button (in this case the edit button)
    /// is clicked.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event data</param>
    /// <returns>
    /// Signality whether action should be performed
    /// </returns>
    protected override bool PerformAction(object sender, EventArgs e)
    {
			bool dialogResult = true;
      // With no entry to edit there is nothing to apply, and true lets the dialog close.
      if (_actualEntry == null)
      {
				dialogResult = true;
      }else{	
        double frequency;
        ICombinedSIUnit frequencyUnit;
        double field;
        ILevelUnit fieldUnit;
        FieldFrequencyFormula fieldFrequencyFormula;
        float transducerFactor;
        if (GetValuesEntered(
          out frequency, 
          out frequencyUnit, 
          out field, 
          out fieldUnit, 
          out fieldFrequencyFormula,
          out transducerFactor))
        {
          // Values are applied only through the collection, so it can refuse a change that
          // conflicts with its other entries; on refusal the entry is left for the collection to
          // report on.
          if (_actualCollection.TryChangeEntry(
            _actualEntry,
            frequency,
            frequencyUnit,
            field,
            fieldUnit,
            fieldFrequencyFormula,
            transducerFactor))
          {
            dialogResult = true;
          }else{
            // The message is read right after the failed call, since it describes the last refusal
            // of this collection.
            string lastErrorMessage = _actualCollection.GetLastError();
            MessageBoxView messageBoxView = new MessageBoxView(
              lastErrorMessage, 
              LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
              MessageBoxButtons.OK,
              MessageBoxIcon.Error);
            messageBoxView.ShowDialog();
      
            // Returning false keeps the dialog open with the entered values, so the user can
            // correct them after closing the error box.
            dialogResult = false;
          }
        }else{
          // Input that cannot be read also keeps the dialog open; no message box is shown from
          // here for this case.
          dialogResult = false;
        }
      }
      return dialogResult;
    }

    /// <summary>
    /// Localizes the view.
    /// </summary>
    protected override void LocalizeView()
    {
      base.LocalizeView();
      // The title is set after the base localization so that it replaces the title set there.
      this.Text = LanguagePicker.Instance.GetValueForID("ID_StandardEditViewTitle");
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if ( disposing )
      {
        // The designer container is only created in InitializeComponent and may still be null
        // here.
        if ( components != null ) 
        {
          components.Dispose();
        }
      }
      base.Dispose ( disposing );
    }
    #endregion

    #region component designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
    #endregion
  }
}
