/*
 * Builds a copy descriptor from a database type and a source description when a drag starts, and
 * exposes it both as its interface and through its type.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Services.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Services.ModelCopyPasteDragDrop
{
    public class DragDropHandler
    {
        private DatabaseCopyDescriptor _databaseDragDescriptor;

        public DatabaseType SourceType
        {
            get { return _databaseDragDescriptor.Type; }
        }

        public DragDropHandler(DatabaseType aDatabaseType, string aSourceDescription)
        {
            _databaseDragDescriptor = new DatabaseCopyDescriptor();
            // The descriptor is created and initialised once here, and the handler never replaces
            // it.
            _databaseDragDescriptor.Init(aDatabaseType, aSourceDescription);
        }

        public IDatabaseCopyDescriptor DragDescriptor
        {
            get { return _databaseDragDescriptor; }
        }
    }
}
