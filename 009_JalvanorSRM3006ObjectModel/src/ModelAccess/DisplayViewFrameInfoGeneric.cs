using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
  // Common basis for dataset and spectral image views for 3006
  public class DisplayViewFrameInfoGeneric<T>
  {
    // Device for which the description header info is provided
    protected T _t;

    public DisplayViewFrameInfoGeneric(T aT)
    {
      _t = aT;
    }
  }

  public class DisplayViewFrameInfoDataset
    : DisplayViewFrameInfoGeneric<IDataset>, IDisplayViewFrameInfoDataset
  {
    // Device for which the description header info is provided
    protected IDataset _dataset;

    public DisplayViewFrameInfoDataset(IDataset aDataset):base(aDataset)
    {
      // _dataset holds the same reference as _t, typed as IDataset for the header accessors below.
      _dataset = base._t;
    }

    public int Index
    {
      // Every header property reads through DatasetHeader on each access, so values follow the
      // dataset at the time they are read, and a null header or nested part throws when read.
      get { return _dataset.DatasetHeader.DatasetId.Index; }
    }

    public string Model
    {
      get { return _dataset.DatasetHeader.DeviceInfo.Name; }
    }

    public string SerialNr
    {
      get { return _dataset.DatasetHeader.DeviceInfo.SerialNumber; }
    }

    public DateTime StoringDate
    {
      get { return _dataset.DatasetHeader.StoringDate; }
    }

    public int SubIndex
    {
      get { return _dataset.DatasetHeader.DatasetId.SubIndex; }
    }

    public MeasurementType Type
    {
      get { return _dataset.DatasetHeader.MeasurementType; }
    }
  }
}
