using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Services.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Services.ModelCopyPasteDragDrop
{
    /// <summary>
    /// Signature of handler for IDatabaseCopyDescriptorSet's instance's databaseCopyDescriptorSet event.
    /// </summary>
    /// <param name="aIsAvailable">Specifies if a database is available for copy operations.</param>
    public delegate void OnDatabaseCopyDescriptorSetHandler(bool aIsAvailable);

}
