/*
 * Renders NativeImage with a DroidFormsImageView. On first attach, a FileImageSource is tried as a
 * packaged drawable resource. Otherwise, UpdateBitmap loads the source asynchronously through a
 * handler chosen by the source's type. A later Source change reloads the image, an Aspect change
 * resets the layout to wrap content, and an IsVisible change toggles the view's visibility. After
 * each await, UpdateBitmap drops the result if the element or source has changed or the renderer
 * has been disposed.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(RiskApp.Core.Views.NativeImage), typeof(RiskApp.Droid.ViewRenderers.DroidNativeImageRenderer))]

namespace RiskApp.Droid.ViewRenderers
{
    public class DroidNativeImageRenderer : ViewRenderer<Image, ImageView>
    {
        /// <summary>
        /// Set once by Dispose and checked by UpdateBitmap after its await, so a late load never
        /// touches a disposed control.
        /// </summary>
        private bool _isDisposed;

        public DroidNativeImageRenderer()
        {
            AutoPackage = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls pass to the base only once.
            if (_isDisposed)
                return;

            _isDisposed = true;

            base.Dispose(disposing);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            base.OnElementChanged(e);
            bool loadDone = false;
            // The native control is created only on first attach; later element changes reuse it.
            if (e.OldElement == null)
            {
                var image = new DroidFormsImageView(Context);
                var file = Element.Source as FileImageSource;
                if (file != null)
                {
                    // Any exception, or a name with no packaged drawable (id 0), leaves loadDone
                    // false, so the handler path below loads the image instead.
                    try
                    {
                        // The resource name is the text before the first dot: "logo.png" gives
                        // "logo", and "icon.v2.png" gives "icon".
                        var onlyname = file.File.Split('.').First();
                        var identifier = Resources.GetIdentifier(onlyname, "drawable", Context.PackageName);
                        image.SetImageResource(identifier);
                        loadDone = identifier != 0;
                    }
                    catch
                    {
                    }
                }
                SetNativeControl(image);
            }

            // Only a skipped or failed resource lookup falls back to the async handlers, and only
            // while there is an element to load for.
            if (!loadDone && e.NewElement != null)
            {
                // On first attach the old element is null, so UpdateBitmap skips its same-source
                // check and always loads.
                UpdateBitmap(e.OldElement);
            }
            UpdateAspect();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Xamarin.Forms.Image.SourceProperty.PropertyName)
            {
                UpdateBitmap();
            }
            else if (e.PropertyName == Xamarin.Forms.Image.AspectProperty.PropertyName)
            {
                UpdateAspect();
            }
            else if (e.PropertyName == VisualElement.IsVisibleProperty.PropertyName)
            {
                // Gone hides the renderer view and also frees its layout space.
                this.Visibility = Element.IsVisible ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
            }
        }

		void UpdateAspect()
		{
            // Both dimensions wrap content, whatever the Aspect value is.
            Control.LayoutParameters = new global::Android.Views.ViewGroup.LayoutParams(Android.Views.ViewGroup.LayoutParams.WrapContent, Android.Views.ViewGroup.LayoutParams.WrapContent);
		}

        async void UpdateBitmap(Image previous = null)
        {
            Bitmap bitmap = null;
            var source = Element.Source;
            // Skips the reload when the previous element's source Equals the current one.
            if (previous != null && Equals(previous.Source, Element.Source))
            {
                return;
            }

            var imageView = Control as DroidFormsImageView;
            if (imageView != null)
            {
                // Swallows the next Invalidate on the view, once, so clearing the image below does
                // not trigger a redraw.
                imageView.SkipInvalidate();
            }
            // Clears the current image while the new one loads, so a stale picture is not shown
            // meanwhile.
            Control.SetImageResource(global::Android.Resource.Color.Transparent);

            if (source != null)
            {
                // A null handler means no load happens, and the view ends up with a null bitmap.
                var handler = GetHandler(source.GetType());
                if (handler != null)
                {
                    try
                    {
                        // Cancellation or an I/O failure leaves the bitmap null, so the view is
                        // cleared below.
                        bitmap = await handler.LoadImageAsync(source, Context);
                    }
                    catch (TaskCanceledException)
                    {
                    }
                    catch (IOException)
                    {
                    }
                }
            }

            // The source may have changed during the await; in that case this result is stale and
            // is dropped, leaving the newer call to set the image.
            if (Element == null || !Equals(Element.Source, source))
            {
                return;
            }
            if (!_isDisposed)
            {
                Control.SetImageBitmap(bitmap);
                if (bitmap != null)
                {
                    // Disposed once it has been handed to the view.
                    bitmap.Dispose();
                }
                ((IVisualElementController)Element).NativeSizeChanged();
            }
        }

        /// <summary>
        /// Matches exact types only: a subclass of these sources gets null, so no image is loaded
        /// for it.
        /// </summary>
        IImageSourceHandler GetHandler(Type type)
        {
            if (type == typeof(FileImageSource))
            {
                return new FileImageSourceHandler();
            }
            if (type == typeof(StreamImageSource))
            {
                return new StreamImagesourceHandler();
            }
            if (type == typeof(UriImageSource))
            {
                return new ImageLoaderSourceHandler();
            }
            return null;
        }
    }
}

/// <summary>
/// An ImageView whose SkipInvalidate call makes the next Invalidate a no-op. That skipped call
/// clears the flag again, so later invalidations proceed normally.
/// </summary>
internal class DroidFormsImageView : ImageView
{
    private bool _skipInvalidate;

    public DroidFormsImageView(Android.Content.Context context)
        : base(context)
    {
    }

    /// <summary>
    /// The constructor the Xamarin runtime uses when it wraps an existing Java instance of this
    /// view.
    /// </summary>
    protected DroidFormsImageView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    public override void Invalidate()
    {
        if (_skipInvalidate)
        {
            _skipInvalidate = false;
            return;
        }
        base.Invalidate();
    }
    public void SkipInvalidate() => _skipInvalidate = true;
}
