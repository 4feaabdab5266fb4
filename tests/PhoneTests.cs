using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using Xunit;

/// <summary>
/// The dog API stand-in on loopback, started once for the tests.
/// </summary>
public sealed class DogApiOnLoopback : IDisposable
{
    /// <summary>
    /// Port 0 lets the system pick a free port; the real address is only known once Start has run,
    /// which is why Address reads it from api.Urls.
    /// </summary>
    readonly WebApplication api = DogApi.Create(new[] { "--urls", "http://127.0.0.1:0" });

    public DogApiOnLoopback() => api.Start();

    public string Address => api.Urls.First();

    public void Dispose() => api.StopAsync().Wait();
}

/// <summary>
/// Each test runs the phone start in a process of its own (Forms keeps static state), launching
/// MainActivity and typing the touches, and reads the screens it prints.
/// </summary>
public class PhoneTests : IClassFixture<DogApiOnLoopback>
{
    readonly string api;

    public PhoneTests(DogApiOnLoopback dogApi) => api = dogApi.Address;

    string[] Screens(string touches, bool offline = false)
    {
        var start = new ProcessStartInfo(offline ? "unshare" : "dotnet", (offline ? "-n dotnet " : "") + "Phone.dll")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["DOG_API"] = api + "/api/";
        using var phone = Process.Start(start);
        phone.StandardInput.Write(touches);
        phone.StandardInput.Close();
        string output = phone.StandardOutput.ReadToEnd();
        Assert.True(phone.WaitForExit(60000));
        Assert.Equal(0, phone.ExitCode);
        // Element 0 holds what is printed before the first screen, such as the analytics line or a
        // toast. Element k holds the k-th screen plus whatever the next touch prints before its
        // own screen. For "tap 3\nCancel\n", [1] is the launch screen, [2] is the screen after tap
        // 3, and [3] is the screen after Cancel.
        return output.Split("== ");
    }

    /// <summary>
    /// Numbers rows as Show prints them: Rows("a", "b") gives "1. a\n2. b\n".
    /// </summary>
    string Rows(params string[] rows) => string.Concat(rows.Select((row, i) => $"{i + 1}. {row}\n"));

    [Fact]
    public void StartListsEveryBreedSortedEachWithAPhoto()
    {
        // The pattern opens with "\n" because the list page's title prints as empty after "== ".
        var launch = Screens("")[1];
        string at = Regex.Escape(api);
        Assert.Matches("^\n\\[Rate\\]\n" + Rows(
            $"akita {at}/breeds/akita/akita1\\.jpg",
            $"australian {at}/breeds/australian-shepherd/shepherd\\d\\.jpg",
            $"hound {at}/breeds/hound-(afghan|basset|walker)/\\w+\\d\\.jpg",
            $"pug {at}/breeds/pug/pug\\d\\.jpg") + "$", launch);
    }

    [Fact]
    public void StartOfflineWarnsWithAToast()
    {
        Assert.Contains("Toast: No Internet Connection !!!\n", Screens("", offline: true)[0]);
    }

    [Fact]
    public void ChoosingASubBreedOpensItsImagesAndBackReturnsToTheList()
    {
        var screens = Screens("tap 3\nafghan\nback\n");
        // The ad line sits at the end of screens[2] because choosing afghan prints it before the
        // next screen.
        Assert.EndsWith("Select breed:\n  afghan\n  basset\n  walker\n  Cancel\nAd: AllDogsAd\n", screens[2]);
        Assert.Equal("hound/afghan(2)\n" + Rows($" {api}/breeds/hound-afghan/afghan1.jpg", $" {api}/breeds/hound-afghan/afghan2.jpg") + "Ad: AllDogsAd\n", screens[3]);
        Assert.StartsWith("\n[Rate]\n1. akita", screens[4]);
    }

    [Fact]
    public void CancellingTheSheetStaysOnTheList()
    {
        var screens = Screens("tap 3\nCancel\n");
        Assert.StartsWith("\n[Rate]\n1. akita", screens[3]);
        Assert.DoesNotContain("Ad:", screens[2]);
    }

    [Fact]
    public void ABreedWithOneSubBreedOpensAllItsImagesWithoutASheet()
    {
        var screens = Screens("tap 2\n");
        Assert.Equal("australian/(2)\n" + Rows($" {api}/breeds/australian-shepherd/shepherd1.jpg", $" {api}/breeds/australian-shepherd/shepherd2.jpg"), screens[2]);
        // With only one sub-breed, australian opens its images directly, so the launch screen has
        // no sheet on it.
        Assert.DoesNotContain("Select breed:", screens[1]);
    }

    [Fact]
    public void AnAdShowsWhenLoadedAndOnTheFirstAndEverySixthLeaving()
    {
        var screens = Screens(string.Concat(Enumerable.Repeat("tap 1\nback\n", 7)));
        // What a touch prints comes before the screen it leads to: each opening shows the ad at
        // once, leaving shows it the first time and the seventh.
        int[] ads = screens.Skip(1).Select(s => Regex.Matches(s, "Ad: AllDogsAd\n").Count).ToArray();
        // There are 15 counts: the launch screen plus the screens after each of the 14 touches.
        Assert.Equal(new[] { 1, 1, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 1, 0 }, ads);
    }

    [Fact]
    public void RatingFallsBackToThePlayWebPage()
    {
        Assert.EndsWith("Browser: http://play.google.com/store/apps/details?id=com.companyname.alldogs\n", Screens("Rate\n")[1]);
    }

    [Fact]
    public void SleepClearsTheListAndResumeReloadsIt()
    {
        var screens = Screens("pause\nresume\n");
        // After pause, only the title line and the toolbar item remain, with no rows.
        Assert.Equal("\n[Rate]\n", screens[2]);
        Assert.StartsWith("\n[Rate]\n1. akita", screens[3]);
    }
}
