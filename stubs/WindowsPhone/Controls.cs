// Stands in for Silverlight's System.Windows.Controls: the controls that HealthTools' pages hold.
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class ScrollViewer : ContentControl
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    // Typing on the phone's keyboard sets Text.
    public class TextBox : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal override void OnTapped()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class RadioButton : ContentControl
    {
        public bool? IsChecked { get; set; } = false;

        public string GroupName { get; set; }

        internal override void OnTapped()
        {
            // Here a RadioButton with no GroupName unchecks every other ungrouped one on the page,
            // whereas Silverlight groups those by their shared parent.
            foreach (RadioButton other in Application.Current.RootVisual.Tree().OfType<RadioButton>())
            {
                if (other.GroupName == GroupName)
                    other.IsChecked = false;
            }
            IsChecked = true;
        }
    }
}
