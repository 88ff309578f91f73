/*
 * Wraps an Entry, an image and an underline view in one control whose bindable properties forward
 * to those inner views. Text flows both ways: the bound value is pushed into the Entry, and typing
 * writes back through Text. The underline colour is worked out again whenever focus changes or any
 * of the three properties that affect it change.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace RiskApp.Core.Views
{
	/// <summary>
	/// Text entry with an underline and a tappable image beside it. The underline shows the
	/// focused colour while editing, red while ShouldShowError is false, else the unfocused colour.
	/// A disabled entry cannot be edited and hides its image.
	/// </summary>
	public partial class LineEntry : Grid
	{
		/// <summary>
		/// Setting an equal value raises no change, so the round trip between Text and the Entry's
		/// own text ends after one pass.
		/// </summary>
		public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(LineEntry), string.Empty, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((LineEntry)b).EntryView.Text = (string)n);
		public static readonly BindableProperty EnabledProperty = BindableProperty.Create("Enabled", typeof(bool), typeof(LineEntry), true, BindingMode.TwoWay, propertyChanged: EnabledPropertyChanged);
		public static readonly BindableProperty ImageProperty = BindableProperty.Create("Image", typeof(ImageSource), typeof(LineEntry), null, BindingMode.OneWay, propertyChanged: (b, o, n) => ((LineEntry)b).ImageView.Source = n as ImageSource);
		/// <summary>
		/// The command is read only when the image is tapped, so it can change at any time.
		/// </summary>
		public static readonly BindableProperty ImageTapCommandProperty = BindableProperty.Create("ImageTapCommand", typeof(ICommand), typeof(LineEntry), null, BindingMode.TwoWay);
		public static readonly BindableProperty ImageTapCommandParameterProperty = BindableProperty.Create("ImageTapCommandParameter", typeof(object), typeof(LineEntry), null, BindingMode.TwoWay);
		public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Color), typeof(LineEntry), Color.Black, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((LineEntry)b).EntryView.TextColor = (Color)n);
		public static readonly BindableProperty FocusedIndicatorColorProperty = BindableProperty.Create("FocusedIndicatorColor", typeof(Color), typeof(LineEntry), Color.FromHex("3f86d9"), BindingMode.TwoWay, propertyChanged: IndicatorPropertyChanged);
		public static readonly BindableProperty UnfocusedIndicatorColorProperty = BindableProperty.Create("UnfocusedIndicatorColor", typeof(Color), typeof(LineEntry), Color.FromHex("9a9a9a"), BindingMode.TwoWay, propertyChanged: IndicatorPropertyChanged);
		/// <summary>
		/// This defaults to true, so the underline is not red until a caller sets it to false.
		/// </summary>
		public static readonly BindableProperty ShouldShowErrorProperty = BindableProperty.Create("ShouldShowError", typeof(bool), typeof(LineEntry), true, BindingMode.TwoWay, propertyChanged: IndicatorPropertyChanged);

		public LineEntry()
		{
			InitializeComponent();

			// Property-changed callbacks do not run for default values, so the default text colour
			// and the default underline colour are applied here by hand.
			EntryView.TextColor = TextColor;
			EntryView.TextChanged += (sender, args) => Text = args.NewTextValue;
			// Focus and unfocus both work out the colour again, because IsFocused is read at that
			// moment.
			EntryView.Focused += (sender, args) => UpdateIndicator();
			EntryView.Unfocused += (sender, args) => UpdateIndicator();
			UpdateIndicator();

			var tapImage = new TapGestureRecognizer();
			// A tap does nothing while the control is disabled or while the command refuses the
			// parameter; the same parameter goes to both CanExecute and Execute.
			tapImage.Tapped += (sender, args) =>
			{
				if (Enabled && ImageTapCommand != null && ImageTapCommand.CanExecute(ImageTapCommandParameter))
				{
					ImageTapCommand.Execute(ImageTapCommandParameter);
				}
			};
			ImageView.GestureRecognizers.Add(tapImage);
		}

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public bool Enabled
		{
			get { return (bool)GetValue(EnabledProperty); }
			set { SetValue(EnabledProperty, value); }
		}

		public ImageSource Image
		{
			get { return (ImageSource)GetValue(ImageProperty); }
			set { SetValue(ImageProperty, value); }
		}

		public ICommand ImageTapCommand
		{
			get { return (ICommand)GetValue(ImageTapCommandProperty); }
			set { SetValue(ImageTapCommandProperty, value); }
		}

		public object ImageTapCommandParameter
		{
			get { return GetValue(ImageTapCommandParameterProperty); }
			set { SetValue(ImageTapCommandParameterProperty, value); }
		}

		public Color TextColor
		{
			get { return (Color)GetValue(TextColorProperty); }
			set { SetValue(TextColorProperty, value); }
		}

		public Color FocusedIndicatorColor
		{
			get { return (Color)GetValue(FocusedIndicatorColorProperty); }
			set { SetValue(FocusedIndicatorColorProperty, value); }
		}

		public Color UnfocusedIndicatorColor
		{
			get { return (Color)GetValue(UnfocusedIndicatorColorProperty); }
			set { SetValue(UnfocusedIndicatorColorProperty, value); }
		}

		public bool ShouldShowError
		{
			get { return (bool)GetValue(ShouldShowErrorProperty); }
			set { SetValue(ShouldShowErrorProperty, value); }
		}

		private static void EnabledPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var view = (LineEntry)bindable;
			var enabled = (bool)newValue;
			view.EntryView.IsEnabled = enabled;
			view.ImageView.IsEnabled = enabled;
			// Opacity 0 hides the image but keeps its space in the grid, so the layout does not
			// shift when Enabled changes.
			view.ImageView.Opacity = enabled ? 1 : 0;
		}

		private static void IndicatorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((LineEntry)bindable).UpdateIndicator();
		}

		private void UpdateIndicator()
		{
			// Focus wins over the error state: a focused entry with ShouldShowError false shows
			// FocusedIndicatorColor, and it turns red only once it loses focus.
			FocusIndicatorView.Color = EntryView.IsFocused ? FocusedIndicatorColor : ShouldShowError ? UnfocusedIndicatorColor : Color.Red;
		}
	}
}
