// Stand-in for the phone itself: its OS starts the app from the app's manifest, and its screen,
// finger and back key are what a user has of it. The program and the tests both use this class.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

public class Phone
{
    readonly Application app;

    /// <summary>
    /// Creates the app in the assembly, raises Launching and navigates the app's frame to the
    /// default task's page in Properties/WMAppManifest.xml.
    /// </summary>
    public Phone(Assembly appAssembly)
    {
        var manifest = XElement.Load(Path.Combine(Path.GetDirectoryName(appAssembly.Location), "Properties", "WMAppManifest.xml"));
        var startPage = manifest.Descendants("DefaultTask").Single().Attribute("NavigationPage").Value;
        app = (Application)Activator.CreateInstance(appAssembly.GetTypes().Single(t => t.IsSubclassOf(typeof(Application))));
        Turn(() =>
        {
            PhoneApplicationService.Current.OnLaunching();
            PhoneApplicationFrame.Created.Navigate(new Uri("/" + startPage, UriKind.Relative));
        });
    }

    public bool Closed { get; private set; }

    PhoneApplicationFrame Frame => app.RootVisual as PhoneApplicationFrame;

    /// <summary>
    /// Taps the element whose x:Name or shown text is target. False when the screen has none.
    /// </summary>
    public bool Tap(string target)
    {
        var element = Elements().FirstOrDefault(e => (e as FrameworkElement)?.Name == target || Shows(e) == target);
        if (element is ApplicationBarIconButton button)
            Turn(button.OnClick);
        else if (element is UIElement touched)
            Turn(touched.OnTap);
        return element != null;
    }

    /// <summary>
    /// Types text into the TextBox named name. False when the screen has none.
    /// </summary>
    public bool Type(string name, string text)
    {
        var box = Elements().OfType<TextBox>().FirstOrDefault(t => t.Name == name);
        if (box != null)
            box.Text = text;
        return box != null;
    }

    /// <summary>
    /// The back key: unless the page cancels it, the frame goes back, and with no page behind, the
    /// app closes.
    /// </summary>
    public void Back() => Turn(() =>
    {
        var e = new CancelEventArgs();
        Frame.Content.OnBackKeyPress(e);
        if (e.Cancel)
            return;
        if (Frame.CanGoBack)
        {
            Frame.GoBack();
        }
        else
        {
            PhoneApplicationService.Current.OnClosing();
            Closed = true;
        }
    });

    /// <summary>
    /// The page's address, then a line for each element that shows something.
    /// </summary>
    public List<string> Screen()
    {
        var lines = new List<string> { Frame?.CurrentSource.OriginalString };
        foreach (var element in Elements())
        {
            var text = Shows(element);
            if (element is Panel || element is TextBlock && text == "")
                continue;
            var name = (element as FrameworkElement)?.Name;
            var colour = (element as TextBlock)?.Foreground is SolidColorBrush brush ? " " + brush.Color : "";
            lines.Add(element.GetType().Name + (name == null ? "" : " " + name) + (text == null ? "" : " \"" + text + "\"") + colour);
        }
        return lines;
    }

    // What the shown page holds, in order, then its application bar's buttons.
    IEnumerable<object> Elements()
    {
        var page = Frame?.Content;
        var elements = new List<object>();
        void Add(UIElement element)
        {
            elements.Add(element);
            (element as Panel)?.Children.ForEach(Add);
        }
        if (page?.Content != null)
            Add(page.Content);
        if (page?.ApplicationBar != null)
            elements.AddRange(page.ApplicationBar.Buttons.Cast<object>());
        return elements;
    }

    static string Shows(object element) => element switch
    {
        TextBlock block => block.Text,
        TextBox box => box.Text,
        Button button => button.Content as string,
        ApplicationBarIconButton button => button.Text,
        _ => null
    };

    // One turn of the app's loop; an exception that the app left unhandled closes it.
    void Turn(Action action)
    {
        if (!Closed && !app.Run(action))
            Closed = true;
    }
}
