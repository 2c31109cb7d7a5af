namespace Jalvanor.SRM3006.ObjectModel.Common.Interfaces
{
    /// <summary>
    /// Library item's base class.
    /// </summary>
    public interface IItemLongNameBase : IItemBase, ITryParsePattern
    {
        /// <summary>
        /// Gets the long name.
        /// </summary>
        string LongName { get; }

        /// <summary>
        /// Limits the max. length of long name.
        /// </summary>
        int MaxCharsForLongName { get; }

        /// <summary>
        /// New items are considered as non valid.
        /// </summary>
        bool IsDataValid { get; set; }
    }
}
