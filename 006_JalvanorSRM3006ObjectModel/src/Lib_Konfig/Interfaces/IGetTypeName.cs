/*
 * Lets an item report a type name as a string.
 */
namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces
{
    public interface IGetTypeName
    {
        string GetTypeName();
    }
}
