/*
 * Operation menu: tapping one of three text blocks plays a matching storyboard. Its Completed
 * handler then opens Addition.xaml with op set to Addition, Subtraction or Multiplication, which
 * that page reads to pick the quiz. Pressing back returns to the main page.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

namespace PlayToLearn
{
    public partial class Maths : PhoneApplicationPage
    {
        public Maths()
        {
            InitializeComponent();
        }

        private void TextBlock_Tap(object sender, GestureEventArgs e)
        {
            Storyboardadd.Begin();
            // Unsubscribing first stops repeated taps from stacking handlers and navigating
            // several times.
            Storyboardadd.Completed -= Storyboardadd_Completed;
            Storyboardadd.Completed += Storyboardadd_Completed;
        }

        void Storyboardadd_Completed(object sender, EventArgs e)
        {
            // The op value must match a case string in the quiz page exactly, or that page's
            // button does nothing.
            NavigationService.Navigate(new Uri("/Addition.xaml?op=Addition", UriKind.RelativeOrAbsolute));
        }

        private void TextBlock_Tap_1(object sender, GestureEventArgs e)
        {
            Storyboardsub.Begin();
            Storyboardsub.Completed -= Storyboardsub_Completed;
            Storyboardsub.Completed += Storyboardsub_Completed;
        }

        void Storyboardsub_Completed(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Addition.xaml?op=Subtraction", UriKind.RelativeOrAbsolute));
        }

        private void TextBlock_Tap_2(object sender, GestureEventArgs e)
        {
            Storyboardmul.Begin();
            Storyboardmul.Completed -= Storyboardmul_Completed;
            Storyboardmul.Completed += Storyboardmul_Completed;
        }

        void Storyboardmul_Completed(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Addition.xaml?op=Multiplication", UriKind.RelativeOrAbsolute));
        }
        /// <summary>
        /// Replaces the default back action with a forward navigation to MainPage.xaml and cancels
        /// the system's own back handling.
        /// </summary>
        protected override void OnBackKeyPress(CancelEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.RelativeOrAbsolute));
            e.Cancel = true;
            base.OnBackKeyPress(e);
        }
    }
}
