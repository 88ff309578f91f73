/*
 * A composite header control built on an absolute layout, with bindable properties for a title,
 * left and right image sources, tap commands with parameters, and right-image visibility. Each
 * property-changed callback casts the bindable back to this control and copies the new value onto
 * a child element (LabelTitle, LeftImageButton or RightImageButton) that InitializeComponent
 * creates. The control keeps no state of its own beyond the bindable values. A tap command
 * parameter is read only when its command changes, so bind or set the parameter before the command
 * for the button to receive it.
 */
using System;

using Xamarin.Forms;
using System.Windows.Input;

namespace RiskApp.Core.Infrastructure
{
    public partial class NavigationBar : AbsoluteLayout
    {
        #region Bindable properties

        /// <summary>
        /// The two command properties default to null and are TwoWay. A change is forwarded to the
        /// matching image button together with whatever parameter value is current at that moment.
        /// </summary>
        public static readonly BindableProperty LeftImageTapCommandProperty = BindableProperty.Create("LeftImageTapCommand", typeof(ICommand), typeof(NavigationBar), null, BindingMode.TwoWay, null, OnLeftImageTapCommandPropertyChanged);
        public static readonly BindableProperty RightImageTapCommandProperty = BindableProperty.Create("RightImageTapCommand", typeof(ICommand), typeof(NavigationBar), null, BindingMode.TwoWay, null, OnRightImageTapCommandPropertyChanged);
        /// <summary>
        /// Title defaults to the empty string. Its callback writes to LabelTitle, so the label
        /// shows its markup text until Title is first set.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create("Title", typeof(string), typeof(NavigationBar), string.Empty, BindingMode.TwoWay, null, TextPropertyChanged);
        public static readonly BindableProperty LeftImageProperty = BindableProperty.Create("LeftImage", typeof(ImageSource), typeof(NavigationBar), null, BindingMode.OneWay, null, OnLeftImagePropertyChanged);
        public static readonly BindableProperty RightImageProperty = BindableProperty.Create("RightImage", typeof(ImageSource), typeof(NavigationBar), null, BindingMode.OneWay, null, OnRightImagePropertyChanged);
        /// <summary>
        /// The parameter properties have no change callback. Changing one alone never reaches the
        /// button; only the next change of the matching command copies it across.
        /// </summary>
        public static readonly BindableProperty LeftImageTapCommandParameterProperty = BindableProperty.Create("LeftImageTapCommandParameter", typeof(object), typeof(NavigationBar), null, BindingMode.TwoWay, null);
        public static readonly BindableProperty RightImageTapCommandParameterProperty = BindableProperty.Create("RightImageTapCommandParameter", typeof(object), typeof(NavigationBar), null, BindingMode.TwoWay, null);
        /// <summary>
        /// Defaults to true. Callbacks do not run for default values, so the right button keeps its
        /// markup opacity until RightImageVisible is explicitly set.
        /// </summary>
        public static readonly BindableProperty RightImageVisibleProperty = BindableProperty.Create("RightImageVisible", typeof(bool), typeof(NavigationBar), true, BindingMode.TwoWay, null, RightImageVisiblePropertyChanged);

        public bool RightImageVisible
        {
            get { return (bool)GetValue(RightImageVisibleProperty); }
            set { SetValue(RightImageVisibleProperty, value); }

        }
        public object LeftImageTapCommandParameter
        {
            get { return (GetValue(LeftImageTapCommandParameterProperty)); }
            set { SetValue(LeftImageTapCommandParameterProperty, value); }

        }

        public object RightImageTapCommandParameter
        {
            get { return (GetValue(RightImageTapCommandParameterProperty)); }
            set { SetValue(RightImageTapCommandParameterProperty, value); }

        }

        public ICommand LeftImageTapCommand
        {
            get { return (ICommand)(GetValue(LeftImageTapCommandProperty)); }
            set { SetValue(LeftImageTapCommandProperty, value); }

        }

        public ICommand RightImageTapCommand
        {
            get { return (ICommand)(GetValue(RightImageTapCommandProperty)); }
            set { SetValue(RightImageTapCommandProperty, value); }
        }

        public ImageSource LeftImage
        {
            get { return ((ImageSource)GetValue(LeftImageProperty)); }
            set { SetValue(LeftImageProperty, value); }
        }

        public ImageSource RightImage
        {
            get { return ((ImageSource)GetValue(RightImageProperty)); }
            set { SetValue(RightImageProperty, value); }
        }

        public string Title
        {
            get { return ((string)GetValue(TitleProperty)); }
            set { SetValue(TitleProperty, value); }
        }

        static void RightImageVisiblePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var navBar = bindable as NavigationBar;
            // Unboxing is safe here because the property is typed bool, so newValue is never null.
            var visible = (bool)newValue;
            if (navBar == null)
            {
                return;
            }
            // Visibility is expressed through Opacity rather than IsVisible, so the hidden button
            // still occupies its place in the layout. For example, false gives 0 and true gives 1.
            navBar.RightImageButton.Opacity = visible ? 1 : 0;
        }

        static void OnLeftImageTapCommandPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var navBar = bindable as NavigationBar;

            if (navBar == null)
            {
                return;
            }

            // A value that is not an ICommand becomes null, which clears the button's command.
            navBar.LeftImageButton.ImageTapCommand = newvalue as ICommand;
            // This takes a snapshot of the parameter as it is now. If LeftImageTapCommandParameter
            // changes later, the button keeps this value.
            navBar.LeftImageButton.ImageTapCommandParameter = navBar.LeftImageTapCommandParameter;
        }

        static void OnRightImageTapCommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var navBar = bindable as NavigationBar;

            if (navBar == null)
            {
                return;
            }

            navBar.RightImageButton.ImageTapCommand = newValue as ICommand;
            navBar.RightImageButton.ImageTapCommandParameter = navBar.RightImageTapCommandParameter;
        }

        static void OnRightImagePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var navBar = bindable as NavigationBar;

            if (navBar == null)
            {
                return;
            }

            // A null value clears the right image.
            navBar.RightImageButton.Source = newvalue as ImageSource;
        }

        static void OnLeftImagePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var navBar = bindable as NavigationBar;

            if (navBar == null)
            {
                return;
            }

            // A null value clears the left image.
            navBar.LeftImageButton.Source = newvalue as ImageSource;
        }

        static void TextPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var navBar = bindable as NavigationBar;

            if (navBar == null)
            {
                return;
            }

            // A null title becomes a null label text, not the empty string.
            navBar.LabelTitle.Text = newvalue as String;
        }

        #endregion

        public NavigationBar()
        {
            // This must run first. It creates LabelTitle and both image buttons, which every
            // callback above dereferences without a null check.
            InitializeComponent();
        }
    }
}
