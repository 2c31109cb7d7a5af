/*
 * Checks a changed Y value for one settings row, returning a result and message.
 */
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration.Views.ViewOptionsView
{
    public interface IGraphViewValueChecker
    {
        bool CheckYValues(int rowIndex, ViewOptionsSettings settings, double changedValue, out string message);
    }
}
