namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    using Jalvanor.SRM3006.ObjectModel.Model;
    using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using System.Runtime.CompilerServices;
    using System;
	
    /// <summary>Class TraceCollectionRowBaseLevelRecorder.</summary>
    public class TraceCollectionRowBaseLevelRecorder : TraceCollectionRowBase, ITraceCollectionRowBaseLevelRecorder, ITraceCollectionRowBase, ITraceCollectionRowGeneric<TraceValue, ITraceValue, ITraceCollection, ITraceAsValues>
    {
        /// <summary>Initializes a new instance of the <see cref="TraceCollectionRowBaseLevelRecorder" /> class.</summary>
        /// <param name="aTraceCollection">The Trace collection.</param>
        /// <param name="aRowIndex">Index of the row.</param>
        public TraceCollectionRowBaseLevelRecorder(Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceCollectionLevelRecorder aTraceCollection, int aRowIndex) : base(aTraceCollection, aRowIndex)
        {
        }

        /// <summary>Creates this instance.</summary>
        /// <returns>TraceValue.</returns>
        protected override Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValue CreateNew()
        {
            // The level-recording getters below cast whatever the base stores to
            // ITraceValueLevelRecorder, so entries made here must be TraceValueLevelRecorder;
            // returning another ITraceValue type would make those casts throw
            // InvalidCastException.
            TraceValueLevelRecorder recorder = new TraceValueLevelRecorder();
            return recorder;
        }

        /// <summary>Gets the trace value at the Act position.</summary>
        /// <value>The act.</value>
        public Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder Act
        {
            get
            {
                // Explicit cast, not "as": a stored value of another type throws
                // InvalidCastException here instead of returning null, while a null held by the
                // base passes through as null.
                return (Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder)base.Act;
            }
        }

        /// <summary>Gets the trace value at the Avg position.</summary>
        /// <value>The Avg.</value>
        public Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder Avg
        {
            get
            {
                // Hides base.Avg with a narrower type; callers holding the row as
                // TraceCollectionRowBase still get the base ITraceValue.
                return (Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder)base.Avg;
            }
        }

        /// <summary>Gets the trace value at the Max position.</summary>
        /// <value>The Max.</value>
        public Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder Max
        {
            get
            {
                // Like the other getters, this only narrows the type of the value the base holds
                // for this position and creates nothing itself.
                return (Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder)base.Max;
            }
        }

        /// <summary>Gets the trace value at the MaxPeak position.</summary>
        /// <value>The mx p.</value>
        public Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder MaxPeak
        {
            get
            {
                // The cast relies on the row's entries having been created through CreateNew in
                // this class.
                return (Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder)base.MaxPeak;
            }
        }

        /// <summary>Gets the trace value at the MaxRMS position.</summary>
        /// <value>The mx RMS.</value>
        public Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder MaxRMS
        {
            get
            {
                // Throws InvalidCastException if the base holds a non-level-recording value for
                // this position.
                return (Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder)base.MaxRMS;
            }
        }

        /// <summary>Gets the trace value at the Min position.</summary>
        /// <value>The Min.</value>
        public Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder Min
        {
            get
            {
                // Hides the base member rather than overriding it, so which getter runs depends on
                // the static type of the reference.
                return (Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder)base.Min;
            }
        }

        /// <summary>Gets the trace value at the MnA position.</summary>
        /// <value>The mn A.</value>
        public Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder MnA
        {
            get
            {
                // The position name is passed through unchanged from the base member of the same
                // name.
                return (Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder)base.MnA;
            }
        }

        /// <summary>Gets the trace value at the MxA position.</summary>
        /// <value>The mx A.</value>
        public Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder MxA
        {
            get
            {
                // The position name is passed through unchanged from the base member of the same
                // name.
                return (Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder)base.MxA;
            }
        }

        /// <summary>Gets the trace value at the Peak position.</summary>
        /// <value>The Peak.</value>
        public Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder Peak
        {
            get
            {
                // Same cast rule as Act: a value of another type throws instead of returning null.
                return (Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder)base.Peak;
            }
        }

        /// <summary>Gets the trace value at the RMS position.</summary>
        /// <value>The RMS.</value>
        public Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder RMS
        {
            get
            {
                // Same cast rule as Act: a value of another type throws instead of returning null.
                return (Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder)base.RMS;
            }
        }

        /// <summary>Gets the trace value at the SpA position.</summary>
        /// <value>The sp A.</value>
        public Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder SpA
        {
            get
            {
                // The position name is passed through unchanged from the base member of the same
                // name.
                return (Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder)base.SpA;
            }
        }

        /// <summary>Gets the trace value at the Std position.</summary>
        /// <value>The Std.</value>
        public Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder Std
        {
            get
            {
                // Same cast rule as Act: a value of another type throws instead of returning null.
                return (Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder)base.Std;
            }
        }

        /// <summary>Gets the trace value of the given trace type.</summary>
        /// <param name="aTraceType">Type of the trace.</param>
        /// <returns>The trace value.</returns>
        public Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder getValue(Jalvanor.SRM3006.ObjectModel.Model.Interfaces.TraceTypes aTraceType)
        {
            // Same cast rule as the named getters; whatever the base does with an unknown trace
            // type happens before the cast.
            return (Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceValueLevelRecorder)base.getValue(aTraceType);
        }
    }
}
