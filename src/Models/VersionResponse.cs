/*
 * Holds the release the update service returns: id, name, release date and four-part version, with
 * the dotted version string derived from the parts.
 */
using System;

namespace Updater.Models
{
    public class VersionResponse
    {
        public Guid Id { get; }
        public string Name { get; }
        public int Major { get; }
        public int Minor { get; }
        public int Build { get; }
        public int Revision { get; }
        public DateTime ReleaseDate { get; }
        public string Version { get; set; }

        /// <summary>
        /// Json.NET builds this type through this constructor, matching each parameter name to a
        /// JSON property, since there is no parameterless constructor.
        /// </summary>
        public VersionResponse(Guid id, string name, int major, int minor, int build, int revision,
            DateTime releaseDate)
        {
            Id = id;
            Name = name;
            Major = major;
            Minor = minor;
            Build = build;
            Revision = revision;
            ReleaseDate = releaseDate;
            // Derived as "major.minor.build.revision", so it matches the numeric parts at
            // construction.
            Version = new Version(major, minor, build, revision).ToString();
        }
    }
}
