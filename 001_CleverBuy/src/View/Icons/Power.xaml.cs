/*
 * Code-behind for an icon control that exposes four dependency properties for XAML to bind and
 * style: a center visibility, a brush, an active text and a time string. The CLR properties only
 * wrap GetValue and SetValue, so bindings and styles work on the registered properties. The
 * constructor gives Color a starting brush before the XAML is loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CleverBuy.View.Icons
{
    public partial class Power : UserControl
    {
        /// <summary>
        /// Defaults to Visible, so the center part shows unless a caller hides it.
        /// </summary>
        public static readonly DependencyProperty ShowCenterProperty = DependencyProperty.Register("ShowCenter", typeof(Visibility), typeof(Power),
            new FrameworkPropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Registered with no default and no callback; the value stays null until the constructor
        /// assigns it.
        /// </summary>
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Brush), typeof(Power), new FrameworkPropertyMetadata((PropertyChangedCallback) null));

        public static readonly DependencyProperty ActiveTextProperty = DependencyProperty.Register("ActiveText", typeof(string), typeof(Power), new FrameworkPropertyMetadata(""));

        /// <summary>
        /// The "0:00:00" default is what shows until a value is set or bound.
        /// </summary>
        public static readonly DependencyProperty TimeProperty = DependencyProperty.Register("Time", typeof(string), typeof(Power),
            new FrameworkPropertyMetadata("0:00:00"));

        public Power()
        {
            // This runs before InitializeComponent, so the control's own XAML resources are not
            // loaded yet and it has no parent, and the key must resolve from application-level
            // resources or FindResource throws. Because this is a local value, it outranks style
            // setters, although a binding or value set in XAML replaces it.
            Color = (LinearGradientBrush) FindResource("Power.Blue");
            InitializeComponent();
        }

        /// <summary>
        /// Browsable and Category make the property appear in a designer's property grid under
        /// "Common".
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Common")]
        public Visibility ShowCenter
        {
            get { return (Visibility) GetValue(ShowCenterProperty); }
            set { SetValue(ShowCenterProperty, value); }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Common")]
        public Brush Color
        {
            get { return (Brush) GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Common")]
        public string ActiveText
        {
            get { return (string) GetValue(ActiveTextProperty); }
            set { SetValue(ActiveTextProperty, value); }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Common")]
        public string Time
        {
            get { return (string) GetValue(TimeProperty); }
            set { SetValue(TimeProperty, value); }
        }
    }
}
