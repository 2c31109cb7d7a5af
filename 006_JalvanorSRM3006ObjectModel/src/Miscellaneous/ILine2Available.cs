/*
 * Counterpart for the second line: color as an ARGB int, width as a byte.
 */
namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous
{
    public interface ILine2Available
    {
        int LineColor2Argb { get; set; }
        byte LineWidth2 { get; set; }

    }

}
