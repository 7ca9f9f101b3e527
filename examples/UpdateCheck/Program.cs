// A host application's part: it asks the update server for a newer release, then writes out the
// updater program that it carries as an embedded resource when that one is newer.
// Arguments: company, own version (four parts, such as 1.0.0.0), updater destination.
using System;
using System.IO;
using System.Reflection;
using Updater;
using Updater.Communication;
using Updater.Models;

Version version = Version.Parse(args[1]);
VersionResponse? release = await new UpdaterApi().GetLatestVersion(new VersionRequest(
    Guid.NewGuid(), args[0], version.Major, version.Minor, version.Build, version.Revision));
Console.WriteLine(release == null
    ? "Up to date."
    : $"New release: {release.Name} {release.Version}, released {release.ReleaseDate:yyyy-MM-dd}.");

string destination = args[2];
Version current = File.Exists(destination) ? AssemblyName.GetAssemblyName(destination).Version! : new Version(0, 0);
new UpdaterExtractor().ExtractIfNewer(typeof(Program).Assembly.FullName!, "UpdaterProgram.dll", destination, current);
Console.WriteLine($"Updater at {destination}: {AssemblyName.GetAssemblyName(destination).Version}");
