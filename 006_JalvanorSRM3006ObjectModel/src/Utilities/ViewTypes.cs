/*
 * How data is shown: as a bar graph or as a table.
 */
namespace Jalvanor.SRM3006.ObjectModel.Utilities
{
    public enum ViewTypes { BarGraph, Table }
}
