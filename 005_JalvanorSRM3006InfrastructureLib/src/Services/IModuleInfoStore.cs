/*
 * Declares a source that supplies a module list as one XML string.
 */
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Configuration;

namespace Jalvanor.SRM3006.Infrastructure.Library.Services
{
    public interface IModuleInfoStore
    {
        string GetModuleListXml();
    }
}
