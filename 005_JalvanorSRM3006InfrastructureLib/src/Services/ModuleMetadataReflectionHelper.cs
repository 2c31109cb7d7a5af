using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
namespace Jalvanor.SRM3006.Infrastructure.Library.Services {
	/// <summary>
	/// Provides helper methods for getting metadata from an assembly
	/// </summary>
	public static class ModuleMetadataReflectionHelper {
		/// <summary>
		/// Gets the module name from the metadata of a given assembly name.
		/// </summary>
		/// <param name="assemblyFilename">Assembly filename to look up for module name</param>
		/// <returns></returns>
		public static string GetModuleName(string assemblyFilename) {
			// Any failure, such as a missing file or an invalid assembly, yields null instead of
			// an exception.
			try {
				// A relative name resolves against the current working directory.
				// GetModuleDependencies resolves against the application base directory instead.
				string assemblyFilePath = Path.GetFullPath(assemblyFilename);
				return GetModuleName(System.Reflection.Assembly.LoadFile(assemblyFilePath));
			}
			catch { return null; }
		}
		/// <summary>
		/// Retrieves the module name from the specified assembly.
		/// </summary>
		/// <param name="assm">The assembly to retrieve the module name from.</param>
		/// <returns></returns>
		public static string GetModuleName(Assembly assm) {
			// Only the first ModuleAttribute counts, and inherited attributes are ignored. Returns
			// null when the assembly has none.
			foreach (ModuleAttribute moduleInfo in
				 assm.GetCustomAttributes(typeof(ModuleAttribute), false)) {
				return moduleInfo.Name;
			}
			return null;
		}
		/// <summary>
		/// Retrieves the list of dependencies for the module file specified.
		/// </summary>
		/// <param name="assemblyFilename">The assembly filename.</param>
		/// <returns></returns>
		public static IList<string> GetModuleDependencies(string assemblyFilename) {
			try {
				// Module should be in the same folder as the Shell.exe assembly
				return GetModuleDependencies(System.Reflection.Assembly.LoadFile(
				   System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyFilename)));
			}
			catch (Exception) {
				// A load failure gives an empty list, which callers cannot tell apart from a
				// module without dependencies.
				return new List<string>();
			}
		}
		/// <summary>
		/// Retrieves the list of dependencies for the specified assembly.
		/// </summary>
		/// <param name="assm">The assm.</param>
		/// <returns></returns>
		public static IList<string> GetModuleDependencies(Assembly assm) {
			// Holds one name per ModuleDependencyAttribute, in the order reflection returns them.
			List<String> dependencies = new List<String>();
			foreach (ModuleDependencyAttribute moduleDependencyAttribute in
				 assm.GetCustomAttributes(typeof(ModuleDependencyAttribute), false)) {
				dependencies.Add(moduleDependencyAttribute.Name);
			}
			return dependencies;
		}
	}
}
