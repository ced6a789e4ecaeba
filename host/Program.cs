// Starts ErpApp on the headless platform ("phone" or "tablet"), prints its screen, and after each
// line read ("N" taps target N, "N value" types or picks value there) prints the screen again.
using System;
using Xamarin.Forms;

Headless.Platform.Init(args.Length > 0 && args[0] == "tablet" ? TargetIdiom.Tablet : TargetIdiom.Phone);
var app = new ErpApp.App();
var screen = new Headless.Screen();
Console.Write(screen.Show(app.MainPage));
for (string line; (line = Console.ReadLine()) != null;)
{
    var parts = line.Trim().Split(' ', 2);
    if (!int.TryParse(parts[0], out var target))
        continue;
    try
    {
        if (parts.Length > 1)
            screen.Set(target, parts[1]);
        else
            screen.Tap(target);
    }
    catch (ArgumentException error)
    {
        Console.WriteLine(error.Message);
    }
    Console.Write(screen.Show(app.MainPage));
}
