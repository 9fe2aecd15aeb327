/*
 * Finds the view a RadSlideView is currently showing by walking the control's private internals
 * through reflection. The static constructor resolves the slide view, presenter, content manager
 * and native container types once, and IsRadSlideView tests a view against the first of these.
 * Content follows slide view, then presenter field, content manager field, list of native
 * children, and finally the container's wrapped view. The walk depends on the library's private
 * field and type names, so any name that does not resolve makes Content log a warning and return
 * null.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Sdk.BriveRen.Additions.internals.thirdPartyLibs
{
    static internal class RadSlideView
	{
        private const string RadSlideViewTypeName = "Telerik.XamarinForms.Primitives.RadSlideView";
        private const string ContentManagerTypeName = "Telerik.XamarinForms.Primitives.SlideView.ContentManagerBase";
        private const string RadSlideViewPresenterTypeName = "Telerik.XamarinForms.Primitives.RadSlideViewPresenter";
        private const string RadViewContainerTypeName = "Telerik.XamarinForms.Common.Android.RadViewContainer";

        private const string ContentManagerPropertyName = "contentManager";
        private const string NativeChildPropertyName = "nativeChilds";
        private const string SelectedIndexPropertyName = "SelectedIndex";
        private const string IsInfiniteScrollingEnabledPropertyName = "IsInfiniteScrollingEnabled";
        private const string PresenterPropertyName = "presenter";
        private const string ContentPropertyName = "view";

        /// <summary>
        /// Gate for IsRadSlideView: while null, no view counts as a slide view and Content returns
        /// null.
        /// </summary>
        static private Type RadSlideViewType;
        static private Type ContentManagerType;
        static private Type PresetenterType;
        static private Type RadViewContainerType;

        static RadSlideView()
        {
            if (Telerik.HasTelerik)
            {
                try
                {
                    RadSlideViewType = Telerik.TelerikAssembly.GetType(RadSlideViewTypeName);
                    PresetenterType = Telerik.TelerikAssembly.GetType(RadSlideViewPresenterTypeName);
                    ContentManagerType = Telerik.TelerikAssembly.GetType(ContentManagerTypeName);
                }
                catch (Exception e)
                {
                    AlsatoLogger.Warn($"RadSlideView", e);
                    RadSlideViewType = null;
                }

                if (RadSlideViewType == null)
                {
                    AlsatoLogger.Info("No Telerik RadSlideView found");
                }
                else
                {
                    AlsatoLogger.Info("Telerik RadSlideView found");
                }

                // The container type comes from the common assembly, which HasTelerik already
                // requires to be loaded.
                try
                {
                    RadViewContainerType = Telerik.TelerikAssemblyCommon.GetType(RadViewContainerTypeName);
                }
                catch (Exception e)
                {
                    AlsatoLogger.Warn($"RadViewContainerBaseType", e);
                    RadSlideViewType = null;
                }
            }
        }

        internal static bool IsRadSlideView(Xamarin.Forms.View slide)
        {
            if (slide == null || RadSlideViewType == null)
            {
                return false;
            }

            var slideType = slide.GetType();
            // Subclasses of the control also count, so derived slide views are read the same way.
            if (slideType == RadSlideViewType || slideType.IsSubclassOf(RadSlideViewType))
		    {
			    return true;
		    }
		    return false;
        }

        internal static Xamarin.Forms.View Content(Xamarin.Forms.View slide)
        {
            if (slide == null)
            {
                return null;
            }

            var slideType = slide.GetType();

            if (!IsRadSlideView(slide))
		    {
			    return null;
		    }

            Xamarin.Forms.View result;
            try
            {
                var selectedIndex = -1;
                bool infiniteScrollEnabled = false;

                // Infinite scrolling is refused and logged as unsupported, returning null before
                // any private field is read.
                PropertyInfo infiniteProperty = slideType.GetProperty(IsInfiniteScrollingEnabledPropertyName);
                infiniteScrollEnabled = (bool)infiniteProperty.GetValue(slide, null);
                if (infiniteScrollEnabled)
                {
                    AlsatoLogger.Info("RadSlideView IsInfiniteScrollingEnabled = True is not supported.");
                    return null;
                }

                PropertyInfo indexProperty = slideType.GetProperty(SelectedIndexPropertyName);
                selectedIndex = (int)indexProperty.GetValue(slide, null);

                // The presenter and content manager are private instance fields, hence NonPublic |
                // Instance. A field that does not resolve gives a null FieldInfo, whose GetValue
                // throws into the catch.
                FieldInfo peresenterField = slideType.GetField(PresenterPropertyName, BindingFlags.NonPublic | BindingFlags.Instance);
                object presenter = peresenterField.GetValue(slide);

                FieldInfo contenMangerField = PresetenterType.GetField(ContentManagerPropertyName, BindingFlags.NonPublic | BindingFlags.Instance);
                object contentManager = contenMangerField.GetValue(presenter);

                FieldInfo nativeChildField = ContentManagerType.GetField(NativeChildPropertyName, BindingFlags.NonPublic | BindingFlags.Instance);
                // The cast requires the field to hold a List<object>; any other type throws
                // InvalidCastException and the method returns null.
                List<object> nativeChildren = (List<object>)nativeChildField.GetValue(contentManager);

                // Wraps the index into the child list: SelectedIndex 5 with 3 children gives 5 % 3
                // = 2. An empty list throws DivideByZeroException. A SelectedIndex of -1 gives -1,
                // which fails indexing. Both cases end in the catch as null.
                int index = selectedIndex % nativeChildren.Count;

                object container = nativeChildren[index];

                // Each child is a container whose private view field holds the Forms view shown on
                // that slide.
                FieldInfo containerContentField = RadViewContainerType.GetField(ContentPropertyName, BindingFlags.NonPublic | BindingFlags.Instance);
                result = (Xamarin.Forms.View)containerContentField.GetValue(container);
            }
            catch (Exception e)
            {
                // Every reflection failure along the chain is caught here, so callers only need to
                // handle null.
                AlsatoLogger.Warn($"RadSideDrawer.Content", e);
                result = null;
            }

            return result;
        }
    }
}
