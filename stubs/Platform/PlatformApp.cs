// Stand-in of the provincial labour platform's HTTP API: checks what it is sent and keeps what it accepts in memory.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Platform
{
    /// <summary>
    /// Every upload the platform accepted, by endpoint, one array a request.
    /// </summary>
    public class PlatformStore
    {
        public Dictionary<string, List<JsonArray>> Uploads { get; } = new Dictionary<string, List<JsonArray>>();

        public IEnumerable<JsonNode> Items(string name)
        {
            lock (Uploads)
            {
                return Uploads.TryGetValue(name, out List<JsonArray> uploads) ? uploads.SelectMany(items => items).ToList() : new List<JsonNode>();
            }
        }
    }

    public static class PlatformApp
    {
        /// <summary>
        /// Each upload endpoint and the keys every element it takes must have.
        /// </summary>
        private static readonly Dictionary<string, string[]> UploadKeys = new Dictionary<string, string[]>
        {
            ["uploadProjectInfo"] = new[] { "project" },
            ["uploadEmployeeInfo"] = new[] { "employee" },
            ["uploadProjectPersonInfo"] = new[] { "projectPerson" },
            ["uploadContractInfo"] = new[] { "contract" },
            ["uploadPerAttendInfo"] = new[] { "attendance", "projectPerson" },
            ["uploadProvideSalaryInfo"] = new[] { "paySalary" },
        };

        public static void Main(string[] args)
        {
            Create(args).Run();
        }

        public static WebApplication Create(string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Services.AddSingleton<PlatformStore>();
            WebApplication app = builder.Build();
            foreach (KeyValuePair<string, string[]> upload in UploadKeys)
            {
                app.MapPost($"/{upload.Key}/", (HttpRequest request, JsonArray items, PlatformStore store) =>
                {
                    string error = Refusal(request, app.Configuration)
                        ?? (items.Count > 100 ? "at most 100 items a request" : null)
                        ?? (from index in Enumerable.Range(0, items.Count)
                            from key in upload.Value
                            where items[index]?[key] is null
                            select $"item {index} has no {key}").FirstOrDefault();
                    if (error != null)
                    {
                        return Results.Json(new { statusCode = "400", message = error });
                    }
                    lock (store.Uploads)
                    {
                        store.Uploads.TryAdd(upload.Key, new List<JsonArray>());
                        store.Uploads[upload.Key].Add(items);
                    }
                    app.Logger.LogInformation("{Name}: accepted {Items}", upload.Key, items.ToJsonString());
                    return Results.Json(new { statusCode = "200", message = $"{items.Count} accepted" });
                });
            }
            app.MapGet("/projectPersonInfo/", (HttpRequest request, string projectId, long teamId, string idCard, PlatformStore store) =>
            {
                string error = Refusal(request, app.Configuration);
                if (error != null)
                {
                    return Results.Json(new { statusCode = "401", message = error }, statusCode: StatusCodes.Status401Unauthorized);
                }
                return Results.Json(
                    from person in store.Items("uploadProjectPersonInfo").Select((item, index) => new { id = (index + 1).ToString(), projectPerson = item["projectPerson"] })
                    where (string)person.projectPerson["projectId"] == projectId
                        && (teamId == 0 || (string)person.projectPerson["teamId"] == teamId.ToString())
                        && (idCard == null || (string)person.projectPerson["idCard"] == idCard)
                    select person);
            });
            return app;
        }

        /// <summary>
        /// Why the key and secret headers are refused, or null when they match the settings.
        /// </summary>
        private static string Refusal(HttpRequest request, IConfiguration configuration)
        {
            return request.Headers["key"] == configuration["Platform:AppKey"] && request.Headers["secret"] == configuration["Platform:AppSecret"] ? null : "key or secret is wrong";
        }
    }
}
