/*
 * Lets views switch toolbar buttons on or off, either the library and category edit groups as a
 * whole or single buttons. The single buttons are library copy, cut, paste, select and select-all,
 * and category edit, delete and add.
 */
using DevComponents.DotNetBar;

namespace Jalvanor.SRM3006.Configuration.Views
{
    /// <summary>
    /// Provides the functions needed from a toolbar manager.
    /// </summary>
    public interface IConfigurationToolbarHelper
    {
        void EnableCategoryEditButtons(bool enable);
        void EnableLibraryEditButtons(bool enable);
        void EnableLibraryEditCopyButton(bool enabled);
        void EnableLibraryEditCutButton(bool enabled);
        void EnableLibraryEditPasteButton(bool enabled);
        void EnableLibrarySelectButton(bool enabled);
        void EnableLibrarySelectAllButton(bool enabled);

        void EnableCategoryEditButton(bool enabled);
        void EnableCategoryDeleteButton(bool enabled);
        void EnableCategoryAddButton(bool enabled);
    }
}
