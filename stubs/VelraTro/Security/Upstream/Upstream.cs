// Stand-in of the host SDK (VelraTro.Security.Upstream): the provider base, its attributes and batch requests.
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using VelraTro.CAP;
using VelraTro.Security.Model;

namespace VelraTro.Security.Upstream
{
    /// <summary>
    /// Marks a provider class with the name the host knows it by.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ProviderAttribute : Attribute
    {
        public ProviderAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PostRequestAttribute : RequestAttribute
    {
        public PostRequestAttribute(string path, string contentType) : base(HttpMethod.Post, path, contentType)
        {
        }
    }

    /// <summary>
    /// A request whose body is the JSON array of its items.
    /// </summary>
    public class BaseIEnumerableRequest<T> : RequestBase, IEnumerable<T>
    {
        private readonly List<T> _items;

        public BaseIEnumerableRequest(IEnumerable<T> items)
        {
            _items = new List<T>(items);
        }

        public BaseIEnumerableRequest()
        {
            _items = new List<T>();
        }

        public int Count => _items.Count;

        public void Add(T item)
        {
            _items.Add(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The outcome of one pushed item, as the host receives it.
    /// </summary>
    public class SyncResultMessage
    {
        public SyncItemType ItemType { get; set; }

        public long Id { get; set; }

        public long SyncId { get; set; }

        public string OutId { get; set; }

        public string ProviderName { get; set; }

        public string Code { get; set; }

        public string Message { get; set; }

        public bool IsSuccessful { get; set; }
    }

    public abstract class BaseRealNameService
    {
        public const string SyncResultName = "VelraTro.Security.Upstream.SyncResult";

        private readonly ICapPublisher _capPublisher;

        protected BaseRealNameService(ICapPublisher capPublisher, IWebHostEnvironment env, ILoggerFactory loggerFactory)
        {
            _capPublisher = capPublisher;
        }

        public abstract Task<bool> PushProjectAsync(IEnumerable<PushProjectRequest> request, AuthInfo auth, CancellationToken cancellationToken = default);

        public abstract Task<bool> PushPersonnelAsync(IEnumerable<PushPersonnelRequest> request, AuthInfo auth, CancellationToken cancellationToken = default);

        public abstract Task<bool> PushAttendAsync(AttendanceItem item, AuthInfo auth, CancellationToken cancellationToken = default);

        public abstract Task<bool> PushSalaryAsync(IEnumerable<PushSalaryRequest> request, AuthInfo auth, CancellationToken cancellationToken = default);

        /// <summary>
        /// Publishes the outcome of one item to the host.
        /// </summary>
        protected Task SyncWriteResult(UpstreamResult result, ISyncItem item)
        {
            return _capPublisher.PublishAsync(SyncResultName, new SyncResultMessage
            {
                ItemType = item.ItemType,
                Id = item.Id,
                SyncId = item.SyncId,
                OutId = item.OutId,
                ProviderName = item.ProviderName,
                Code = result.Code,
                Message = result.Message,
                IsSuccessful = result.IsSuccessful,
            });
        }
    }
}
