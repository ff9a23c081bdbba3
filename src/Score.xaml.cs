/*
 * Shows the quiz result: OnNavigatedTo reads the nb_cor count from the query string, picks a
 * coloured message by score band and states the count. The button returns to the operation menu.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

namespace PlayToLearn
{
    public partial class Score : PhoneApplicationPage
    {
        public Score()
        {
            InitializeComponent();
        }

        private int res;
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Without this key nothing is set, and the text blocks keep their XAML content.
            if (NavigationContext.QueryString.ContainsKey("nb_cor"))
            {
                res=Convert.ToInt32(NavigationContext.QueryString["nb_cor"]);
                // Bands: scores 0-3 and 4-6 get red messages, while 7-9 and 10 get green ones;
                // e.g. 5 falls in the second band. A value outside 0-10 matches no case, so only
                // the count line changes.
                switch (res)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        textBlock2.Foreground = new SolidColorBrush(Colors.Red);
                        textBlock2.Text = "You are not good at Maths  >_<";
                        break;
                    case 4:
                    case 5:
                    case 6:
                        textBlock2.Foreground = new SolidColorBrush(Colors.Red);
                        textBlock2.Text = "You have to study more  -_-";
                        break;
                    case 7:
                    case 8:
                    case 9:
                        textBlock2.Foreground = new SolidColorBrush(Colors.Green);
                        textBlock2.Text = "You good at Maths  :)";
                        break;
                    case 10:
                        textBlock2.Foreground = new SolidColorBrush(Colors.Green);
                        textBlock2.Text = "You are Excellent  :D";
                        break;
                }
                textBlock1.Text = "You have " + res.ToString() + " correct answers";
            }
            base.OnNavigatedTo(e);
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Navigates forward to the operation menu, so a new quiz starts from a fresh choice of
            // operation.
            NavigationService.Navigate(new Uri("/Maths.xaml", UriKind.RelativeOrAbsolute));
        }
    }
}
