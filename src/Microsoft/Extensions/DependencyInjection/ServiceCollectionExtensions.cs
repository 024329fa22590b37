/*
 * Wires the GZ real-name provider into dependency injection. It registers a named HttpClient
 * wrapped in a Polly retry policy, adds the AutoMapper profile, and registers the service. The
 * retry policy is built once per call from the shared status-code list.
 */
using Polly;
using Polly.Extensions.Http;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using VelraTro.Security.Upstream.GZ;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Registers the GZ provider: its named HttpClient with the retry policy, the service and
        /// the maps of AutoMapperConfigure.
        /// </summary>
        public static IServiceCollection AddRealNameServiceGZ(this IServiceCollection services)
        {
            // The policy only applies to clients created under this provider name.
            services.AddHttpClient(RealNameService.ProviderName).AddPolicyHandler(GetRetryPolicy(3));
            services.AddAutoMapper(configuration => configuration.AddProfile<AutoMapperConfigure>());
            // Transient, so each resolve creates a new service instance.
            return services.AddTransient<RealNameService>();
        }

        /// <summary>
        /// The first send plus up to retryCount retries, each after a fixed 10 ms wait; with 3 that
        /// is at most 4 sends.
        /// </summary>
        private static IAsyncPolicy<HttpResponseMessage> GetRetryPolicy(int retryCount)
        {
            return HttpPolicyExtensions
                .HandleTransientHttpError()
                .OrResult(response => httpStatusCodesWorthRetrying.Contains(response.StatusCode))
                .WaitAndRetryAsync(retryCount, t => TimeSpan.FromMilliseconds(10));
        }

        private static readonly HttpStatusCode[] httpStatusCodesWorthRetrying = new[]
        {
            HttpStatusCode.NotFound,
            HttpStatusCode.RequestTimeout,
            HttpStatusCode.InternalServerError,
            HttpStatusCode.BadGateway,
            HttpStatusCode.ServiceUnavailable,
            HttpStatusCode.GatewayTimeout
        };
    }
}
