namespace Jalvanor.SRM3006.Infrastructure.Interface
{
    /// <summary>
    /// The licence mode the running software reports through
    /// <see cref="Services.IActiveSRMSoftware.LicenceMode"/>; the presenters ask for it in IsTs().
    /// </summary>
    public enum SoftwareLicenceMode
    {
        /// <summary>The standard mode.</summary>
        Standard,
        /// <summary>The TS mode.</summary>
        Ts
    }
}
