namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;

    /// <summary>
    /// Bundles a dataset with its adorned form, attached info and measurement frame. It offers two
    /// copy forms, one of which takes a source. The Dataset itself is read-only.
    /// </summary>
    public interface IDatasetComplete
    {
        IDatasetComplete copy(IDatasetComplete aDatasetCompleteSrc);
        IDatasetComplete copy();

        IAttachedInfoModel AttachedInfoModel { get; set; }

        IDataset Dataset { get; }

        IDatasetAdorned DatasetAdorned { get; set; }

        IMeasurementFrame MeasurementFrame { get; set; }
    }
}
