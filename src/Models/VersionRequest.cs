/*
 * Carries the user id, company and four-part version number sent to the update service, plus that
 * number precomputed as dotted text.
 */
using System;

namespace Updater.Models
{
    public class VersionRequest
    {
        public Guid UserId { get; }
        public string Company { get; }
        public string Version { get; set; }
        public int Major { get; }
        public int Minor { get; }
        public int Build { get; }
        public int Revision { get; }

        public VersionRequest(Guid userId, string company, int major, int minor, int build, int revision)
        {
            UserId = userId;
            Company = company;
            Major = major;
            Minor = minor;
            Build = build;
            Revision = revision;
            Version = new Version(major, minor, build, revision).ToString();
        }
    }
}
