/*
 * Posts a model serialized as JSON to an HTTP endpoint and deserializes a successful JSON reply
 * into the requested type. Any non-success status raises an HttpRequestException instead.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace Updater.Communication
{
    public abstract class ApiClientBase
    {
        private readonly HttpClient _httpClient;

        protected ApiClientBase()
        {
            // Takes the base address from the UPDATER_BASE_ADDRESS environment variable if set,
            // else the built-in default, so relative endpoints resolve against it.
            _httpClient = new HttpClient
            {
                BaseAddress = new Uri(Environment.GetEnvironmentVariable("UPDATER_BASE_ADDRESS") ?? "https://updates.example/configurator.updater/")
            };
        }

        internal async Task<TOut?> PostAsync<TIn, TOut>(string endpoint, TIn model)
        {
            string requestData = JsonConvert.SerializeObject(model);
            HttpResponseMessage httpResponse = await _httpClient.PostAsync(
                endpoint,
                new StringContent(requestData, Encoding.UTF8,
                    "application/json"));

            if (httpResponse.IsSuccessStatusCode)
            {
                string responseData = await httpResponse.Content.ReadAsStringAsync();
                // A JSON body of null yields null here, which is why the result type is nullable.
                return JsonConvert.DeserializeObject<TOut>(responseData);
            }

            throw new HttpRequestException($"Bad response received from api, status code: {httpResponse.StatusCode}. " +
                                           $"Reason: {httpResponse.ReasonPhrase}");
        }
    }
}
