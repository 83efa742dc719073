// Stands in for the Xceed WPF toolkit's ColorPicker, which is not served here. It holds only the members
// that FontControl uses: a ComboBox of the named colours, whose pick sets SelectedColor.
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// The toolkit's ColorPicker opens its own palette popup. This stub is a ComboBox of the Colors
    /// property names instead, and picking a name converts it to SelectedColor.
    /// </summary>
    public class ColorPicker : ComboBox
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color), typeof(ColorPicker),
            new FrameworkPropertyMetadata(Colors.Black, OnSelectedColorChanged));

        public static readonly RoutedEvent SelectedColorChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectedColorChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Color>), typeof(ColorPicker));

        public ColorPicker()
        {
            foreach (PropertyInfo colour in typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                Items.Add(colour.Name);
            }
        }

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<Color> SelectedColorChanged
        {
            add { AddHandler(SelectedColorChangedEvent, value); }
            remove { RemoveHandler(SelectedColorChangedEvent, value); }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectedItem != null)
            {
                SelectedColor = (Color)ColorConverter.ConvertFromString((string)SelectedItem);
            }
        }

        private static void OnSelectedColorChanged(DependencyObject picker, DependencyPropertyChangedEventArgs e)
        {
            ((ColorPicker)picker).RaiseEvent(new RoutedPropertyChangedEventArgs<Color>(
                (Color)e.OldValue, (Color)e.NewValue, SelectedColorChangedEvent));
        }
    }
}
