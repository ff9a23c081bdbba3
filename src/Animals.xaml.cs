/*
 * Code-behind for a page that only loads its XAML layout; it has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace PlayToLearn
{
    public partial class Animals : PhoneApplicationPage
    {
        public Animals()
        {
            InitializeComponent();
        }
    }
}
