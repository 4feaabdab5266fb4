// Stand-in for the dog API (dog.ceo), which this machine cannot reach: the paths AllDogs calls,
// under /api/, answered from breeds.json ("<breed>" or "<breed>-<sub>" -> image files). Start it
// on loopback with --urls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

public static class DogApi
{
    public static void Main(string[] args) => Create(args).Run();

    public static WebApplication Create(string[] args)
    {
        var app = WebApplication.Create(args);
        var images = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "breeds.json")));
        string Breed(string key) => key.Split('-')[0];
        List<string> Urls(HttpRequest request, Func<string, bool> which) => images.Where(i => which(i.Key))
            .SelectMany(i => i.Value.Select(file => $"{request.Scheme}://{request.Host}/breeds/{i.Key}/{file}")).ToList();
        // A breed with no images gets a bare 404 here, whereas dog.ceo answers 404 with an error
        // status and message in JSON.
        IResult Answer(List<string> urls, Func<List<string>, object> message) =>
            urls.Count == 0 ? Results.NotFound() : Results.Json(new { status = "success", message = message(urls) });

        app.MapGet("/api/breeds/list/all", () => Results.Json(new
        {
            message = images.Keys.GroupBy(Breed).ToDictionary(g => g.Key, g => g.Select(k => k.Split('-')).Where(k => k.Length > 1).Select(k => k[1])),
            status = "success"
        }));
        app.MapGet("/api/breed/{breed}/images/random", (HttpRequest request, string breed) =>
            Answer(Urls(request, k => Breed(k) == breed), urls => urls[Random.Shared.Next(urls.Count)]));
        app.MapGet("/api/breed/{breed}/images", (HttpRequest request, string breed) =>
            Answer(Urls(request, k => Breed(k) == breed), urls => urls));
        app.MapGet("/api/breed/{breed}/{sub}/images", (HttpRequest request, string breed, string sub) =>
            Answer(Urls(request, k => k == breed + "-" + sub), urls => urls));
        return app;
    }
}
