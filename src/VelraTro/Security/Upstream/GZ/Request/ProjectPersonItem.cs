/*
 * Shapes one worker record for the personnel upload. ProjectPersonItem pairs the worker's
 * real-name data with a training result and keeps a Team object that never reaches the JSON.
 * ProjectPersonInfo serves as both payload and sync item: its JsonProperty fields are serialized,
 * while Id, SyncId, OutId, ProviderName and ItemType are marked JsonIgnore and never appear in the
 * payload. ProvideSalaryItem reuses ProjectPersonInfo under its own projectPerson key, so any
 * change to this class alters both the personnel and the salary payloads. Every value is a string,
 * so dates, flags and amounts are formatted by the caller.
 */
using VelraTro.Security.Model;
using VelraTro.Security.Model.Labor;
using Newtonsoft.Json;

namespace VelraTro.Security.Upstream.GZ.Request
{
    /// <summary>
    /// Envelope for one worker in ProjectPersonInfoRequest; the JSON carries only projectPerson and
    /// train. Team is JsonIgnore, so it travels with the record in memory and adds nothing to the
    /// request. None of the three properties carries Required, so an envelope can be built with
    /// either part missing; the Required attributes sit on the nested types' own fields.
    /// </summary>
    public class ProjectPersonItem
    {
        /// <summary>
        /// 工人实名信息
        /// </summary>
        [JsonProperty("projectPerson")]
        public ProjectPersonInfo ProjectPersonInfo { get; set; }

        /// <summary>
        /// 三级安全教育考试成绩
        /// </summary>
        [JsonProperty("train")]
        public TrainInfo TrainInfo { get; set; }

        /// <summary>
        /// 班组
        /// </summary>
        [JsonIgnore]
        public Team Team { get; set; }
    }

    /// <summary>
    /// Real-name and employment record for one worker on one project, flattened into a single JSON
    /// object. It groups the project and participating-unit identity, team and job, entry and exit,
    /// payroll card and bank, insurance, wage terms, the safety officer and safety principal,
    /// personal details, and ID-card images and validity. EntryDate and ApproachDate share the same
    /// comment and both carry Required, so a caller must fill both. ExitDate and DepartureDate also
    /// share one comment and are both optional. WhetherOnJob and WhetherOnDuty are both required,
    /// and they have different meanings by their comments.
    /// </summary>
    public class ProjectPersonInfo : ISyncItem
    {
        /// <summary>
        /// Local id kept out of the JSON by JsonIgnore, so the receiving service never sees it;
        /// only the JsonProperty fields below are sent.
        /// </summary>
        [JsonIgnore]
        public long Id { get; set; }

        /// <summary>
        /// A second long id, also excluded from the JSON; ProvideSalaryItem declares the same Id
        /// and SyncId pair, so both sync item types carry them side by side.
        /// </summary>
        [JsonIgnore]
        public long SyncId { get; set; }

        /// <summary>
        /// 项目编号
        /// </summary>
        [JsonProperty("projectId")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ProjectId { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        [JsonProperty("projectName")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ProjectName { get; set; }

        /// <summary>
        /// 施工许可证编号
        /// </summary>
        [JsonProperty("permitNumber")]
        public string PermitNumber { get; set; }

        /// <summary>
        /// 参建单位名称
        /// </summary>
        [JsonProperty("orgName")]
        [System.ComponentModel.DataAnnotations.Required]
        public string OrgName { get; set; }

        /// <summary>
        /// 参建单位统一社会信用代码
        /// </summary>
        [JsonProperty("orgCreditCode")]
        [System.ComponentModel.DataAnnotations.Required]
        public string OrgCreditCode { get; set; }

        /// <summary>
        /// 班组长
        /// </summary>
        [JsonProperty("teamCaptain")]
        public string TeamCaptain { get; set; }

        /// <summary>
        /// 工种
        /// </summary>
        [JsonProperty("workType")]
        public string WorkType { get; set; }

        /// <summary>
        /// 管理岗位
        /// </summary>
        [JsonProperty("manageType")]
        public string ManageType { get; set; }

        /// <summary>
        /// 进场日期
        /// </summary>
        [JsonProperty("entryDate")]
        [System.ComponentModel.DataAnnotations.Required]
        public string EntryDate { get; set; }

        /// <summary>
        /// 离场日期
        /// </summary>
        [JsonProperty("exitDate")]
        public string ExitDate { get; set; }

        /// <summary>
        /// 离场原因
        /// </summary>
        [JsonProperty("dimissionReason")]
        public string DimissionReason { get; set; }

        /// <summary>
        /// 进场证明图片链接
        /// </summary>
        [JsonProperty("approachAffirmUrl")]
        public string ApproachAffirmUrl { get; set; }

        /// <summary>
        /// 离场证明图片链接
        /// </summary>
        [JsonProperty("departureAffirmUrl")]
        public string DepartureAffirmUrl { get; set; }

        /// <summary>
        /// 发卡日期
        /// </summary>
        [JsonProperty("issueCardDate")]
        public string IssueCardDate { get; set; }

        /// <summary>
        /// 发卡照片url
        /// </summary>
        [JsonProperty("issueCardPicUrl")]
        public string IssueCardPicUrl { get; set; }

        /// <summary>
        /// 工资卡号
        /// </summary>
        [JsonProperty("payRollBankCardNum")]
        [System.ComponentModel.DataAnnotations.Required]
        public string PayRollBankCardNum { get; set; }

        /// <summary>
        /// 工资卡账户所属银行名称
        /// </summary>
        [JsonProperty("payRollBankName")]
        [System.ComponentModel.DataAnnotations.Required]
        public string PayRollBankName { get; set; }

        /// <summary>
        /// 工资卡账户总行名称
        /// </summary>
        [JsonProperty("payRollTopBankName")]
        public string PayRollTopBankName { get; set; }

        /// <summary>
        /// 工资发放银行
        /// </summary>
        [JsonProperty("payrollBank")]
        public string PayrollBank { get; set; }

        /// <summary>
        /// 是否有劳动合同
        /// </summary>
        [JsonProperty("hasContract")]
        public string HasContract { get; set; }

        /// <summary>
        /// 是否已缴纳养老保险
        /// </summary>
        [JsonProperty("hasWorkInsurance")]
        public string HasWorkInsurance { get; set; }

        /// <summary>
        /// 是否缴纳医疗保险
        /// </summary>
        [JsonProperty("hasAccidentInsurance")]
        public string HasAccidentInsurance { get; set; }

        /// <summary>
        /// 医疗保险编号
        /// </summary>
        [JsonProperty("miurInsurance")]
        public string MiurInsurance { get; set; }

        /// <summary>
        /// 养老保险编号
        /// </summary>
        [JsonProperty("endowmentInsurance")]
        public string EndowmentInsurance { get; set; }

        /// <summary>
        /// 工资计件方式
        /// </summary>
        [JsonProperty("wageApprovedWay")]
        public string WageApprovedWay { get; set; }

        /// <summary>
        /// 工资标准
        /// </summary>
        [JsonProperty("wageCriterion")]
        [System.ComponentModel.DataAnnotations.Required]
        public string WageCriterion { get; set; }

        /// <summary>
        /// 在岗期间预计出勤天数
        /// </summary>
        [JsonProperty("whetherOnJob")]
        [System.ComponentModel.DataAnnotations.Required]
        public string WhetherOnJob { get; set; }

        /// <summary>
        /// 是否在岗
        /// </summary>
        [JsonProperty("whetherOnDuty")]
        [System.ComponentModel.DataAnnotations.Required]
        public string WhetherOnDuty { get; set; }

        /// <summary>
        /// 班组ID
        /// </summary>
        [JsonProperty("teamId")]
        [System.ComponentModel.DataAnnotations.Required]
        public string TeamId { get; set; }

        /// <summary>
        /// 班组名
        /// </summary>
        [JsonProperty("teamName")]
        [System.ComponentModel.DataAnnotations.Required]
        public string TeamName { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        [JsonProperty("explain")]
        public string Explain { get; set; }

        /// <summary>
        /// 进场日期
        /// </summary>
        [JsonProperty("approachDate")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ApproachDate { get; set; }

        /// <summary>
        /// 退场日期
        /// </summary>
        [JsonProperty("departureDate")]
        public string DepartureDate { get; set; }

        /// <summary>
        /// 安全员姓名
        /// </summary>
        [JsonProperty("leaderName")]
        [System.ComponentModel.DataAnnotations.Required]
        public string LeaderName { get; set; }

        /// <summary>
        /// 安全员手机号
        /// </summary>
        [JsonProperty("leaderPhone")]
        [System.ComponentModel.DataAnnotations.Required]
        public string LeaderPhone { get; set; }

        /// <summary>
        /// 安全员身份证号
        /// </summary>
        [JsonProperty("leaderIdCardNum")]
        [System.ComponentModel.DataAnnotations.Required]
        public string LeaderIdCardNum { get; set; }

        /// <summary>
        /// 工程负责人(安全管理)姓名
        /// </summary>
        [JsonProperty("principalName")]
        [System.ComponentModel.DataAnnotations.Required]
        public string PrincipalName { get; set; }

        /// <summary>
        /// 工程负责人(安全管理)手机号
        /// </summary>
        [JsonProperty("principalPhone")]
        [System.ComponentModel.DataAnnotations.Required]
        public string PrincipalPhone { get; set; }

        /// <summary>
        /// 工程负责人(安全管理)身份证号
        /// </summary>
        [JsonProperty("principalIdCard")]
        [System.ComponentModel.DataAnnotations.Required]
        public string PrincipalIdCard { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        [JsonProperty("name")]
        [System.ComponentModel.DataAnnotations.Required]
        public string Name { get; set; }

        /// <summary>
        /// 证件号码
        /// </summary>
        [JsonProperty("idCard")]
        [System.ComponentModel.DataAnnotations.Required]
        public string IdCard { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        [JsonProperty("gender")]
        public string Gender { get; set; }

        /// <summary>
        /// 学位
        /// </summary>
        [JsonProperty("academicdegree")]
        public string Academicdegree { get; set; }

        /// <summary>
        /// 学业等级
        /// </summary>
        [JsonProperty("degree")]
        public string Degree { get; set; }

        /// <summary>
        /// 学历
        /// </summary>
        [JsonProperty("education")]
        public string Education { get; set; }

        /// <summary>
        /// 出生日期
        /// </summary>
        [JsonProperty("dateOfBirth")]
        public string DateOfBirth { get; set; }

        /// <summary>
        /// 籍贯
        /// </summary>
        [JsonProperty("nativePlac")]
        public string NativePlac { get; set; }

        /// <summary>
        /// 专业
        /// </summary>
        [JsonProperty("speciality")]
        public string Speciality { get; set; }

        /// <summary>
        /// 个人头像
        /// </summary>
        [JsonProperty("headPortrait")]
        public string HeadPortrait { get; set; }

        /// <summary>
        /// 是否为工会会员
        /// </summary>
        [JsonProperty("unionMembership")]
        public string UnionMembership{ get; set; }

        /// <summary>
        /// 首次成为工会会员时间
        /// </summary>
        [JsonProperty("unionTime")]
        public string UnionTime { get; set; }

        /// <summary>
        /// 是否有先天性心脏病，冠心病，高血压，心绞痛，心律不齐
        /// </summary>
        [JsonProperty("isMedicalHistory")]
        [System.ComponentModel.DataAnnotations.Required]
        public string IsMedicalHistory { get; set; }

        /// <summary>
        /// 婚姻状态
        /// </summary>
        [JsonProperty("maritalStatus")]
        public string MaritalStatus { get; set; }

        /// <summary>
        /// 民族
        /// </summary>
        [JsonProperty("nation")]
        public string Nation { get; set; }

        /// <summary>
        /// 联系地址
        /// </summary>
        [JsonProperty("address")]
        public string Address { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        [JsonProperty("phone")]
        public string Phone { get; set; }

        /// <summary>
        /// 紧急联系人姓名
        /// </summary>
        [JsonProperty("emergencyContactName")]
        public string EmergencyContactName { get; set; }

        /// <summary>
        /// 紧急联系人手机号码
        /// </summary>
        [JsonProperty("emergencyContactPhone")]
        public string EmergencyContactPhone { get; set; }

        /// <summary>
        /// 政治面貌
        /// </summary>
        [JsonProperty("politicalFace")]
        public string PoliticalFace { get; set; }

        /// <summary>
        /// 发证机关
        /// </summary>
        [JsonProperty("issuingAuthority")]
        [System.ComponentModel.DataAnnotations.Required]
        public string IssuingAuthority { get; set; }

        /// <summary>
        /// 身份证正面图片链接
        /// </summary>
        [JsonProperty("frontPhontUrl")]
        [System.ComponentModel.DataAnnotations.Required]
        public string FrontPhontUrl { get; set; }

        /// <summary>
        /// 身份证反面图片链接
        /// </summary>
        [JsonProperty("backPhontUrl")]
        [System.ComponentModel.DataAnnotations.Required]
        public string BackPhontUrl { get; set; }

        /// <summary>
        /// 证件有效期起始
        /// </summary>
        [JsonProperty("validityStartDate")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ValidityStartDate { get; set; }

        /// <summary>
        /// 证件有效期截止
        /// </summary>
        [JsonProperty("validityEndDate")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ValidityEndDate { get; set; }

        /// <summary>
        /// Fixed to SyncItemType.Personnel by an expression-bodied getter, so every instance
        /// reports the same type and nothing can assign it. ProvideSalaryItem reports Salary in the
        /// same way, and neither value is sent in the JSON.
        /// </summary>
        [JsonIgnore]
        public SyncItemType ItemType => SyncItemType.Personnel;

        /// <summary>
        /// Settable id that starts null and stays out of the JSON; the salary request's SetOutId
        /// fills the matching property only on ProvideSalaryItem, never on the ProjectPersonInfo
        /// nested inside it.
        /// </summary>
        [JsonIgnore]
        public string OutId { get; set; }

        /// <summary>
        /// Defaults to "GZ" through the property initializer, so each new record is tagged without
        /// the caller doing anything, though the setter lets code overwrite it; it is excluded from
        /// the JSON.
        /// </summary>
        [JsonIgnore]
        public string ProviderName { get; set; } = "GZ";
    }


    /// <summary>
    /// Safety-education result sent under the train key beside each worker. Date, duration, course
    /// name, training type and score carry Required; agency, agency address and IsQualified do not,
    /// so a record can state a score without saying whether it passed. All values are strings, so
    /// no numeric type or unit is enforced for TrainingScore or TrainDuration.
    /// </summary>
    public class TrainInfo
    {
        /// <summary>
        /// 考试（培训）日期
        /// </summary>
        [JsonProperty("trainDate")]
        [System.ComponentModel.DataAnnotations.Required]
        public string TrainDate { get; set; }

        /// <summary>
        /// 学习时长
        /// </summary>
        [JsonProperty("trainDuration")]
        [System.ComponentModel.DataAnnotations.Required]
        public string TrainDuration { get; set; }


        /// <summary>
        /// 课程名称
        /// </summary>
        [JsonProperty("courseName")]
        [System.ComponentModel.DataAnnotations.Required]
        public string CourseName { get; set; }

        /// <summary>
        /// 教育类型
        /// </summary>
        [JsonProperty("trainType")]
        [System.ComponentModel.DataAnnotations.Required]
        public string TrainType { get; set; }

        /// <summary>
        /// 培训机构
        /// </summary>
        [JsonProperty("trainingAgency")]
        public string TrainingAgency { get; set; }

        /// <summary>
        /// 培训机构地址
        /// </summary>
        [JsonProperty("trainingAddress")]
        public string TrainingAddress { get; set; }

        /// <summary>
        /// 受教育者是否合格
        /// </summary>
        [JsonProperty("isQualified")]
        public string IsQualified { get; set; }

        /// <summary>
        /// 考试(培训)成绩
        /// </summary>
        [JsonProperty("trainingScore")]
        [System.ComponentModel.DataAnnotations.Required]
        public string TrainingScore { get; set; }
    }
}
