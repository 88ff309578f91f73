/*
 * Builds a Grid-based labelled field with text, an optional image and an indicator whose colour
 * marks normal or error state, exposing each setting as a bindable property. Static
 * property-changed callbacks push new values into the child views LabelView, ImageView and
 * FocusIndicatorView. ShouldShowError and Text changes both set the indicator colour, so whichever
 * changed last wins. Taps on the image and on the label are forwarded to the bound commands.
 */
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RiskApp.Core.Views
{
	public partial class LineLabel : Grid
	{
		public static readonly BindableProperty FocusedIndicatorColorProperty = BindableProperty.Create("FocusedIndicatorColor", typeof(Color), typeof(LineLabel), Color.FromHex("3f86d9"), BindingMode.TwoWay);
		/// <summary>
		/// The unfocused colour doubles as the indicator's normal colour: the constructor, every
		/// Text change and ShouldShowError becoming true all apply it.
		/// </summary>
		public static readonly BindableProperty UnfocusedIndicatorColorProperty = BindableProperty.Create("UnfocusedIndicatorColor", typeof(Color), typeof(LineLabel), Color.FromHex("9a9a9a"), BindingMode.TwoWay);

		/// <summary>
		/// Callbacks run only when the value changes, so the Black default is never pushed to the
		/// label by this callback.
		/// </summary>
		public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Color), typeof(LineLabel), Color.Black, BindingMode.TwoWay, propertyChanged: TextColorPropertyChanged);
		public static readonly BindableProperty MaxCharactersProperty = BindableProperty.Create("MaxCharacters", typeof(int), typeof(LineLabel), 12345, BindingMode.TwoWay);

		public static readonly BindableProperty TextProperty = BindableProperty.Create(
			"Text", typeof(string), typeof(LineLabel),
			string.Empty,
			BindingMode.TwoWay,
			propertyChanged: TextPropertyChanged);

		public static readonly BindableProperty ImageTapCommandProperty = BindableProperty.Create("ImageTapCommand", typeof(ICommand), typeof(LineLabel), null, BindingMode.TwoWay);
		/// <summary>
		/// Registered under the name "Source" although its CLR wrapper below is called Image.
		/// </summary>
		public static readonly BindableProperty SourceProperty = BindableProperty.Create(
			"Source", typeof(ImageSource), typeof(LineLabel),
			null,
			BindingMode.OneWay,
			propertyChanged: OnSourcePropertyChanged);

		public static readonly BindableProperty ImageTapCommandParameterProperty =
			BindableProperty.Create("ImageTapCommandParameter", typeof(object), typeof(LineLabel), null, BindingMode.TwoWay);

		public static readonly BindableProperty FocusCommandProperty = BindableProperty.Create("FocusCommand", typeof(ICommand), typeof(LineLabel), null, BindingMode.TwoWay);

		/// <summary>
		/// Defaults to true, meaning no red indicator; since callbacks fire only on change, the
		/// default itself never runs ShouldShowErrorPropertyChanged.
		/// </summary>
		public static readonly BindableProperty ShouldShowErrorProperty = BindableProperty.Create(
			"ShouldShowError", typeof(bool), typeof(LineLabel),
			true,
			BindingMode.TwoWay,
			propertyChanged: ShouldShowErrorPropertyChanged);

		public LineLabel()
		{
			InitializeComponent();

			// Reads the colour once at construction, so a later UnfocusedIndicatorColor change
			// shows only after the next Text or ShouldShowError change.
			FocusIndicatorView.Color = UnfocusedIndicatorColor;

			var tapImage = new TapGestureRecognizer();
			tapImage.Tapped += (sender, args) =>
			{
				// A null command ignores the tap; CanExecute is asked with the tap event args,
				// while Execute receives ImageTapCommandParameter.
				if (ImageTapCommand != null && ImageTapCommand.CanExecute(args))
				{
					ImageTapCommand.Execute(ImageTapCommandParameter);
				}
			};
			ImageView.GestureRecognizers.Add(tapImage);


			var tapFocus = new TapGestureRecognizer();
			tapFocus.Tapped += (sender, args) =>
			{
				if (FocusCommand != null && FocusCommand.CanExecute(args))
				{
					// The focus command always receives null as its parameter.
					FocusCommand.Execute(null);
				}
			};
			LabelView.GestureRecognizers.Add(tapFocus);
		}

		public bool ShouldShowError
		{
			get { return (bool)GetValue(ShouldShowErrorProperty); }
			set { SetValue(ShouldShowErrorProperty, value); }
		}

		public object ImageTapCommandParameter
		{
			get { return GetValue(ImageTapCommandParameterProperty); }
			set { SetValue(ImageTapCommandParameterProperty, value); }
		}

		public ICommand ImageTapCommand
		{
			get { return (ICommand)GetValue(ImageTapCommandProperty); }
			set { SetValue(ImageTapCommandProperty, value); }
		}

		public ICommand FocusCommand
		{
			get { return (ICommand)GetValue(FocusCommandProperty); }
			set { SetValue(FocusCommandProperty, value); }
		}

		/// <summary>
		/// Getting or setting Image reads and writes the "Source" bindable property, which triggers
		/// OnSourcePropertyChanged.
		/// </summary>
		public ImageSource Image
		{
			get { return (ImageSource)GetValue(SourceProperty); }
			set { SetValue(SourceProperty, value); }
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

		public Color TextColor
		{
			get { return (Color)GetValue(TextColorProperty); }
			set { SetValue(TextColorProperty, value); }
		}

		public int MaxCharacters
		{
			get { return (int)GetValue(MaxCharactersProperty); }
			set { SetValue(MaxCharactersProperty, value); }
		}

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		private static void ShouldShowErrorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var shouldShowError = (bool)newValue;

			var view = bindable as LineLabel;
			if (view == null) return;

			// False turns the indicator red and true restores the unfocused colour, e.g. grey
			// 9a9a9a by default.
			view.FocusIndicatorView.Color = shouldShowError ? view.UnfocusedIndicatorColor : Color.Red;
		}

		static void OnSourcePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			var control = bindable as LineLabel;

			// The as cast turns a non-ImageSource value into null, clearing the image.
			control.ImageView.Source = newvalue as ImageSource;
		}

		static void TextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var view = bindable as LineLabel;

			view.LabelView.TextColor = (Color)newValue;
		}

		static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var view = bindable as LineLabel;

			var textValue = newValue as string;
			view.LabelView.Text = textValue;
			// Any text change clears a red error indicator even while ShouldShowError is still
			// false; showing red again needs ShouldShowError to become true and then false,
			// because setting false twice raises no change.
			view.FocusIndicatorView.Color = view.UnfocusedIndicatorColor;
		}
	}
}
