// Stand-in for the phone runtime's controls, brushes and storyboards: what src/ sets and reads, with
// nothing drawn or animated.
using System.Collections.Generic;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
        public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
    }

    public class RowDefinition
    {
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";

        public Brush Foreground { get; set; }
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class Image : FrameworkElement
    {
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }

        public event EventHandler<RoutedEventArgs> Click;

        internal override void OnTap() => Click?.Invoke(this, new RoutedEventArgs());
    }
}

namespace System.Windows.Media
{
    // A colour by its name, which is all that the stand-in screen shows of it.
    public struct Color
    {
        internal string Name;

        public override string ToString() => Name;
    }

    public static class Colors
    {
        public static Color Red => new Color { Name = "Red" };

        public static Color Green => new Color { Name = "Green" };
    }

    public class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}

namespace System.Windows.Media.Animation
{
    public class DoubleAnimation
    {
    }

    public class Storyboard
    {
        public event EventHandler Completed;

        // Animates nothing: Completed comes once the handler that began the storyboard has returned.
        public void Begin() => Application.Current.Pending.Enqueue(() => Completed?.Invoke(this, EventArgs.Empty));
    }
}
