/*
 * Builds the project upload: a POST to /uploadProjectInfo/ whose JSON body comes from a sequence
 * of project items passed to the base enumerable request.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using VelraTro.Security.Model;

namespace VelraTro.Security.Upstream.GZ.Request
{
    [PostRequest("/uploadProjectInfo/", "application/json")]
    public class ProjectInfoRequest : BaseIEnumerableRequest<ProjectItem>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="items"></param>
        public ProjectInfoRequest(IEnumerable<ProjectItem> items)
            : base(items)
        {

        }

        /// <summary>
        /// 初始化
        /// </summary>
        public ProjectInfoRequest()
        {

        }
    }

    /// <summary>
    /// Each item bundles a project, its wage account and five participating organizations, each
    /// sent under its own key.
    /// </summary>
    public class ProjectItem
    {
        /// <summary>
        /// 项目
        /// </summary>
        [JsonProperty("project")]
        public Project Project { get; set; }

        /// <summary>
        /// 工资账户实体
        /// </summary>
        [JsonProperty("wageAccount")]
        public WageAccount WageAccount { get; set; }

        /// <summary>
        /// All five organization slots share the OrgDesign type, so the general contractor, design,
        /// owner, supervision and survey units are told apart only by their JSON key.
        /// </summary>
        [JsonProperty("orgGeneralContractor")]
        public OrgDesign OrgGeneralContractor { get; set; }

        [JsonProperty("orgDesign")]
        public OrgDesign OrgDesign { get; set; }

        [JsonProperty("orgOwner")]
        public OrgDesign OrgOwner { get; set; }

        [JsonProperty("orgSupervision")]
        public OrgDesign OrgSupervision { get; set; }

        [JsonProperty("orgSurvey")]
        public OrgDesign OrgSurvey { get; set; }
    }
}
