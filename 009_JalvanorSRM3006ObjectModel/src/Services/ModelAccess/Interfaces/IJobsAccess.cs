namespace Jalvanor.SRM3006.ObjectModel.Services.ModelAccess.Interfaces
{
    /// <summary>
    /// Signature of handler for IJobsAccess's ModelChange event.
    /// </summary>
    /// <param name="aChange">Indicates the type of change.</param>
    public delegate void ModelChangeHandler(string aChange);
}
