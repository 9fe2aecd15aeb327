// Stand-in for the Xamarin.Forms Android renderers' base classes: a renderer is a native view that
// holds its Forms element and the native control made for it. The text screen draws the Forms
// elements itself, so these run where a renderer is made for an element (custom renderers).
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace Xamarin.Forms
{
    /// <summary>Registers a renderer for a Forms element type (Forms.Init reads these).</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }

        void SetElement(VisualElement element);
    }

    /// <summary>A renderer with a native control, which the text screen shows and acts through.</summary>
    internal interface INativeControlRenderer
    {
        global::Android.Views.View NativeControl { get; }
    }

    public abstract class VisualElementRenderer<TElement> : ViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context)
        {
        }

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        public void SetElement(VisualElement element)
        {
            var old = Element;
            if (old != null)
            {
                old.PropertyChanged -= OnElementPropertyChanged;
            }
            Element = (TElement)element;
            OnElementChanged(new ElementChangedEventArgs<TElement>(old, Element));
            if (Element != null)
            {
                Element.PropertyChanged += OnElementPropertyChanged;
            }
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView>, INativeControlRenderer where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }

        public TNativeView Control { get; private set; }

        global::Android.Views.View INativeControlRenderer.NativeControl => Control;

        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
            AddView(control);
        }

        /// <summary>Makes the native control for the first element, as each Forms renderer does.</summary>
        protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            base.OnElementChanged(e);
            // Unlike Xamarin.Forms, whose ViewRenderer base creates no control and whose
            // CreateNativeControl returns default, this stub builds one through the control type's
            // (Context) constructor when the first element arrives. A subclass that calls the base
            // first therefore finds Control already set and skips its own creation.
            if (e.NewElement != null && Control == null)
            {
                SetNativeControl(CreateNativeControl());
            }
        }

        protected virtual TNativeView CreateNativeControl() => (TNativeView)Activator.CreateInstance(typeof(TNativeView), Context);
    }

    public class FormsEditText : EditText
    {
        public FormsEditText(Context context) : base(context)
        {
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, FormsEditText>
    {
        public EntryRenderer(Context context) : base(context)
        {
        }
    }

    public class EditorRenderer : ViewRenderer<Editor, FormsEditText>
    {
        public EditorRenderer(Context context) : base(context)
        {
        }
    }

    public class DatePickerRenderer : ViewRenderer<DatePicker, EditText>
    {
        public DatePickerRenderer(Context context) : base(context)
        {
        }
    }

    public class TimePickerRenderer : ViewRenderer<TimePicker, EditText>
    {
        public TimePickerRenderer(Context context) : base(context)
        {
        }

        /// <summary>The control shows the element's time in its format ("t" without one).</summary>
        protected override void OnElementChanged(ElementChangedEventArgs<TimePicker> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                UpdateTime();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == TimePicker.TimeProperty.PropertyName || e.PropertyName == TimePicker.FormatProperty.PropertyName)
            {
                UpdateTime();
            }
        }

        private void UpdateTime() => Control.Text = DateTime.Today.Add(Element.Time).ToString(string.IsNullOrEmpty(Element.Format) ? "t" : Element.Format);
    }

    public class RadioButtonRenderer : ViewRenderer<RadioButton, global::Android.Widget.RadioButton>
    {
        public RadioButtonRenderer(Context context) : base(context)
        {
        }
    }

    /// <summary>A renderer of an items view is the recycler view that lists its items.</summary>
    public class CollectionViewRenderer : AndroidX.RecyclerView.Widget.RecyclerView, IVisualElementRenderer
    {
        public CollectionViewRenderer(Context context) : base(context)
        {
        }

        public ItemsView Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        /// <summary>
        /// This stub only stores the element. Xamarin.Forms also sets up the adapter and layout
        /// manager for the items view at this point, so here the recycler view is given no item
        /// views.
        /// </summary>
        public void SetElement(VisualElement element) => Element = (ItemsView)element;
    }

    /// <summary>The Android side of an effect: Container is the renderer's view, Control the native control.</summary>
    public abstract class PlatformEffect : PlatformEffect<ViewGroup, global::Android.Views.View>
    {
    }

    public static class ContextExtensions
    {
        public static float ToPixels(this Context context, double dp) => (float)(dp * context.Resources.DisplayMetrics.Density);

        public static double FromPixels(this Context context, double pixels) => pixels / context.Resources.DisplayMetrics.Density;
    }
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
    /// <summary>A frame is a card view whose background is a gradient drawable (for its corners and colour).</summary>
    public class FrameRenderer : AndroidX.CardView.Widget.CardView, IVisualElementRenderer
    {
        public FrameRenderer(Context context) : base(context)
        {
            SetBackground(new GradientDrawable());
        }

        protected AndroidX.CardView.Widget.CardView Control => this;

        protected Frame Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        public void SetElement(VisualElement element)
        {
            var old = Element;
            if (old != null)
            {
                old.PropertyChanged -= OnElementPropertyChanged;
            }
            Element = (Frame)element;
            OnElementChanged(new ElementChangedEventArgs<Frame>(old, Element));
            if (Element != null)
            {
                Element.PropertyChanged += OnElementPropertyChanged;
            }
        }

        /// <summary>
        /// This is empty in this stub. The Xamarin.Forms frame renderer applies the frame's
        /// background colour, corner radius, border and shadow here, so unless a subclass does it,
        /// the card keeps its blank gradient background.
        /// </summary>
        protected virtual void OnElementChanged(ElementChangedEventArgs<Frame> e)
        {
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
