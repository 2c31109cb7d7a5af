/*
 * Extends the CAB module description with a name and a list of dependency strings.
 */
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.Configuration;

namespace Jalvanor.SRM3006.Infrastructure.Library.Services
{
	public interface IDependentModuleInfo : IModuleInfo
	{
		IList<string> Dependencies { get; }
		string Name { get; }
	}
}
