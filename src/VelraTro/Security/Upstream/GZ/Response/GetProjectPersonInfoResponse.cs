/*
 * Models the reply to the project-person query: GetProjectPersonInfoResponse hands a sequence of
 * ProjectPersonInfoResponse entries to its GetResponse base, and each entry holds an id plus a
 * nested ProjectPersonInfoItem. Every field of the item is a string, including dates, ids and
 * flags, so callers compare text such as "1" or "0" rather than numbers or booleans. The projectId
 * and teamId values come back as strings, even though the request that filters by them takes
 * longs.
 */
using VelraTro.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace VelraTro.Security.Upstream.GZ.Response
{
    /// <summary>
    /// 获取项目人员（指定项目）
    /// </summary>
    public class GetProjectPersonInfoResponse : GetResponse<ProjectPersonInfoResponse>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="items"></param>
        public GetProjectPersonInfoResponse(IEnumerable<ProjectPersonInfoResponse> items)
            : base(items)
        {

        }

        /// <summary>
        /// 初始化
        /// </summary>
        public GetProjectPersonInfoResponse()
        {

        }
    }

    /// <summary>
    /// 获取项目人员（指定项目）
    /// </summary>
    public class ProjectPersonInfoResponse : IResponse
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// The person details sit one level down under projectPerson, so a reply that lacks that
        /// key leaves this property null.
        /// </summary>
        [JsonProperty("projectPerson")]
        public ProjectPersonInfoItem ProjectPerson { get; set; }
    }

    /// <summary>
    /// SerializableAttribute lets runtime serializers that honor it handle the item; JSON mapping
    /// still comes from the JsonProperty names.
    /// </summary>
    [Serializable]
    public class ProjectPersonInfoItem
    {
        /// <summary>
        /// 学位
        /// </summary>
        [JsonProperty("academicdegree")]
        public string Academicdegree { get; set; }

        /// <summary>
        /// 住址
        /// </summary>
        [JsonProperty("address")]
        public string Address { get; set; }

        /// <summary>
        /// Approach and exit dates are strings like the other dates, and unlike dateOfBirth the
        /// item gives no format for them.
        /// </summary>
        [JsonProperty("approachDate")]
        public string ApproachDate { get; set; }

        /// <summary>
        /// 出生日期
        ///     - 时间格式:"2021-01-13"
        /// </summary>
        [JsonProperty("dateOfBirth")]
        public string DateOfBirth { get; set; }

        /// <summary>
        /// 受教育程度
        /// </summary>
        [JsonProperty("education")]
        public string Education { get; set; }

        /// <summary>
        /// 是否已投保养老保险
        ///     - 1 是，已参保养老保险
        ///     - 0 否，未参保养老保险
        /// </summary>
        [JsonProperty("endowmentInsurance")]
        public string EndowmentInsurance { get; set; }

        /// <summary>
        /// 入职日期
        /// </summary>
        [JsonProperty("entryDate")]
        public string EntryDate { get; set; }

        [JsonProperty("exitDate")]
        public string ExitDate { get; set; }


        /// <summary>
        /// 性别
        /// </summary>
        [JsonProperty("gender")]
        public string Gender { get; set; }

        /// <summary>
        /// The insurance flags come back as text in the same way as the documented
        /// endowmentInsurance values; this type does not convert or check them.
        /// </summary>
        [JsonProperty("hasAccidentInsurance")]
        public string HasAccidentInsurance { get; set; }

        /// <summary>
        /// 劳动用工情况
        /// </summary>
        [JsonProperty("hasContract")]
        public string HasContract { get; set; }

        /// <summary>
        /// Work insurance is a separate key from hasAccidentInsurance, and the two flags are read
        /// independently.
        /// </summary>
        [JsonProperty("hasWorkInsurance")]
        public string HasWorkInsurance { get; set; }

        /// <summary>
        /// The head portrait is kept as whatever string the reply holds; nothing here decodes or
        /// fetches it.
        /// </summary>
        [JsonProperty("headPortrait")]
        public string HeadPortrait { get; set; }

        /// <summary>
        /// 身份证
        /// </summary>
        [JsonProperty("idCard")]
        public string IdCard { get; set; }

        [JsonProperty("issuingAuthority")]
        public string IssuingAuthority { get; set; }

        /// <summary>
        /// 班组负责人身份证
        /// </summary>
        [JsonProperty("leaderIdCardNum")]
        public string LeaderIdCardNum { get; set; }

        /// <summary>
        /// 班组负责人姓名
        /// </summary>
        [JsonProperty("leaderName")]
        public string LeaderName { get; set; }

        /// <summary>
        /// 班组负责人电话
        /// </summary>
        [JsonProperty("leaderPhone")]
        public string LeaderPhone { get; set; }

        /// <summary>
        /// Work type is returned alongside manageType. Both are free text, and the listed manager
        /// categories are not enforced.
        /// </summary>
        [JsonProperty("workType")]
        public string WorkType { get; set; }

        /// <summary>
        /// 五类人员类型
        ///     - 安全员
        ///     - 专职质量员
        ///     - 专职机械员
        ///     - 施工员
        ///     - 材料员
        ///     - 资料员
        /// </summary>
        [JsonProperty("manageType")]
        public string ManageType { get; set; }

        [JsonProperty("miurInsurance")]
        public string MiurInsurance { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Nation is returned as text, with no code list applied here.
        /// </summary>
        [JsonProperty("nation")]
        public string Nation { get; set; }

        /// <summary>
        /// These are the same keys as the required employer pair on the uploaded Employee model.
        /// </summary>
        [JsonProperty("orgCreditCode")]
        public string OrgCreditCode { get; set; }

        [JsonProperty("orgName")]
        public string OrgName { get; set; }

        /// <summary>
        /// Three payroll bank fields with near-identical names map to three different keys:
        /// payRollBankCardNum, payRollBankName and payrollBank. Keep each JsonProperty string as
        /// written when renaming.
        /// </summary>
        [JsonProperty("payRollBankCardNum")]
        public string PayRollBankCardNum { get; set; }

        [JsonProperty("payRollBankName")]
        public string PayRollBankName { get; set; }

        [JsonProperty("payrollBank")]
        public string PayrollBank { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        [JsonProperty("phone")]
        public string Phone { get; set; }

        /// <summary>
        /// 
        ///     - 1:中国共产党党（团）员
        ///     - 2:群众
        /// </summary>
        [JsonProperty("politicalFace")]
        public string PoliticalFace { get; set; }

        /// <summary>
        /// 负责人身份证
        /// </summary>
        [JsonProperty("principalIdCard")]
        public string PrincipalIdCard { get; set; }

        /// <summary>
        /// 负责人姓名
        /// </summary>
        [JsonProperty("principalName")]
        public string PrincipalName { get; set; }

        /// <summary>
        /// 负责人电话
        /// </summary>
        [JsonProperty("principalPhone")]
        public string PrincipalPhone { get; set; }

        /// <summary>
        /// Project and team ids are strings here. Parse them before comparing with the long ids
        /// used by GetProjectPersonInfoRequest; for example, "42" must become 42L.
        /// </summary>
        [JsonProperty("projectId")]
        public string ProjectId { get; set; }

        [JsonProperty("projectName")]
        public string ProjectName { get; set; }

        /// <summary>
        /// 班组长
        ///     - 1 是，班组长
        ///     - 0 否，非班组长
        /// </summary>
        [JsonProperty("teamCaptain")]
        public string TeamCaptain { get; set; }

        [JsonProperty("teamId")]
        public string TeamId { get; set; }

        /// <summary>
        /// The team name comes back with the team id and leader fields, so each person record
        /// carries its team's details inline.
        /// </summary>
        [JsonProperty("teamName")]
        public string TeamName { get; set; }

        /// <summary>
        /// 工资条认可：
        ///     - 1 不认可
        ///     - 2 认可
        /// </summary>
        [JsonProperty("wageApprovedWay")]
        public string WageApprovedWay { get; set; }

        /// <summary>
        /// 日工资标准
        /// </summary>
        [JsonProperty("wageCriterion")]
        public string WageCriterion { get; set; }

        /// <summary>
        /// 在职情况：
        ///     - 1 是，在职
        ///     - 0 否，离职
        /// </summary>
        [JsonProperty("whetherOnJob")]
        public string WhetherOnJob { get; set; }
    }
}
