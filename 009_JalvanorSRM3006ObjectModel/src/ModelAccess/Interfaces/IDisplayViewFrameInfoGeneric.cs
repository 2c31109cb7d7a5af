namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>
    /// Common basis of the view infos; T is the object the info describes.
    /// </summary>
    public interface IDisplayViewFrameInfoGeneric<T>
    {
    }
}
