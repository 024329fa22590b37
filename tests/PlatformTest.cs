/*
 * Shared base for the integration tests. xUnit creates a new instance for each test and calls
 * InitializeAsync before it and DisposeAsync after it, so every test gets a freshly started
 * platform app and a fresh service container. The service under test reaches the platform only
 * over HTTP through the named client GZ, whose handler fills Requests. Sync results come back
 * through the recording publisher into Messages. Tests assert on these two lists and on Store.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Caching;
using Microsoft.Extensions.DependencyInjection;
using Platform;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using VelraTro.CAP;
using VelraTro.Security.Model;
using VelraTro.Security.Model.Labor;
using VelraTro.Security.Upstream;
using VelraTro.Security.Upstream.GZ;
using Xunit;

namespace VelraTro.Security.Upstream.GZ.Tests
{
    /// <summary>
    /// Starts the platform stand-in on 127.0.0.1 and builds the plug-in's services the way the
    /// example does, recording every sync message published and every HTTP request sent.
    /// </summary>
    public abstract class PlatformTest : IAsyncLifetime
    {
        /// <summary>
        /// The default org out id: the part before the colon is sent as orgCreditCode (GC01) and
        /// the rest as orgName.
        /// </summary>
        protected const string OrgOutId = "GC01:总包公司";

        private WebApplication _platform;
        private WebApplication _host;

        protected PlatformStore Store { get; private set; }

        protected RealNameService Service { get; private set; }

        protected IServiceProvider Services { get; private set; }

        protected List<SyncResultMessage> Messages { get; } = new List<SyncResultMessage>();

        protected List<HttpRequestMessage> Requests { get; } = new List<HttpRequestMessage>();

        public async Task InitializeAsync()
        {
            // Port 0 lets the operating system pick a free port. Auth reads the real address back
            // from Urls, which is only known after StartAsync. The key and secret given here are
            // the ones Auth sends by default.
            _platform = PlatformApp.Create(new[] { "--urls=http://127.0.0.1:0", "--Platform:AppKey=test-key", "--Platform:AppSecret=test-secret" });
            await _platform.StartAsync();
            Store = _platform.Services.GetRequiredService<PlatformStore>();

            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            builder.Services.AddSingleton<ICache, MemoryCacheStore>();
            // Published sync results are added to the shared Messages list that tests read.
            builder.Services.AddSingleton<ICapPublisher>(new RecordingPublisher(Messages));
            builder.Services.AddRealNameServiceGZ();
            // Adding the handler to the named client GZ puts RecordingHandler in front of every
            // request that client sends, so each attempt counted in the retry test passes through
            // it.
            builder.Services.AddHttpClient("GZ").AddHttpMessageHandler(() => new RecordingHandler(Requests));
            _host = builder.Build();
            Services = _host.Services;
            Service = Services.GetRequiredService<RealNameService>();
            // This is a static setting, so every test sets it again. Relative photo paths are
            // resolved against it.
            ImageExtensions.ImageBaseUri = new Uri("http://127.0.0.1/");
        }

        public async Task DisposeAsync()
        {
            // The service host is disposed first, then the platform it talks to.
            await _host.DisposeAsync();
            await _platform.DisposeAsync();
        }

        /// <summary>
        /// path is appended to the platform address, so a path such as /missing sends requests to a
        /// route the platform does not serve.
        /// </summary>
        protected AuthInfo Auth(string secret = "test-secret", string orgOutId = OrgOutId, string path = "")
        {
            return new AuthInfo { EndPoint = _platform.Urls.First() + path, AppKey = "test-key", AppSecret = secret, OrgOutId = orgOutId };
        }

        /// <summary>
        /// Default person: a worker at labor subcontractor LW01 in team 12 钢筋班, in service, with an
        /// ID number ending in the id padded to four digits (id 1 gives ...0001).
        /// </summary>
        protected static PushPersonnelRequest Person(long id, PersonnelIdentityType identityType = PersonnelIdentityType.Worker, CorpType corpType = CorpType.LaborSubcontractor)
        {
            return new PushPersonnelRequest
            {
                Id = id,
                SyncId = id,
                CorpCode = "LW01",
                CorpName = "劳务公司",
                CorpType = corpType,
                ProjectId = "1001",
                ProjectName = "安置房",
                IdentityType = identityType,
                PositionName = "钢筋工",
                Status = PersonnelStatus.InService,
                EntryTime = new DateTime(2020, 3, 1, 8, 0, 0),
                Team = new Team { Id = 12, Name = "钢筋班" },
                IDCard = new IDCard { Name = "陈三", IDNum = $"52010119920101{id:0000}", Gender = Gender.Male },
                Salary = new PersonnelSalaryAccount { BankName = "中国工商银行", BankCardNum = "6222" },
            };
        }

        private sealed class RecordingPublisher : ICapPublisher
        {
            private readonly List<SyncResultMessage> _messages;

            public RecordingPublisher(List<SyncResultMessage> messages)
            {
                _messages = messages;
            }

            public Task PublishAsync(string name, object content)
            {
                // Fails the test if anything is published under a topic other than the sync result
                // name.
                Assert.Equal(BaseRealNameService.SyncResultName, name);
                _messages.Add((SyncResultMessage)content);
                return Task.CompletedTask;
            }
        }

        private sealed class RecordingHandler : DelegatingHandler
        {
            private readonly List<HttpRequestMessage> _requests;

            public RecordingHandler(List<HttpRequestMessage> requests)
            {
                _requests = requests;
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                _requests.Add(request);
                // Each request is recorded before it is forwarded, so refused requests and
                // requests that get error answers are counted too.
                return base.SendAsync(request, cancellationToken);
            }
        }
    }
}
