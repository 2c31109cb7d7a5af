using System;
namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces
{
    /// <summary>
    /// Represents an object for <see cref="ILanguageCollection"/>.
    /// </summary>
    /// <remarks>
    /// The UniqueId will be valid for the ConfigFile.
    /// </remarks>
    public interface ILanguage : Common.Interfaces.IItemBase, Common.Interfaces.ITryParsePattern, ICloneable
    {
        /// <summary>
        /// Gets or sets the language entries.
        /// </summary>
        ILanguageEntryCollection LanguageEntries { get; set; }
    }
    /// <summary>
    /// Defines an internal interface for representing a collection that contains <see cref="ILanguage"/> objects.
    /// </summary>
    internal interface ILanguageCollectionInternal : ILanguageCollection, 
        Common.Interfaces.ILibraryBaseCategoryCollection<ILanguage>
    {
        /// <summary>
        /// Removes an item from this collection.
        /// </summary>
        /// <param name="item">Item to remove</param>
        /// <exception cref="SRM3006.ObjectModel.Exceptions.ExceptionMinimumItemsFailure">
        /// If the collection tries to remove all items.
        /// </exception>
        void RemoveItem(ILanguage item);
    }
    /// <summary>
    /// Represents a single language object with unique id and language string.
    /// </summary>
    public interface ILanguageEntry : Common.Interfaces.IItemBase, IEquatable<ILanguageEntry>, ICloneable, Common.Interfaces.ITryParsePattern
    {
        /// <summary>
        /// Gets the id for an entry. 
        /// </summary>
        /// <remarks>Every entry must have a unique name.</remarks>
        string UniqueId { get;}

        /// <summary>
        /// Gets the language string.
        /// </summary>
        string LanguageString { get;}
    }
    /// <summary>
    /// Represents a collection that contains <see cref="ILanguageEntry"/> objects.
    /// </summary>
    public interface ILanguageEntryCollection : Common.Interfaces.IItemBaseWithRemoveCollection<ILanguageEntry>, ICloneable, Common.Interfaces.ITryParsePattern
    {
        /// <summary>
        /// Adds a new <see cref="ILanguageEntry"/> object to the collection.
        /// </summary>
        /// <returns>The newly added object.</returns>
        /// <exception cref="Exceptions.ExceptionItemMaxCapacity">
        /// If there are more items added than the maximum allowed.
        /// </exception>
        ILanguageEntry AddNew();
        /// <summary>
        /// Changes the UniqueId and LanguageString of an item contained in this collection.
        /// </summary>
        /// <param name="item">Item to change.</param>
        /// <param name="id">New UniqueId.</param>
        /// <param name="languageString">New language entry.</param>
        /// <exception cref="Exceptions.ExceptionItemNameCollision">
        /// If the UniqueId collides with another <see cref="ILanguageEntry"/> you have tried to update.
        /// </exception>
        void ChangeLanguageEntry(ILanguageEntry item, string id, string languageString);
        /// <summary>
        /// Tries to change the UniqueId and LanguageString of an item contained in this collection.
        /// </summary>
        /// <param name="item">Item to change.</param>
        /// <param name="id">New UniqueId.</param>
        /// <param name="languageString">New language entry.</param>
        /// <returns>False, if change failed.</returns>
        bool TryChangeLanguageEntry(ILanguageEntry item, string id, string languageString);
    }
    /// <summary>
    /// Represents an internally usable <see cref="ILanguageEntry"/> object so that the default get property 
    /// will be overridden in order to set the certain data.
    /// </summary>
    public interface ILanguageEntryInternal : ILanguageEntry
    {
        #region IConfigFileIdentifiableObject Members

        /// <summary>
        /// Gets or sets the id for an entry. 
        /// </summary>
        /// <remarks>Every entry must have a unique name.</remarks>
        new string UniqueId { get; set; }

        #endregion

        #region ILanguageObject Members

        /// <summary>
        /// Gets or sets the language entry.
        /// </summary>
        new string LanguageString { get; set; }

        #endregion
        /// <summary>
        /// Changes the UniqueId of this object.
        /// </summary>
        /// <param name="id">New UniqueId.</param>
        void ChangeUniqueId(string id);
        /// <summary>
        /// Tries to change the UniqueId of this object.
        /// </summary>
        /// <param name="id">New UniqueId.</param>
        /// <returns>False, if change failed.</returns>
        bool TryChangeUniqueId(string id);
        /// <summary>
        /// Changes the LanguageEntry of this object.
        /// </summary>
        /// <param name="languageString">New LanguageEntry.</param>
        void ChangeLanguageEntry(string languageString);
        /// <summary>
        /// Tries to change the LanguageEntry of this object.
        /// </summary>
        /// <param name="languageString">New LanguageEntry.</param>
        /// <returns>False, if change failed.</returns>
        bool TryChangeLanguageEntry(string languageString);
    }
}
