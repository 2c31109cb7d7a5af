/*
 * Declares a service that returns a profile catalog string for the given roles, with a settable
 * Url for where it is fetched from.
 */
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Infrastructure.Library.Services
{
    public interface IProfileCatalogService
    {
        string GetProfileCatalog(string[] roles);
        string Url { get; set; }
    }
}
