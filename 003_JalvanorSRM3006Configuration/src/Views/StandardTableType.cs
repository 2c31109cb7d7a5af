/*
 * Kind of standard table; Undefined is the enum's default value.
 */
namespace Jalvanor.SRM3006.Configuration.Views
{
    public enum StandardTableType
    {
        Undefined,
        HField,
        EField
    }
}
