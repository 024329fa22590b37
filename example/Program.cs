// The host's part: builds the services a host hands the plug-in, runs one job on a JSON file and prints its result.
using AutoMapper;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Caching;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using VelraTro.CAP;
using VelraTro.Security.Model;
using VelraTro.Security.Model.Attendances;
using VelraTro.Security.Upstream.GZ;
using VelraTro.Security.Upstream.GZ.Request;

public static class Program
{
    /// <summary>
    /// example &lt;project|personnel|attend|salary|map&gt; &lt;input.json&gt; --Auth:EndPoint=... --Auth:AppKey=...
    /// --Auth:AppSecret=... --Auth:OrgOutId=code:name --ImageBaseUri=...
    /// </summary>
    public static async Task<int> Main(string[] args)
    {
        // The first two arguments are the job name and the input path, so only the rest go to the
        // builder. The --Auth:... and --ImageBaseUri switches then become configuration keys such
        // as Auth:AppKey.
        WebApplicationBuilder builder = WebApplication.CreateBuilder(args.Skip(2).ToArray());
        // Both are singletons, so every resolution in this process shares one in-memory cache and
        // one publisher. The console publisher prints each published message as its name and JSON
        // on standard output, mixed in with the job's printed result.
        builder.Services.AddSingleton<ICache, MemoryCacheStore>();
        builder.Services.AddSingleton<ICapPublisher, ConsoleCapPublisher>();
        builder.Services.AddRealNameServiceGZ();
        using WebApplication app = builder.Build();
        // Get returns null when no Auth:* switch was given. The null auth is still passed to each
        // push.
        AuthInfo auth = app.Configuration.GetSection("Auth").Get<AuthInfo>();
        // This is a static setting and must be set before any push runs, because ImageAbsoluteUri
        // resolves stored relative image paths against it.
        ImageExtensions.ImageBaseUri = app.Configuration.GetValue<Uri>("ImageBaseUri");
        RealNameService service = app.Services.GetRequiredService<RealNameService>();
        string json = File.ReadAllText(args[1]);
        // Each job deserializes the file into the shape its push takes. Project, personnel and
        // salary take a JSON array, and attend takes one object. The push's true or false is
        // printed, and the exit code stays 0 either way.
        switch (args[0])
        {
            case "project":
                Console.WriteLine(await service.PushProjectAsync(JsonConvert.DeserializeObject<List<PushProjectRequest>>(json), auth));
                return 0;
            case "personnel":
                Console.WriteLine(await service.PushPersonnelAsync(JsonConvert.DeserializeObject<List<PushPersonnelRequest>>(json), auth));
                return 0;
            case "attend":
                Console.WriteLine(await service.PushAttendAsync(JsonConvert.DeserializeObject<AttendanceItem>(json), auth));
                return 0;
            case "salary":
                Console.WriteLine(await service.PushSalaryAsync(JsonConvert.DeserializeObject<List<PushSalaryRequest>>(json), auth));
                return 0;
            case "map":
                // This job sends nothing and ignores auth. It maps a PushEmployees to an Employee
                // with the registered IMapper and prints the result as JSON, so the mapping can be
                // checked offline.
                Console.WriteLine(JsonConvert.SerializeObject(app.Services.GetRequiredService<IMapper>().Map<Employee>(JsonConvert.DeserializeObject<PushEmployees>(json))));
                return 0;
            default:
                // Only an unknown job name gives exit code 2.
                Console.Error.WriteLine($"unknown job {args[0]}");
                return 2;
        }
    }
}
