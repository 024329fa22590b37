// Stand-in of the host SDK (VelraTro.Security.Model): requests, their attributes and the HTTP pipeline that sends them.
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace VelraTro.Security.Model
{
    public class RequestBase
    {
        [JsonIgnore]
        public virtual Uri EndPointBaseUri { get; set; }

        [JsonIgnore]
        public ILogger Logger { get; set; }

        [JsonIgnore]
        public IServiceProvider Service { get; set; }
    }

    /// <summary>
    /// The path under the endpoint and the content type of a request class.
    /// </summary>
    public abstract class RequestAttribute : Attribute
    {
        protected RequestAttribute(HttpMethod method, string path, string contentType)
        {
            Method = method;
            Path = path;
            ContentType = contentType;
        }

        public HttpMethod Method { get; }

        public string Path { get; }

        public string ContentType { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class GetRequestAttribute : RequestAttribute
    {
        public GetRequestAttribute(string path, string contentType) : base(HttpMethod.Get, path, contentType)
        {
        }
    }

    /// <summary>
    /// A property sent in the query string of a GET under the given name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class QueryAttribute : Attribute
    {
        public QueryAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// A property that is never sent.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotParameterAttribute : Attribute
    {
    }

    public interface IHttpStatusCode
    {
        string StatusCode { get; set; }
    }

    public abstract class ResponseBase
    {
        public abstract bool IsSuccessful { get; }
    }

    public static class HttpClientExtensions
    {
        /// <summary>
        /// Sends the request to its endpoint and reads the answer with the given settings. A failed
        /// HTTP status throws when throwOnError is set; else the answer carries the status code.
        /// </summary>
        public static async Task<T> ExecuteAsyc<T>(this HttpClient client, RequestBase request, JsonSerializerSettings settings, bool throwOnError) where T : new()
        {
            RequestAttribute attribute = request.GetType().GetCustomAttribute<RequestAttribute>();
            string url = request.EndPointBaseUri.ToString().TrimEnd('/') + attribute.Path;
            HttpRequestMessage message = new HttpRequestMessage(attribute.Method, url);
            if (attribute.Method == HttpMethod.Get)
            {
                message.RequestUri = new Uri(url + "?" + string.Join("&",
                    from property in request.GetType().GetProperties()
                    let query = property.GetCustomAttribute<QueryAttribute>()
                    let value = query == null ? null : property.GetValue(request)
                    where value != null
                    select query.Name + "=" + Uri.EscapeDataString(Convert.ToString(value, CultureInfo.InvariantCulture))));
            }
            else
            {
                message.Content = new StringContent(JsonConvert.SerializeObject(request, settings), Encoding.UTF8, attribute.ContentType);
            }

            request.Logger.LogInformation("{Method} {Uri}", message.Method, message.RequestUri);
            using (HttpResponseMessage response = await client.SendAsync(message))
            {
                string text = await response.Content.ReadAsStringAsync();
                request.Logger.LogInformation("{Status} {Text}", (int)response.StatusCode, text);
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<T>(text, settings);
                }
                if (throwOnError)
                {
                    response.EnsureSuccessStatusCode();
                }
                T result = new T();
                if (result is IHttpStatusCode status)
                {
                    status.StatusCode = ((int)response.StatusCode).ToString();
                }
                return result;
            }
        }
    }
}
