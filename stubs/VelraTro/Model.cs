// Stand-in of the host SDK (VelraTro.Model): response list and key/value pair.
using System.Collections.Generic;
using VelraTro.Security.Model;

namespace VelraTro.Model
{
    public interface IResponse
    {
    }

    /// <summary>
    /// A response that is a JSON array of items; a failed HTTP status is set into StatusCode.
    /// </summary>
    public class GetResponse<T> : List<T>, IHttpStatusCode where T : IResponse
    {
        public GetResponse(IEnumerable<T> items) : base(items)
        {
        }

        public GetResponse()
        {
        }

        public string StatusCode { get; set; } = "200";

        public bool IsSuccessful => StatusCode.ToInt() == 200;
    }

    public class KeyValue<TKey, TValue>
    {
        public TKey Key { get; set; }

        public TValue Value { get; set; }
    }

    public class KeyValue : KeyValue<string, string>
    {
    }
}
