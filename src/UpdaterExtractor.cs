using System;
using System.IO;
using System.Reflection;

namespace Updater
{
    public class UpdaterExtractor
    {
        /// <summary>
        /// Extracts embedded updater exe file from specified assembly 
        /// and destination path.
        /// </summary>
        public void Extract(string assemblyName,
            string assemblyResourceName, 
            string destination)
        {
            using Stream stream = Assembly.Load(assemblyName)
                .GetManifestResourceStream(assemblyResourceName);
            if (stream == null) return;
            using FileStream fileStream = new(destination, FileMode.Create);
            stream.CopyTo(fileStream);
        }

        /// <summary>
        /// Extracts updater exe file from provided embedded assembly resource file.
        /// Overrides updater only if provided by other assembly is newer.
        /// </summary>
        public void ExtractIfNewer(
            string assemblyName,
            string assemblyResourceName,
            string destination, 
            Version currentUpdaterVersion)
        {
            using Stream stream = Assembly
                .Load(assemblyName)
                .GetManifestResourceStream(assemblyResourceName);
            
            // No embedded resource means nothing to compare against, so the existing destination
            // file is left untouched.
            if (stream == null) return;

            // The bytes are buffered once so the same copy can be loaded to read its version and
            // then written out.
            byte[] assemblyBytes = new byte[stream.Length];
            stream.Read(assemblyBytes, 0, assemblyBytes.Length);

            Version? providedVersion = Assembly.Load(assemblyBytes).GetName().Version;

            // Equal versions also skip the write. A null provided version counts as lower than any
            // version, so it never replaces the file.
            if (currentUpdaterVersion >= providedVersion) return;

            using FileStream fileStream = new(destination, FileMode.Create);
            fileStream.Write(assemblyBytes, 0, assemblyBytes.Length);
        }
    }
}
