/*
 * Image that runs a bound command with a bound parameter when tapped, but only while its Enabled
 * property is true. Changing Enabled copies the value into the view's IsEnabled, which the tap
 * handler checks, and sets the opacity so that a disabled image is fully transparent.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace RiskApp.Core.Views
{
	public class DisableImage : NativeImage
	{
		public static readonly BindableProperty ImageTapCommandParameterProperty = BindableProperty.Create("ImageTapCommandParameter", typeof(object), typeof(DisableImage), null, BindingMode.TwoWay, null, null, null, null, null);

		public static readonly BindableProperty ImageTapCommandProperty = BindableProperty.Create("ImageTapCommand", typeof(ICommand), typeof(DisableImage), null, BindingMode.TwoWay, null, null, null, null, null);

		public static readonly BindableProperty EnabledProperty = BindableProperty.Create("Enabled", typeof(bool), typeof(DisableImage), true, BindingMode.TwoWay, null, EnabledPropertyChanged, null, null, null);

		public DisableImage()
		{
			TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
			tapGestureRecognizer.Tapped += delegate
			{
				// Reads IsEnabled, which EnabledPropertyChanged keeps in step with Enabled, so
				// taps on a disabled image do nothing.
				if (!base.IsEnabled)
				{
					return;
				}
				// Read into a local once, so the null check and Execute see the same command.
				ICommand imageTapCommand = ImageTapCommand;
				if (imageTapCommand != null)
				{
					imageTapCommand.Execute(ImageTapCommandParameter);
				}
			};
			GestureRecognizers.Add(tapGestureRecognizer);
		}

		private static void EnabledPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			bool enabled = (bool)newvalue;
			DisableImage disableImage = bindable as DisableImage;
			if (disableImage == null)
			{
				return;
			}
			disableImage.IsEnabled = enabled;
			// Opacity is 1 when enabled and 0 when disabled, so Enabled=false hides the image
			// entirely.
			disableImage.Opacity = enabled ? 1 : 0;
		}

		public bool Enabled
		{
			get
			{
				return (bool)GetValue(EnabledProperty);
			}
			set
			{
				SetValue(EnabledProperty, value);
			}
		}

		public object ImageTapCommandParameter
		{
			get
			{
				return GetValue(ImageTapCommandParameterProperty);
			}
			set
			{
				SetValue(ImageTapCommandParameterProperty, value);
			}
		}

		public ICommand ImageTapCommand
		{
			get
			{
				return (ICommand)GetValue(ImageTapCommandProperty);
			}
			set
			{
				SetValue(ImageTapCommandProperty, value);
			}
		}
	}
}
