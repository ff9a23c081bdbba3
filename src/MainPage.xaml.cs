/*
 * Home menu: each of three image taps plays its own storyboard, and once that animation finishes
 * the page navigates to the Maths, Animals or Learn page. Pressing back on this page ends the
 * application through App.Quit.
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
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// App.Quit throws a QuitException that goes unhandled, and App's handler skips its
        /// debugger break for that type; the base call below is not reached.
        /// </summary>
        protected override void OnBackKeyPress(CancelEventArgs e)
        {
            App.Quit();
            base.OnBackKeyPress(e);
        }

        // Constructor
        public MainPage()
        {
            InitializeComponent();

        }

        private void Image_Tap(object sender, GestureEventArgs e)
        {
            Storyboard1.Begin();
            // Removing before adding keeps a single Completed subscription however many times the
            // image is tapped, so each animation triggers one navigation.
            Storyboard1.Completed -= new EventHandler(Storyboard1_Completed);
            Storyboard1.Completed += new EventHandler(Storyboard1_Completed);
        }

        private void Storyboard1_Completed(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Maths.xaml", UriKind.Relative));
        }

        private void Image_Tap_1(object sender, GestureEventArgs e)
        {
            Storyboard2.Begin();
            Storyboard2.Completed -= Storyboard2_Completed;
            Storyboard2.Completed += Storyboard2_Completed;
        }

        void Storyboard2_Completed(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Animals.xaml", UriKind.RelativeOrAbsolute));
        }

        private void Image_Tap_2(object sender, GestureEventArgs e)
        {
            Storyboard3.Begin();
            Storyboard3.Completed -= Storyboard3_Completed;
            Storyboard3.Completed += Storyboard3_Completed;
        }

        void Storyboard3_Completed(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Learn.xaml", UriKind.RelativeOrAbsolute));
        }


    }
}
