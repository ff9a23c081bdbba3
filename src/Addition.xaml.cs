/*
 * Runs a ten-question arithmetic quiz for whichever operation arrives in the "op" query string:
 * addition, subtraction or multiplication. OnNavigatedTo draws the first pair of operands and
 * resets the score. After that, each tap of the application bar button alternates between grading
 * the typed answer and showing a fresh pair, and val records which of the two the next tap does.
 * The operands travel through txtBlock1 and txtBlock2, which are parsed back when grading. nb_cor
 * and nb_fal count results until ten answers are graded, and then the next tap sends nb_cor to the
 * score page.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

namespace PlayToLearn
{
    public partial class Addition : PhoneApplicationPage
    {
        /// <summary>
        /// Two-state toggle for the button: "Go" means the next tap grades the answer, and "Next"
        /// means it clears the result and deals a new question.
        /// </summary>
        string val = "Go";
        /// <summary>
        /// True while restxtBlock's foreground has been set green; the brush is replaced only when
        /// a result differs from the state recorded here.
        /// </summary>
        private bool LastRep;

        #region Variables

        private Random r1;
        private Random r2;
        private int a;
        private int b;
        private string op;
        /// <summary>
        /// Correct and wrong answer counts; their sum is the number of questions graded so far, and
        /// the click handler stops grading once it reaches ten.
        /// </summary>
        private int nb_cor,nb_fal;
        #endregion Variables
        public Addition()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs on every arrival at the page, so the counters, the toggle and the operands are
        /// reset each time; if the query string has no "op" key, op keeps its previous value.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            if (NavigationContext.QueryString.ContainsKey("op"))
            {
                op = NavigationContext.QueryString["op"];
            }

            r1 = new Random();
            // Random.Next excludes its upper bound, so operands fall in 1 to 98.
            a = r1.Next(1,99);
            r2 = new Random();
            b = r2.Next(1, 99);

            // Redraws until the two operands differ.
            while (a == b)
            {
                a = r1.Next(1, 99);
                r2 = new Random();
                b = r2.Next(1, 99);
            }


            if (op == "Subtraction")
            {
                optxtBlock.Text = "-";
                // Subtraction requires a strictly larger first operand so the answer is positive,
                // e.g. 42 - 17 = 25, while a pair like 17 and 42 is redrawn; this matters because
                // the click handler ignores answers that are not above zero.
                while (a <= b)
                {
                    a = r1.Next(1, 99);
                    r2 = new Random();
                    b = r2.Next(1, 99);
                }
                
            }
            else if (op == "Addition")
            {
                optxtBlock.Text = "+";
            }
            else if (op == "Multiplication")
            {
                optxtBlock.Text = "*";
            }

            txtBlock1.Text = a.ToString();
            txtBlock2.Text = b.ToString();
            LastRep = false;
            nb_cor = 0;
            nb_fal = 0;
            val = "Go";
            base.OnNavigatedTo(e);
        }

        /// <summary>
        /// Sends the user to the Maths menu and cancels the default back navigation.
        /// </summary>
        protected override void OnBackKeyPress(CancelEventArgs e) {
            NavigationService.Navigate(new Uri("/Maths.xaml", UriKind.RelativeOrAbsolute));
            e.Cancel = true;
        }

        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A non-numeric or empty entry makes Convert throw, and the empty catch at the end
                // ignores the tap; zero or negative entries fail this check, so val and the
                // counters stay unchanged.
                if (Convert.ToInt32(restxtBox.Text) > 0)
                {
                    switch (op)
                    {
                        case "Addition":
                            // Grades while fewer than ten answers are counted; once nb_cor plus
                            // nb_fal reaches 10 after the tenth grading, the next tap navigates to
                            // Score.xaml with nb_cor in the query string. The other two cases
                            // follow the same rule.
                            if (nb_cor+nb_fal<10)
                            {
                                if (val == "Go")
                                {
                                    // Operands are re-read from the displayed text, so grading
                                    // uses the numbers the user saw.
                                    a = Convert.ToInt32(txtBlock1.Text);
                                    b = Convert.ToInt32(txtBlock2.Text);
                                    int r = Convert.ToInt32(restxtBox.Text);
                                    if (a + b == r)
                                    {
                                        // The brush is replaced only when moving from a not-green
                                        // state to a correct answer; consecutive correct answers
                                        // reuse it.
                                        if (!LastRep)
                                        {
                                            restxtBlock.Foreground = new SolidColorBrush(Colors.Green);
                                            LastRep = true;
                                        }
                                        restxtBlock.Text = "Correct";
                                        nb_cor++;
                                    }
                                    else
                                    {
                                        if (LastRep)
                                        {
                                            restxtBlock.Foreground = new SolidColorBrush(Colors.Red);
                                            LastRep = false;
                                        }
                                        restxtBlock.Text = "Wrong";
                                        nb_fal++;
                                    }
                                    // Switches to the reveal phase, so the next tap deals a new
                                    // question instead of grading again.
                                    val = "Next";
                                }
                                else
                                {
                                    // Clears the previous verdict and the typed answer, draws new
                                    // distinct operands from the existing generators, then returns
                                    // to the grading phase.
                                    restxtBlock.Text = String.Empty;
                                    restxtBox.Text = String.Empty;
                                    a = r1.Next(1, 99);
                                    b = r2.Next(1, 99);
                                    while (a == b)
                                    {
                                        a = r1.Next(1, 99);
                                        r2 = new Random();
                                        b = r2.Next(1, 99);
                                    }
                                    txtBlock1.Text = a.ToString();
                                    txtBlock2.Text = b.ToString();
                                    val = "Go";
                                }
                            }
                            else
                                 NavigationService.Navigate(new Uri("/Score.xaml?nb_cor="+nb_cor, UriKind.RelativeOrAbsolute));
                            break;
                        // Same two-phase flow as addition, graded on a - b.
                        case "Subtraction":
                            if (nb_cor + nb_fal < 10)
                            {
                                if (val == "Go")
                                {
                                    a = Convert.ToInt32(txtBlock1.Text);
                                    b = Convert.ToInt32(txtBlock2.Text);
                                    int r = Convert.ToInt32(restxtBox.Text);
                                    if (a - b == r)
                                    {
                                        if (!LastRep)
                                        {
                                            restxtBlock.Foreground = new SolidColorBrush(Colors.Green);
                                            LastRep = true;
                                        }
                                        restxtBlock.Text = "Correct";
                                        nb_cor++;
                                    }
                                    else
                                    {
                                        if (LastRep)
                                        {
                                            restxtBlock.Foreground = new SolidColorBrush(Colors.Red);
                                            LastRep = false;
                                        }
                                        restxtBlock.Text = "Wrong";
                                        nb_fal++;
                                    }
                                    val = "Next";
                                }
                                else
                                {
                                    restxtBlock.Text = String.Empty;
                                    restxtBox.Text = String.Empty;
                                    a = r1.Next(1, 99);
                                    b = r2.Next(1, 99);
                                    // Redraws until a > b, keeping the expected difference
                                    // positive.
                                    while (a <= b)
                                    {
                                        a = r1.Next(1, 99);
                                        r2 = new Random();
                                        b = r2.Next(1, 99);
                                    }
                                    txtBlock1.Text = a.ToString();
                                    txtBlock2.Text = b.ToString();
                                    val = "Go";
                                }
                            }
                            else
                                NavigationService.Navigate(new Uri("/Score.xaml?nb_cor=" + nb_cor, UriKind.RelativeOrAbsolute));
                             break;
                        // Same two-phase flow, graded on a * b.
                        case "Multiplication":
                            if (nb_cor + nb_fal < 10)
                            {
                                if (val == "Go")
                                {
                                    a = Convert.ToInt32(txtBlock1.Text);
                                    b = Convert.ToInt32(txtBlock2.Text);
                                    int r = Convert.ToInt32(restxtBox.Text);
                                    if (a * b == r)
                                    {
                                        if (!LastRep)
                                        {
                                            restxtBlock.Foreground = new SolidColorBrush(Colors.Green);
                                            LastRep = true;
                                        }
                                        restxtBlock.Text = "Correct";
                                        nb_cor++;
                                    }
                                    else
                                    {
                                        if (LastRep)
                                        {
                                            restxtBlock.Foreground = new SolidColorBrush(Colors.Red);
                                            LastRep = false;
                                        }
                                        restxtBlock.Text = "Wrong";
                                        nb_fal++;
                                    }
                                    val = "Next";
                                }
                                else
                                {
                                    restxtBlock.Text = String.Empty;
                                    restxtBox.Text = String.Empty;
                                    // New multiplication questions draw operands from 1 to 8,
                                    // since the upper bound is excluded; because the operands must
                                    // differ, the largest product is 8 * 7 = 56.
                                    Random rand1 = new Random();
                                    Random rand2 = new Random();
                                    a = rand1.Next(1, 9);
                                    b = rand2.Next(1, 9);
                                    while (a == b)
                                    {
                                        a = rand1.Next(1, 9);
                                        rand2 = new Random();
                                        b = rand2.Next(1, 9);
                                    }
                                    txtBlock1.Text = a.ToString();
                                    txtBlock2.Text = b.ToString();
                                    val = "Go";
                                }
                            }
                            else
                                NavigationService.Navigate(new Uri("/Score.xaml?nb_cor=" + nb_cor, UriKind.RelativeOrAbsolute));
                            break;
                        // Any other op, including null, makes the tap do nothing.
                        default:
                            break;
                    }
                }
            }
            catch
            { }
        }
    }
}
