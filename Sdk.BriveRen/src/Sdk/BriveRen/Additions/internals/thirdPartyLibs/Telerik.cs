/*
 * Detects whether both Telerik Forms assemblies are loaded and exposes them to the reflection
 * helpers. The static constructor runs once and scans only assemblies already in the current
 * AppDomain, matching by exact simple name. An assembly loaded after that point is never seen.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Sdk.BriveRen.Additions.internals.thirdPartyLibs
{
	static class Telerik
	{
		private const string TelerikAssemblyName = "Telerik.XamarinForms.Primitives";
		private const string TelerikAssemblyCommonName = "Telerik.XamarinForms.Common";

		internal static bool HasTelerik { get; private set; }

		internal static Assembly TelerikAssembly { get; private set; }

		internal static Assembly TelerikAssemblyCommon { get; private set; }

		static Telerik()
		{
			TelerikAssembly = AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name.Equals(TelerikAssemblyName)).FirstOrDefault();
			TelerikAssemblyCommon = AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name.Equals(TelerikAssemblyCommonName)).FirstOrDefault();
			if (TelerikAssembly != null && TelerikAssemblyCommon != null)
			{
				HasTelerik = true;
			}
			else
			{
				HasTelerik = false;
			}
		}
	}
}
