/*
 * Starts the update server as a separate process for each test, reads the address it actually
 * listens on from its output, and sets UPDATER_BASE_ADDRESS to that address plus a base path
 * before each UpdaterApi request. The tests check three results: the newest release is returned
 * for an older version, null is returned when nothing is newer, and the call fails with NotFound
 * when the base path lacks its trailing slash.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Updater.Communication;
using Updater.Models;
using Xunit;

namespace Updater.Tests
{
    // One class, since the tests change the process-wide UPDATER_BASE_ADDRESS.
    public class UpdaterApiTests : IDisposable
    {
        private const string Listening = "Now listening on: ";

        private readonly Process _server;
        private readonly string _serverAddress;

        public UpdaterApiTests()
        {
            // Port 0 lets the system pick a free port, so the real address is known only from the
            // server's output.
            _server = Process.Start(new ProcessStartInfo("dotnet",
                $"\"{Path.Combine(AppContext.BaseDirectory, "UpdateServer.dll")}\" --urls http://127.0.0.1:0")
            {
                RedirectStandardOutput = true
            })!;
            string line = "";
            // Blocks until the server reports its address, so no request is sent before it is
            // listening.
            while (!line.Contains(Listening))
            {
                line = _server.StandardOutput.ReadLine()!;
            }

            _serverAddress = line.Split(Listening)[1];
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so each test's server is ended here.
        /// </summary>
        public void Dispose() => _server.Kill();

        private Task<VersionResponse?> GetLatestVersion(string basePath, int minor)
        {
            Environment.SetEnvironmentVariable("UPDATER_BASE_ADDRESS", _serverAddress + basePath);
            // Only the minor part varies, so the request asks about version 1.minor.0.0.
            return new UpdaterApi().GetLatestVersion(new VersionRequest(Guid.NewGuid(), "Contoso", 1, minor, 0, 0));
        }

        [Fact]
        public async Task GetLatestVersion_ReturnsTheNewestRelease()
        {
            VersionResponse? response = await GetLatestVersion("/configurator.updater/", 0);

            Assert.Equal("Autumn release", response?.Name);
            Assert.Equal("1.2.0.0", response?.Version);
            Assert.Equal(new DateTime(2026, 10, 5), response?.ReleaseDate);
        }

        [Fact]
        public async Task GetLatestVersion_ReturnsNullForTheNewestVersion() =>
            Assert.Null(await GetLatestVersion("/configurator.updater/", 2));

        [Fact]
        public async Task GetLatestVersion_MissesTheEndpointWithoutTheTrailingSlash()
        {
            HttpRequestException error = await Assert.ThrowsAsync<HttpRequestException>(() =>
                GetLatestVersion("/configurator.updater", 0));

            Assert.Contains("NotFound", error.Message);
        }
    }
}
