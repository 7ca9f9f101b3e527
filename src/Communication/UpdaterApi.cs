/*
 * Asks the update service for the latest version by posting a version request to v1/api/Updates.
 */
using System.Threading.Tasks;
using Updater.Models;

namespace Updater.Communication
{
    public class UpdaterApi : ApiClientBase
    {
        public async Task<VersionResponse?> GetLatestVersion(VersionRequest versionRequest) =>
            await PostAsync<VersionRequest, VersionResponse>("v1/api/Updates", versionRequest);
    }
}
