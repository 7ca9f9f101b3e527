/*
 * Runs UpdaterExtractor against this test assembly's embedded UpdaterProgram.dll, with a fresh
 * temp file as the destination for each test that is deleted afterwards. Written bytes are
 * compared with the resource read directly from the assembly. A missing resource, or a current
 * version that is not lower, must leave the file's earlier content in place.
 */
using System;
using System.IO;
using Xunit;

namespace Updater.Tests
{
    public class UpdaterExtractorTests : IDisposable
    {
        private const string AssemblyName = "Updater.Tests";
        private const string ResourceName = "UpdaterProgram.dll";

        /// <summary>
        /// GetTempFileName creates the empty file, so the destination already exists when each test
        /// starts.
        /// </summary>
        private readonly string _destination = Path.GetTempFileName();

        private static byte[] EmbeddedBytes()
        {
            using MemoryStream copy = new();
            typeof(UpdaterExtractorTests).Assembly.GetManifestResourceStream(ResourceName)!.CopyTo(copy);
            return copy.ToArray();
        }

        public void Dispose() => File.Delete(_destination);

        [Fact]
        public void Extract_WritesTheEmbeddedBytes()
        {
            new UpdaterExtractor().Extract(AssemblyName, ResourceName, _destination);

            Assert.Equal(EmbeddedBytes(), File.ReadAllBytes(_destination));
        }

        [Fact]
        public void Extract_LeavesTheDestinationUntouchedWithoutTheResource()
        {
            File.WriteAllText(_destination, "current updater");

            new UpdaterExtractor().Extract(AssemblyName, "Missing.dll", _destination);

            Assert.Equal("current updater", File.ReadAllText(_destination));
        }

        [Fact]
        public void ExtractIfNewer_WritesWhenTheCurrentVersionIsLower()
        {
            new UpdaterExtractor().ExtractIfNewer(AssemblyName, ResourceName, _destination, new Version(1, 9));

            Assert.Equal(EmbeddedBytes(), File.ReadAllBytes(_destination));
        }

        [Theory]
        [InlineData(ResourceName, "2.0.0.0")]
        [InlineData("Missing.dll", "1.0")]
        public void ExtractIfNewer_LeavesTheDestinationUntouched(string resourceName, string currentVersion)
        {
            File.WriteAllText(_destination, "current updater");

            new UpdaterExtractor().ExtractIfNewer(AssemblyName, resourceName, _destination,
                Version.Parse(currentVersion));

            Assert.Equal("current updater", File.ReadAllText(_destination));
        }
    }
}
