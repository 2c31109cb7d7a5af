namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces
{
    /// <summary>
    /// Represents a collection that contains <see cref="ILanguage"/> objects.
    /// </summary>
    public interface ILanguageCollection : Common.Interfaces.ILibraryBaseCategoryCollection<ILanguage>, Common.Interfaces.ITryParsePattern
    {
    }
}
