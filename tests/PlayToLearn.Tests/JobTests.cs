// Each job of the app, started as stubs/Phone starts it and driven with the phone's actions,
// reading the screen as a user would.
using System.Linq;
using PlayToLearn;
using Xunit;

// Application.Current is one per process: the app is started by one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// xUnit makes a new JobTests for every test, so each test starts its own app on the start
    /// page; the assembly attribute keeps these starts from overlapping.
    /// </summary>
    readonly Phone phone = new Phone(typeof(App).Assembly);

    /// <summary>
    /// Screen's first line is the frame's address with its query, such as
    /// "/Addition.xaml?op=Addition".
    /// </summary>
    string Address => phone.Screen()[0];

    // The screen's line for the element named name, or null.
    string Line(string name) => phone.Screen().Skip(1).FirstOrDefault(line => line.Split(' ').ElementAtOrDefault(1) == name);

    /// <summary>
    /// Screen puts shown text between quotes, so the second piece of the split is that text:
    /// "TextBlock txtBlock1 \"12\"" gives "12", and an empty box gives "".
    /// </summary>
    string Text(string name) => Line(name)?.Split('"')[1];

    /// <summary>
    /// The start menu's "image" opens Maths, where the operation is tapped by its x:Name or its
    /// shown text.
    /// </summary>
    void Open(string operation)
    {
        phone.Tap("image");
        phone.Tap(operation);
    }

    // Types the answer to the question shown, or a wrong one, and taps go to mark it.
    void Answer(bool right)
    {
        // Any sign other than + or - counts as multiplication. A wrong answer is the right one
        // plus one, so 12 + 30 is answered 43.
        int a = int.Parse(Text("txtBlock1")), b = int.Parse(Text("txtBlock2"));
        var result = Text("optxtBlock") switch { "+" => a + b, "-" => a - b, _ => a * b };
        phone.Type("restxtBox", (right ? result : result + 1).ToString());
        phone.Tap("go");
    }

    // Ten marked answers, the first `correct` of them right, then the tap that ends the round.
    void PlayRound(int correct)
    {
        // Each pass taps go twice: once inside Answer to mark it, then here to move on. After the
        // tenth answer, that second tap leads to the score page.
        Open("Addition");
        for (var i = 0; i < 10; i++)
        {
            Answer(i < correct);
            phone.Tap("go");
        }
    }

    [Fact]
    public void Start_ShowsTheStartMenuWithItsThreeImages()
    {
        // Screen leaves out panels and empty TextBlocks, so this exact list means the start page
        // shows nothing else with a name or text.
        Assert.Equal(new[] { "/MainPage.xaml", "Image image", "Image image1", "Image image2" }, phone.Screen());
    }

    [Fact]
    public void StartMenu_OpensMathsAnimalsAndLearn()
    {
        phone.Tap("image1");
        // A screen of just the address means Animals shows nothing that Screen lists.
        Assert.Equal(new[] { "/Animals.xaml" }, phone.Screen());
        phone.Back();
        Assert.Equal("/MainPage.xaml", Address);
        // The same image again opens one page, so back returns to the start menu.
        phone.Tap("image1");
        phone.Back();
        Assert.Equal("/MainPage.xaml", Address);
        phone.Tap("image2");
        Assert.Equal(new[] { "/Learn.xaml" }, phone.Screen());
        phone.Back();
        Assert.Equal("/MainPage.xaml", Address);
        phone.Tap("image");
        Assert.Equal("/Maths.xaml", Address);
    }

    [Fact]
    public void BackOnTheStartMenu_ClosesTheApp()
    {
        // With no page behind the start page, Back raises Closing and the phone counts the app as
        // closed.
        phone.Back();
        Assert.True(phone.Closed);
    }

    [Fact]
    public void OperationMenu_OpensTheQuizForEachOperation()
    {
        phone.Tap("image");
        foreach (var (operation, sign) in new[] { ("Addition", "+"), ("Subtraction", "-"), ("Multiplication", "*") })
        {
            phone.Tap(operation);
            // All three operations open the Addition page, and the operation is carried only in
            // the query string.
            Assert.Equal("/Addition.xaml?op=" + operation, Address);
            Assert.Equal(sign, Text("optxtBlock"));
            int a = int.Parse(Text("txtBlock1")), b = int.Parse(Text("txtBlock2"));
            // InRange includes both bounds, so 1 and 98 themselves pass.
            Assert.InRange(a, 1, 98);
            Assert.InRange(b, 1, 98);
            Assert.NotEqual(a, b);
            // Back returns to the same Maths page, so the loop's next tap lands on it.
            phone.Back();
            Assert.Equal("/Maths.xaml", Address);
        }
        phone.Back();
        Assert.Equal("/MainPage.xaml", Address);
    }

    [Fact]
    public void Quiz_MarksAnswersAndMovesOn()
    {
        Open("Addition");
        Answer(true);
        // Screen ends a TextBlock's line with its foreground colour's name, so this checks both
        // the verdict and its colour.
        Assert.Equal("TextBlock restxtBlock \"Correct\" Green", Line("restxtBlock"));
        phone.Tap("go");
        // The result block is now empty, so Screen leaves it out and Line gives null. The box is
        // cleared and a question is still shown.
        Assert.Null(Line("restxtBlock"));
        Assert.Equal("", Text("restxtBox"));
        Assert.NotNull(Text("txtBlock1"));
        Answer(false);
        Assert.Equal("TextBlock restxtBlock \"Wrong\" Red", Line("restxtBlock"));
        phone.Back();
        Assert.Equal("/Maths.xaml", Address);
    }

    [Fact]
    public void Round_OpensTheScoreAfterTenAnswers()
    {
        PlayRound(7);
        // Seven right answers out of ten give a score page with nb_cor=7 in its query.
        Assert.Equal("/Score.xaml?nb_cor=7", Address);
    }

    [Fact]
    public void Score_ShowsTheCountAndPlaysAgain()
    {
        PlayRound(7);
        Assert.Equal("You have 7 correct answers", Text("textBlock1"));
        // "Play again" is found by its shown text, as no x:Name is used.
        phone.Tap("Play again");
        Assert.Equal("/Maths.xaml", Address);
    }

    [Theory]
    [InlineData(3, "You are not good at Maths  >_<", "Red")]
    [InlineData(6, "You have to study more  -_-", "Red")]
    [InlineData(7, "You good at Maths  :)", "Green")]
    [InlineData(10, "You are Excellent  :D", "Green")]
    public void Score_GivesTheVerdictOfItsBand(int correct, string verdict, string colour)
    {
        PlayRound(correct);
        // The cases sit on both sides of 6 and 7: six or fewer right answers are shown in Red,
        // seven or more in Green.
        Assert.Equal($"TextBlock textBlock2 \"{verdict}\" {colour}", Line("textBlock2"));
    }

    [Fact]
    public void Quiz_IgnoresATapWithoutAPositiveNumber()
    {
        Open("Addition");
        var question = phone.Screen();
        foreach (var entry in new[] { "", "abc", "0", "-5" })
        {
            phone.Type("restxtBox", entry);
            phone.Tap("go");
            // Nothing may change but the box's own text: the address, operands and sign stay, and
            // no mark appears.
            Assert.Equal(question.Select(line => line.Replace("restxtBox \"\"", $"restxtBox \"{entry}\"")), phone.Screen());
        }
    }

    [Fact]
    public void Quiz_AsksSubtractionWithTheLargerFirstAndLaterMultiplicationUpToEight()
    {
        Open("Subtraction");
        for (var i = 0; i < 10; i++)
        {
            // Every one of the ten subtraction questions must put the larger number first.
            Assert.True(int.Parse(Text("txtBlock1")) > int.Parse(Text("txtBlock2")));
            Answer(true);
            phone.Tap("go");
        }
        // After the tenth answer the score page is shown, and Play again returns to Maths for the
        // multiplication round.
        phone.Tap("Play again");
        phone.Tap("Multiplication");
        Answer(true);
        phone.Tap("go");
        // The range is checked on the question that follows one right answer, not on the first
        // one.
        Assert.InRange(int.Parse(Text("txtBlock1")), 1, 8);
        Assert.InRange(int.Parse(Text("txtBlock2")), 1, 8);
    }
}
