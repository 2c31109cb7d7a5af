namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using System.Drawing;

    /// <summary>
    /// Adds a screenshot image to the dataset frame info, for views that display one.
    /// </summary>
    public interface IDisplayViewFrameInfoScreenshot : IDisplayViewFrameInfoDataset, IDisplayViewFrameInfoGeneric<IDataset>
    {
        Image Screenshot { get; }
    }
}
