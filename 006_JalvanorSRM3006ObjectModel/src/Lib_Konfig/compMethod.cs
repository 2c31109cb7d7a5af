/*
 * Lists sort orders. SortAscending is 0, so it is the default value.
 */
namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig
{
    public enum compMethod { 
        SortAscending,
        SortDescending,
        NoneSort
    };
}
