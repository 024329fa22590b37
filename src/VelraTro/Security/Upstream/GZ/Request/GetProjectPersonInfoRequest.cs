/*
 * Describes a GET to /projectPersonInfo/ that filters project persons by project, team and ID card
 * through query parameters.
 */
using Newtonsoft.Json;
using System;
using VelraTro.Security.Model;

namespace VelraTro.Security.Upstream.GZ.Request
{
    [GetRequest("/projectPersonInfo/", "application/json")]
    public class GetProjectPersonInfoRequest : RequestBase
    {

        /// <summary>
        /// Declared long, so an unset project or team id is 0 rather than absent.
        /// </summary>
        [Query("projectId")]
        public long ProjectId { get; set; }


        [Query("teamId")]
        public long TeamId { get; set; }


        [Query("idCard")]
        public string IdCard { get; set; }

        /// <summary>
        /// 服务起始域名
        /// </summary>
        [NotParameter]
        public override Uri EndPointBaseUri { get; set; }
    }
}
