/*
 * Status reply; success is read from the statusCode text.
 */
using VelraTro.Security.Model;
using Newtonsoft.Json;

namespace VelraTro.Security.Upstream.GZ.Response
{
    public class ResponseResult : ResponseBase, IHttpStatusCode
    {

        /// <summary>
        /// 状态码
        /// </summary>
        [JsonProperty("statusCode")]
        public string StatusCode { get; set; } = "200";


        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }

        /// <summary>
        /// Parses StatusCode with ToInt and succeeds only on 200, so "200" gives true and "500"
        /// gives false. Because of the "200" default, a reply that lacks statusCode counts as
        /// successful.
        /// </summary>
        [JsonIgnore]
        public override bool IsSuccessful => StatusCode.ToInt() == 200;
    }
}
