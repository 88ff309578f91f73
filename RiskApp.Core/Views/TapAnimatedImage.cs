/*
 * Image that, on tap, plays the shared press animation and then runs a bound command with its
 * bound parameter. A private flag blocks further taps from the start of the animation until two
 * seconds after the command runs. Taps are ignored while no Source is set.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace RiskApp.Core.Views
{
	public class TapAnimatedImage : NativeImage
	{
		public static readonly BindableProperty ImageTapCommandProperty = BindableProperty.Create("ImageTapCommand", typeof(ICommand), typeof(TapAnimatedImage), null, BindingMode.TwoWay, null, null, null, null, null);

		public static readonly BindableProperty ImageTapCommandParameterProperty = BindableProperty.Create("ImageTapCommandParameter", typeof(object), typeof(TapAnimatedImage), null, BindingMode.TwoWay, null, null, null, null, null);

		private bool enabled = true;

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

		public TapAnimatedImage()
		{
			TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
			DRAVEVIOAnimations animations = new DRAVEVIOAnimations();
			tapGestureRecognizer.Tapped += async delegate
			{
				if (Source == null || !enabled)
				{
					return;
				}
				// Cleared before the first await, so taps that arrive during the animation or the
				// delay are dropped, a window of about 40 ms plus 2000 ms.
				enabled = false;
				await animations.Tap(this);
				ICommand imageTapCommand = ImageTapCommand;
				if (imageTapCommand != null)
				{
					imageTapCommand.Execute(ImageTapCommandParameter);
				}
				await Task.Delay(2000);
				enabled = true;
			};
			GestureRecognizers.Add(tapGestureRecognizer);
		}
	}
}
