/*
 * Request base whose EndPointBaseUri override carries NotParameter, keeping the service base
 * address out of the sent parameters.
 */
using Newtonsoft.Json;
using System;

namespace VelraTro.Security.Upstream.GZ.Request
{
    public class BaseRequest : VelraTro.Security.Model.RequestBase
    {
        /// <summary>
        /// 服务起始域名
        /// </summary>
        [VelraTro.Security.Model.NotParameter]
        public override Uri EndPointBaseUri { get; set; }
    }
}
