/*
 * Shows a caption label and a value label over an underline, with an optional image beside them,
 * all inside one Grid. The child views (LabelView, DataLabelView, ImageView, FocusIndicatorView)
 * come from the XAML half of this class. Each bindable property with a change callback pushes its
 * new value straight into one child view, so the children hold what is displayed. Taps on the
 * image run ImageTapCommand, and taps on either label run FocusCommand. The underline colour is
 * set at construction and afterwards changes only through ShouldShowError.
 */
using Xamarin.Forms;
using System.Windows.Input;
using Xamarin.Forms.Xaml;
using RiskApp.Localization;

namespace RiskApp.Core.Views
{
	public partial class LineLabelWithLabel : Grid
	{
		public static readonly BindableProperty FocusedIndicatorColorProperty = 
			BindableProperty.Create("FocusedIndicatorColor",typeof(Color), typeof(LineLabelWithLabel), Color.Red, defaultBindingMode: BindingMode.TwoWay);

		public static readonly BindableProperty UnfocusedIndicatorColorProperty = 
			BindableProperty.Create("UnfocusedIndicatorColor", typeof(Color), typeof(LineLabelWithLabel), Color.FromHex("9a9a9a"), defaultBindingMode: BindingMode.TwoWay);

		public static readonly BindableProperty MaxCharactersProperty = 
			BindableProperty.Create("MaxCharacters", typeof(int), typeof(LineLabelWithLabel), 12345, defaultBindingMode: BindingMode.TwoWay);

		/// <summary>
		/// Callbacks here run only when the value actually changes, so the default empty string
		/// never reaches DataLabelView; that child keeps its XAML text until Text is first set to
		/// something else.
		/// </summary>
		public static readonly BindableProperty TextProperty = 
			BindableProperty.Create("Text", typeof(string), typeof(LineLabelWithLabel), string.Empty, defaultBindingMode: BindingMode.TwoWay, propertyChanged: TextPropertyChanged);
			
		public static readonly BindableProperty LabelTextProperty = 
			BindableProperty.Create("LabelText", typeof(string), typeof(LineLabelWithLabel), string.Empty, defaultBindingMode: BindingMode.TwoWay, propertyChanged: LabelTextPropertyChanged);

        public static readonly BindableProperty LabelTextColorProperty = 
			BindableProperty.Create("LabelTextColor", typeof(Color), typeof(LineLabelWithLabel), Color.Black, defaultBindingMode: BindingMode.TwoWay, propertyChanged: LabelTextColorPropertyChanged);
		
		public static readonly BindableProperty ImageTapCommandProperty = 
			BindableProperty.Create("ImageTapCommand",typeof(ICommand),typeof(LineLabelWithLabel), null, defaultBindingMode: BindingMode.TwoWay);

		public static readonly BindableProperty ImageTapCommandParameterProperty = 
			BindableProperty.Create("ImageTapCommandParameter",typeof(object),typeof(LineLabelWithLabel), null, defaultBindingMode: BindingMode.TwoWay);

		public static readonly BindableProperty FocusCommandProperty = 
			BindableProperty.Create("FocusCommand", typeof(ICommand), typeof(LineLabelWithLabel), null, defaultBindingMode: BindingMode.TwoWay);

		public static readonly BindableProperty FocusCommandParameterProperty = 
			BindableProperty.Create("FocusCommandParameter",typeof(object), typeof(LineLabelWithLabel), null, defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Bound one way, unlike the others, and exposed through the Image property rather than one
        /// named Source.
        /// </summary>
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create("Source", typeof(ImageSource), typeof(LineLabelWithLabel), null, defaultBindingMode: BindingMode.OneWay, propertyChanged: OnSourcePropertyChanged);

        /// <summary>
        /// Defaults to true, the no-error state; its callback does not run for the default, which
        /// is why the constructor paints the underline itself.
        /// </summary>
        public static readonly BindableProperty ShouldShowErrorProperty = 
			BindableProperty.Create("ShouldShowError",typeof(bool), typeof(LineLabelWithLabel), true, defaultBindingMode: BindingMode.TwoWay, propertyChanged: ShouldShowErrorPropertyChanged);
		
		public static readonly BindableProperty TextColorProperty = 
			BindableProperty.Create("TextColor", typeof(Color), typeof(LineLabelWithLabel), Color.Black, defaultBindingMode: BindingMode.TwoWay, propertyChanged: TextColorPropertyChanged);

		public static readonly BindableProperty EnabledProperty =
			BindableProperty.Create("Enabled", typeof(bool), typeof(LineLabelWithLabel), true, defaultBindingMode: BindingMode.TwoWay, propertyChanged: EnabledPropertyChanged);

		public LineLabelWithLabel() : base()
		{
            InitializeComponent();

			// Reads UnfocusedIndicatorColor once; later changes to that property do not repaint
			// the underline until ShouldShowError changes.
			FocusIndicatorView.Color = UnfocusedIndicatorColor;

			var imageTap = new TapGestureRecognizer();
			imageTap.Tapped += (s, a) =>
			{
				// ImageView.IsEnabled follows Enabled, so a disabled, invisible image ignores
				// taps. CanExecute receives the tap event arguments while Execute receives
				// ImageTapCommandParameter, so a command that inspects its parameter sees
				// different objects in the two calls.
				if (this.ImageView.IsEnabled && ImageTapCommand != null && ImageTapCommand.CanExecute(a))
				{
					ImageTapCommand.Execute(this.ImageTapCommandParameter);
				}
			};
			this.ImageView.GestureRecognizers.Add(imageTap);

			// One recognizer is shared by both labels, so tapping either the caption or the value
			// runs FocusCommand with the same parameter and the same CanExecute check.
			var editTap = new TapGestureRecognizer();

			editTap.Tapped += (s, a) =>
			{
				if (this.FocusCommand != null && this.FocusCommand.CanExecute(a))
				{
					this.FocusCommand.Execute(this.FocusCommandParameter);
				}
			};
			this.LabelView.GestureRecognizers.Add(editTap);
			this.DataLabelView.GestureRecognizers.Add(editTap);
		}

		/// <summary>
		/// Disabling sets opacity to 0 rather than hiding the image, so it keeps its place in the
		/// layout but cannot be seen or tapped; enabling restores full opacity. The as-cast makes
		/// the callback return quietly if it is raised on another type.
		/// </summary>
		private static void EnabledPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			bool enabled = (bool)newvalue;
			var inputLabel = bindable as LineLabelWithLabel;
			if (inputLabel == null) return;
			inputLabel.ImageView.IsEnabled = enabled;
			inputLabel.ImageView.Opacity = enabled ? 1 : 0;
		}

		public bool Enabled
		{
			get
			{
				return (bool)this.GetValue(EnabledProperty);
			}
			set
			{
				this.SetValue(EnabledProperty, value);
			}
		}

		public bool ShouldShowError
		{
			get
			{
				return (bool)this.GetValue(ShouldShowErrorProperty);
			}
			set
			{
				this.SetValue(ShouldShowErrorProperty,value);
			}
		}

		public ICommand ImageTapCommand
		{
			get
			{
				return (ICommand)this.GetValue(ImageTapCommandProperty);
			}
			set
			{
				this.SetValue(ImageTapCommandProperty, value);
			}
		}

		public object ImageTapCommandParameter
		{
			get
			{
				return this.GetValue(ImageTapCommandParameterProperty);
			}
			set
			{
				this.SetValue(ImageTapCommandParameterProperty, value);
			}
		}

		public ICommand FocusCommand
		{
			get
			{
				return (ICommand)this.GetValue(FocusCommandProperty);
			}
			set
			{
				this.SetValue(FocusCommandProperty, value);
			}
		}

		public object FocusCommandParameter
		{
			get
			{
				return this.GetValue(FocusCommandParameterProperty);
			}
			set
			{
				this.SetValue(FocusCommandParameterProperty, value);
			}
		}

	    public ImageSource Image
	    {
            get { return (ImageSource)this.GetValue(SourceProperty); }
            set { this.SetValue(SourceProperty, value); }
	    }

        public Color FocusedIndicatorColor
		{
			get
			{
				return (Color)this.GetValue(FocusedIndicatorColorProperty);
			}
			set
			{
				this.SetValue(FocusedIndicatorColorProperty,value);
			}
		}

		public Color UnfocusedIndicatorColor
		{
			get
			{
				return (Color)this.GetValue(UnfocusedIndicatorColorProperty);
			}
			set
			{
				this.SetValue(UnfocusedIndicatorColorProperty,value);
			}
		}

		public Color TextColor
		{
			get
			{
				return (Color)this.GetValue(TextColorProperty);
			}
			set
			{
				this.SetValue(TextColorProperty,value);
			}
		}

		public int MaxCharacters
		{
			get
			{
				return (int)this.GetValue(MaxCharactersProperty);
			}
			set
			{
				this.SetValue(MaxCharactersProperty,value);
			}
		}

		public string Text
		{
			get
			{
				return (string)this.GetValue(TextProperty);
			}
			set
			{
				this.SetValue(TextProperty,value);
			}
		}

		public string LabelText
		{
			get
			{
				return (string)this.GetValue(LabelTextProperty);
			}
			set
			{
				this.SetValue(LabelTextProperty,value);
			}
		}

		public Color LabelTextColor
		{
			get
			{
				return (Color)this.GetValue(LabelTextColorProperty);
			}
			set
			{
                this.SetValue(LabelTextColorProperty, value);
			}
		}

		/// <summary>
		/// The error colour is the fixed value Red and does not come from any bindable property.
		/// </summary>
		static void ShouldShowErrorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var shouldShowError = (bool)newValue;
			var inputLabel = bindable as LineLabelWithLabel;
			if (inputLabel == null) return;
			// False paints the underline red, and true brings back the unfocused colour.
			inputLabel.FocusIndicatorView.Color = shouldShowError ? inputLabel.UnfocusedIndicatorColor : Color.Red;
		}

        static void OnSourcePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
	    {
	        // A null image returns early, so clearing Image leaves the previously shown picture in
	        // ImageView.
	        if (newvalue == null) return;
            ((LineLabelWithLabel)bindable).ImageView.Source = newvalue as ImageSource;
        }

		/// <summary>
		/// Color is a value type, so the boxed newValue is not null here and the check only guards
		/// the unboxing cast; the colour goes to LabelView, the caption.
		/// </summary>
		static void LabelTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (newValue == null) return;
            ((LineLabelWithLabel)bindable).LabelView.TextColor = (Color)newValue;
		}

		/// <summary>
		/// Same pattern as the caption colour, but it targets DataLabelView, the value text.
		/// </summary>
		static void TextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (newValue == null) return;
            ((LineLabelWithLabel)bindable).DataLabelView.TextColor = (Color)newValue;
		}

		/// <summary>
		/// Setting Text to null returns early, so the value label keeps its previous text instead
		/// of clearing; any other value is copied over as its string form.
		/// </summary>
		static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if(newValue == null) return;
			((LineLabelWithLabel)bindable).DataLabelView.Text = newValue.ToString();
		}

		/// <summary>
		/// Mirrors TextPropertyChanged for the caption: a null LabelText leaves LabelView's text
		/// unchanged.
		/// </summary>
		static void LabelTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if(newValue == null) return;
			((LineLabelWithLabel)bindable).LabelView.Text = newValue.ToString();
		}
	}
}
