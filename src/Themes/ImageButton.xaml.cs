using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FeedbackTool.Themes
{
    /// <summary>
    /// ImageButton class.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.Button" />
    public class ImageButton : Button
    {
        /// <summary>
        /// The image height property
        /// </summary>
        public static readonly DependencyProperty ImageHeightProperty;

        /// <summary>
        /// The image source property
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty;

        /// <summary>
        /// Initializes static members of the <see cref="ImageButton" /> class.
        /// </summary>
        static ImageButton()
        {
            // ImageHeight is registered as a string, so the CLR property below must stay string as
            // well or the casts fail.
            ImageHeightProperty = DependencyProperty.Register("ImageHeight", typeof(string), typeof(ImageButton), new PropertyMetadata(null));
            ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(ImageButton), new PropertyMetadata(null));

            // Makes the control look up a style keyed by ImageButton in the theme instead of the
            // plain Button style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(typeof(ImageButton)));
        }

        /// <summary>
        /// Gets or sets the height of the image.
        /// </summary>
        /// <value>
        /// The height of the image.
        /// </value>
        public string ImageHeight
        {
            get
            {
                return (string)GetValue(ImageHeightProperty);
            }

            set
            {
                SetValue(ImageHeightProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the image source.
        /// </summary>
        /// <value>
        /// The image source.
        /// </value>
        public ImageSource ImageSource
        {
            get
            {
                return (ImageSource)GetValue(ImageSourceProperty);
            }

            set
            {
                SetValue(ImageSourceProperty, value);
            }
        }
    }
}
