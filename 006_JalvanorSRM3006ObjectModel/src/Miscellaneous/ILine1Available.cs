/*
 * Exposes the first line's color as an ARGB int and its width as a byte.
 */
namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous
{
    public interface ILine1Available
    {
        int LineColor1Argb{ get; set; }
        byte LineWidth1 { get; set; }

    }

}
