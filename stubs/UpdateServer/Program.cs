// Stand-in for the update server, which is not in this repository: it answers the update check
// with the newest release in releases.json that is newer than the requested version, else null.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Updater.Models;

VersionResponse[] releases = JsonSerializer.Deserialize<VersionResponse[]>(
    File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "releases.json")), JsonSerializerOptions.Web)!;

WebApplication app = WebApplication.Create(args);
app.MapPost("/configurator.updater/v1/api/Updates", (VersionRequest request) => releases
    .Where(release => new Version(release.Version) > new Version(request.Version))
    .MaxBy(release => new Version(release.Version)));
app.Run();
