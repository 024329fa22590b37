/*
 * Adds project-manager contact details and site entry and exit dates to whatever
 * BaseOrgModelRequest already carries, all sent as one JSON object under the camelCase names in
 * each JsonProperty.
 */
using Newtonsoft.Json;

namespace VelraTro.Security.Upstream.GZ.Request
{
    /// <summary>
    /// Only ProjectManager and ProjectManagerPhone carry Required; the ID number and both dates may
    /// be left null, and the dates are plain strings whose format is the caller's choice.
    /// </summary>
    public class OrgDesign : BaseOrgModelRequest
    {
        /// <summary>
        /// 项目经理
        /// </summary>
        [JsonProperty("projectManager")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ProjectManager { get; set; }

        /// <summary>
        /// 项目经理手机号
        /// </summary>
        [JsonProperty("projectManagerPhone")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ProjectManagerPhone { get; set; }

        /// <summary>
        /// 项目经理身份证号
        /// </summary>
        [JsonProperty("projectManagerIdCardNum")]
        public string ProjectManagerIdCardNum { get; set; }

        /// <summary>
        /// 进场日期
        /// </summary>
        [JsonProperty("approachDate")]
        public string ApproachDate { get; set; }

        /// <summary>
        /// 退场日期
        /// </summary>
        [JsonProperty("departureDate")]
        public string DepartureDate { get; set; }
    }
}
