namespace Jalvanor.SRM3006.Extras.Views.ExtrasMainView
{
    public enum UpdateType
    {
        /// <summary>
        /// The numbers are fixed explicitly, so code that stores or compares them as integers stays
        /// valid if members are reordered.
        /// </summary>
        Bootloader = 0,
        Firmware = 1,
        Undefined = 2
    }
}
