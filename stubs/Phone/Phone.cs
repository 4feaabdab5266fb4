// The start, standing in for the phone: launches the app's launcher activity through the Android
// stand-in, then prints the page on screen after each typed touch until `quit` or end of input.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Application = Xamarin.Forms.Application;

public static class Phone
{
    public static void Main()
    {
        var activity = Launch();
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
            Touch(activity, line.Trim());
    }

    static FormsAppCompatActivity Launch()
    {
        var activity = (FormsAppCompatActivity)Activity.Launch(typeof(AllDogs.Android.MainActivity).Assembly);
        Touch(activity, "");
        return activity;
    }

    /// <summary>
    /// Does what the line types, lets the app run until it is idle or waits for the user, then
    /// prints the screen.
    /// </summary>
    static void Touch(FormsAppCompatActivity activity, string line)
    {
        Page page = CurrentPage();
        ListView list = Views(page).OfType<ListView>().First();
        var sheet = activity.ActionSheet;
        var item = page.ToolbarItems.FirstOrDefault(t => t.Text == line);
        if (sheet != null)
        {
            if (sheet.Buttons.Append(sheet.Cancel).Contains(line))
            {
                activity.ActionSheet = null;
                sheet.SetResult(line);
            }
        }
        else if (line.StartsWith("tap ") && int.TryParse(line.Substring(4), out int row) && row >= 1 && row <= list.TemplatedItems.Count)
            list.NotifyRowTapped(row - 1, null);
        else if (item != null)
            ((IMenuItemController)item).Activate();
        else if (line == "back")
            Application.Current.MainPage.SendBackButtonPressed();
        else if (line == "pause")
            activity.Pause();
        else if (line == "resume")
            activity.Resume();
        Looper.MainLooper.Loop(() => activity.ActionSheet != null);
        Show(activity);
    }

    static Page CurrentPage() => Application.Current.MainPage is NavigationPage n ? n.CurrentPage : Application.Current.MainPage;

    static IEnumerable<Element> Views(Element e) => ((IElementController)e).LogicalChildren.SelectMany(c => Views(c).Prepend(c));

    static void Show(FormsAppCompatActivity activity)
    {
        Page page = CurrentPage();
        Console.WriteLine("== " + page.Title);
        foreach (var item in page.ToolbarItems)
            Console.WriteLine($"[{item.Text}]");
        if (Views(page).OfType<ActivityIndicator>().Any(b => b.IsRunning))
            Console.WriteLine("busy");
        int row = 0;
        foreach (Cell cell in Views(page).OfType<ListView>().First().TemplatedItems)
            Console.WriteLine($"{++row}. {(cell as TextCell)?.Text} {((cell as ImageCell)?.ImageSource as UriImageSource)?.Uri}");
        if (activity.ActionSheet is var sheet && sheet != null)
            Console.WriteLine($"{sheet.Title}\n  {string.Join("\n  ", sheet.Buttons.Append(sheet.Cancel))}");
    }
}
