/*
 * Single yes-or-no decision on whether the RBW should be adjusted automatically.
 */
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Persistency.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase.Interfaces
{
    public interface INonConformRbwStrategy
    {
        bool ShouldRbwAutomaticallyAdjusted();
    }
}
