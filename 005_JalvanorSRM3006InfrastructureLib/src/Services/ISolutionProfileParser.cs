/*
 * Declares parsing of an XML string into an array of CAB module descriptions.
 */
using Microsoft.Practices.CompositeUI.Configuration;
using System.Xml.Schema;
using Microsoft.Practices.ObjectBuilder;

namespace Jalvanor.SRM3006.Infrastructure.Library.Services
{
    public interface ISolutionProfileParser
    {
        IModuleInfo[] Parse(string xml);
    }
}
