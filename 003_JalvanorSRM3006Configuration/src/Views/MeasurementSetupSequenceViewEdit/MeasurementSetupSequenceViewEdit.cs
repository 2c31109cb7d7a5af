/*
 * Reuses the add dialog for editing an existing setup-sequence entry: the add button is hidden,
 * the edit button is relabelled and the window title is localized. PerformAction applies the
 * entered values to the entry through the routine's SetupSequences collection, one property at a
 * time. It reports the collection's last error, if there is one, in a modal message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Configuration.BaseViews;

namespace Jalvanor.SRM3006.Configuration.Views.MeasurementSetupSequenceViewEdit
{
	public class MeasurementSetupSequenceViewEdit : Jalvanor.SRM3006.Configuration.Views.MeasurementSetupSequenceViewAdd.MeasurementSetupSequenceViewAdd
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "MeasurementSetupSequenceViewEdit";
        }
		#endregion
		
		/// <summary>
		/// The entry and routine are passed to the add view, which provides Entry, ActualRoutine
		/// and the input fields.
		/// </summary>
		public MeasurementSetupSequenceViewEdit(ISetupSequenceEntry entry, IMeasurementRoutine routine) : base(entry, routine)
		{   
			ShowAddButton = false;
			LocalizeEditButton("ID_ButtonEdit");    
	    }
    
       	protected override void LocalizeView()
       	{
       		base.LocalizeView();
			
			this.Text = LanguagePicker.Instance.GetValueForID("ID_MeasurementSetupSequenceEditViewTitle");
		}
		
		protected override bool PerformAction()
		{
			// A missing entry is logged as an error and returns true, the same value as a
			// successful edit.
			if (Entry == null)
			{                      
				Alritra.Logging.Logger.WriteError("Error during edit an entry", Alritra.Logging.Category.Exception); 
				return true;
			}
		                        
			string 							setupName;   	
		    StoringConditions 				storingCondition;
		    AutoNextSteps 					autoNextStep;
		    long 							testCycles;
		    long 							testCyclesDeviationInPercent;
		    string							text;
		    
		    bool entered = GetEnteredValues(out setupName, out storingCondition, out autoNextStep, 
		                                 out testCycles, out testCyclesDeviationInPercent,
		                                 out text);
		    
		    
		    // Returns false without changing anything when the entered values cannot be read.
		    if (!entered)
		    {
		        return false;
		    }
		    
		    // Changes are applied in a fixed order (auto-next step, name, storing condition with
		    // its cycles and deviation, text) and stop at the first refusal. Changes accepted
		    // before a refusal are not undone here.
		    if (ActualRoutine.SetupSequences.TryChangeAutoNextStep(Entry, autoNextStep))
		    {
		    	if (ActualRoutine.SetupSequences.TryChangeSetupName(Entry, setupName))
		    	{
		    		if (ActualRoutine.SetupSequences.TryChangeStoringCondition(Entry, storingCondition, testCycles, testCyclesDeviationInPercent))
		    		{
		    			if (ActualRoutine.SetupSequences.TryChangeText(Entry, text))
		    			{
	    				    return true;
		    			}
		    		}
		    	}
		    }

            string error = ActualRoutine.SetupSequences.GetLastError();
            // A refusal without an error text returns false without showing any message.
            if (string.IsNullOrEmpty(error))
            {
                return false;
            }

            MessageBoxView message = new MessageBoxView(error, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), 
                                                   MessageBoxButtons.OK, MessageBoxIcon.Hand);
            message.ShowDialog();
			
			return false;
		}
	}
}
