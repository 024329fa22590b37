/*
 * Wraps one ProjectOrg under the JSON key org; ProjectOrg adds nothing to BaseOrgModelRequest.
 */
using VelraTro.Security.Model.Labor;
using Newtonsoft.Json;

namespace VelraTro.Security.Upstream.GZ.Request
{
    public class ProjectOrgItem
    {
        [JsonProperty("org")]
        public ProjectOrg ProjectOrg { get; set; }
    }

    public class ProjectOrg : BaseOrgModelRequest
    {
    }
}
