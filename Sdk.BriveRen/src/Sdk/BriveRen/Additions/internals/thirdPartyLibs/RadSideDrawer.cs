/*
 * Reads the main and drawer views out of a RadSideDrawer control by reflection, with no
 * compile-time dependence on that library. The static constructor resolves the control's type once
 * from the assembly that Telerik located. Content then checks a view against that type and reads
 * its two properties into a RadSideDrawerContent pair. Any failure gives null rather than an
 * exception.
 */
using System;
using System.Reflection;
using Xamarin.Forms;

namespace Sdk.BriveRen.Additions.internals.thirdPartyLibs
{
	class RadSideDrawerContent
	{
		private View _mainContent;
		private View _drawerContent;

		internal View MainContent
		{
			get
			{
				return _mainContent;
			}
		}

		internal View DrawerContent
		{
			get
			{
				return _drawerContent;
			}
		}

		internal RadSideDrawerContent(View mainContent, View drawerContent)
		{
			_mainContent = mainContent;
			_drawerContent = drawerContent;
		}
	}

	static class RadSideDrawer
	{
		private const string RadSideDrawerTypeName = "Telerik.XamarinForms.Primitives.RadSideDrawer";

		private const string MainContentPropertyName = "MainContent";
		private const string DrawerContentPropertyName = "DrawerContent";

		/// <summary>
		/// Stays null when the Telerik assemblies are missing or the type name does not resolve.
		/// </summary>
		static private Type radSideDrawerType;

		static RadSideDrawer()
		{
			if (Telerik.HasTelerik)
			{
				try
				{
					radSideDrawerType = Telerik.TelerikAssembly.GetType(RadSideDrawerTypeName);
				}
				catch (Exception e)
				{
					AlsatoLogger.Warn($"RadSideDrawer", e);
					radSideDrawerType = null;
				}

				if (radSideDrawerType == null)
				{
					AlsatoLogger.Info("No Telerik RadSideDrawer found");
				}
				else
				{
					AlsatoLogger.Info("Telerik RadSideDrawer found");
				}
			}
		}

		internal static RadSideDrawerContent Content(Xamarin.Forms.View drawer)
		{
			if (drawer == null)
			{
				return null;
			}

			var drawerType = drawer.GetType();
			if (drawerType == null)
			{
				return null;
			}

			RadSideDrawerContent result = null;
			try
			{
				// With radSideDrawerType null, IsSubclassOf throws inside the try. A missing
				// Telerik type therefore also ends in the logged null result. Derived drawer types
				// match too, and their properties are read from the runtime type.
				if (drawerType == radSideDrawerType || drawerType.IsSubclassOf(radSideDrawerType))
				{
					View main;
					PropertyInfo mainProperty = drawerType.GetProperty(MainContentPropertyName);
					main = (View)mainProperty.GetValue(drawer, null);

					PropertyInfo drawerProperty = drawerType.GetProperty(DrawerContentPropertyName);
					View drawerContent = (View)drawerProperty.GetValue(drawer, null);

					result = new RadSideDrawerContent(main, drawerContent);
				}
			}
			catch (Exception e)
			{
				AlsatoLogger.Warn($"RadSideDrawer.Content", e);
				result = null;
			}

			return result;
		}
	}
}
