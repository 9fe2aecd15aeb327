// The text screen and custom renderers: where the app registers a renderer for an element, the
// screen makes it as the platform would, shows its native control's text and acts through it
// (a click on the control, typing through its input filters).
using System;
using System.Runtime.CompilerServices;
using Android.Widget;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public static partial class Screen
    {
        private static readonly ConditionalWeakTable<VisualElement, global::Android.Views.View> nativeControls = new ConditionalWeakTable<VisualElement, global::Android.Views.View>();

        /// <summary>The native control of the element's registered renderer, made on first use; null without one.</summary>
        private static global::Android.Views.View NativeControl(VisualElement element)
        {
            if (nativeControls.TryGetValue(element, out var control))
            {
                return control;
            }
            var type = Registrar.Registered.GetHandlerTypeForObject(element);
            if (type != null && typeof(IVisualElementRenderer).IsAssignableFrom(type))
            {
                var renderer = (IVisualElementRenderer)Activator.CreateInstance(type, Forms.Context);
                renderer.SetElement(element);
                control = (renderer as INativeControlRenderer)?.NativeControl;
            }
            nativeControls.AddOrUpdate(element, control);
            return control;
        }

        /// <summary>The line of a view with a renderer's text control: its text, a click on it, typing through it.</summary>
        private static Line ThroughRenderer(View view, Line line)
        {
            if (line == null || NativeControl(view) is not TextView native)
            {
                return line;
            }
            if (view is DatePicker or TimePicker)
            {
                line.Text = line.Text.Substring(0, line.Text.IndexOf(':') + 1) + " " + (string.IsNullOrEmpty(native.Text) ? "___" : native.Text);
            }
            if (native.HasClickListeners && view.IsEnabled)
            {
                line.Tap = () => native.PerformClick();
            }
            if (line.Type != null && view is InputView input)
            {
                line.Type = text =>
                {
                    native.Text = text;
                    input.Text = native.Text;
                };
            }
            return line;
        }
    }
}
