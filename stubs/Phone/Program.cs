// Stand-in for the phone: starts the app, then reads one command a line and shows the screen after each.
using System;
using PlayToLearn;

var phone = new Phone(typeof(App).Assembly);
Show();
string line;
while (!phone.Closed && (line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 2);
    var rest = words.Length > 1 ? words[1] : "";
    var found = true;
    switch (words[0])
    {
        case "tap":
            found = phone.Tap(rest);
            break;
        case "type":
            var typed = rest.Split(' ', 2);
            rest = typed[0];
            found = phone.Type(rest, typed.Length > 1 ? typed[1] : "");
            break;
        case "back":
            phone.Back();
            break;
        default:
            Console.WriteLine("Commands: tap X, type X TEXT, back");
            continue;
    }
    if (!found)
        Console.WriteLine("Nothing on the screen is called " + rest);
    Show();
}

void Show()
{
    Console.WriteLine(phone.Closed ? "The app has closed." : string.Join(Environment.NewLine, phone.Screen()) + Environment.NewLine);
}
