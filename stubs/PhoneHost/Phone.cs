// Stands in for the phone itself: it starts HealthTools as the phone's OS does, shows the screen
// as lines of text and hands the user's taps, typing and back key to the page.
//   tap NAME         taps the element with that x:Name, or else the one that shows that text
//   type NAME TEXT   types TEXT into that TextBox
//   back             the back key; on the start page it closes the app
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using HealthTools;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace PhoneHost
{
    public static class Phone
    {
        // The user starts the app from its tile.
        public static App Start()
        {
            var app = new App();
            PhoneApplicationService.Current.Launch();
            XElement manifest = XElement.Load(typeof(App).Assembly.GetManifestResourceStream("WMAppManifest.xml"));
            string page = (string)manifest.Descendants("DefaultTask").Single().Attribute("NavigationPage");
            app.RootFrame.Navigate(new Uri("/" + page, UriKind.Relative));
            return app;
        }

        // The element with that x:Name, or else the one that shows that text.
        public static UIElement Find(App app, string name)
        {
            var elements = app.RootVisual.Tree().ToList();
            return elements.OfType<FrameworkElement>().FirstOrDefault(e => e.Name == name)
                ?? elements.FirstOrDefault(e => (e as TextBlock)?.Text == name || (e as ContentControl)?.Content as string == name);
        }

        static void Show(App app)
        {
            Console.WriteLine("----");
            foreach (UIElement element in app.RootVisual.Tree())
            {
                if (element is TextBlock block)
                    Console.WriteLine(block.Text);
                else if (element is TextBox box)
                    Console.WriteLine(box.Name + ": " + box.Text);
                else if (element is Button button)
                    Console.WriteLine("[" + button.Content + "]");
                else if (element is RadioButton radio)
                    Console.WriteLine((radio.IsChecked == true ? "(x) " : "( ) ") + radio.Content);
                else if (element is HubTile tile)
                    Console.WriteLine("[" + tile.Title + "] " + tile.Message);
            }
        }

        static int Main()
        {
            try
            {
                App app = Start();
                Show(app);
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string[] words = line.Trim().Split(' ', 3);
                    UIElement element = words.Length > 1 ? Find(app, words[1]) : null;
                    if (words[0] == "back" && !app.RootFrame.CanGoBack)
                    {
                        PhoneApplicationService.Current.Close();
                        return 0;
                    }
                    if (words[0] == "back")
                        app.RootFrame.GoBack();
                    else if (words[0] == "tap" && element != null)
                        element.SimulateTap();
                    else if (words[0] == "type" && element is TextBox box)
                        box.Text = words.Length > 2 ? words[2] : "";
                    else
                        Console.WriteLine("No such thing on this page: " + line);
                    Show(app);
                }
                return 0;
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                return 1;
            }
        }
    }
}
