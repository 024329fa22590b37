/*
 * Builds the employee upload: a POST to /uploadEmployeeInfo/ whose JSON body comes from a sequence
 * of items given to the base enumerable request. Each item wraps one employee under the employee
 * key, plus a Team that is JsonIgnore, so the team rides along in memory but is never sent. The
 * employee implements ISyncItem with a fixed Personnel item type and a ProviderName defaulting to
 * GZ. Its Id, SyncId and OutId are likewise kept out of the body.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using VelraTro.Security.Model;
using VelraTro.Security.Model.Labor;
using Newtonsoft.Json;

namespace VelraTro.Security.Upstream.GZ.Request
{
    /// <summary>
    /// 同步
    /// </summary>
    [PostRequest("/uploadEmployeeInfo/", "application/json")]
    public class EmployeeRequest : BaseIEnumerableRequest<EmployeeItem>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="items"></param>
        public EmployeeRequest(IEnumerable<EmployeeItem> items)
            : base(items)
        {

        }

        /// <summary>
        /// 初始化
        /// </summary>
        public EmployeeRequest()
        {

        }
    }

    public class EmployeeItem
    {
        /// <summary>
        /// This is the only serialized member of the item, so each entry in the upload body is an
        /// object with a single employee key.
        /// </summary>
        [JsonProperty("employee")]
        public Employee Employee { get; set; }

        /// <summary>
        /// 班组
        /// </summary>
        [JsonIgnore]
        public Team Team { get; set; }
    }

    public class Employee : ISyncItem
    {
        /// <summary>
        /// 同步Id(Sys_Sync.Id)
        /// </summary>
        [JsonIgnore]
        public long SyncId { get; set; }

        /// <summary>
        /// 自增加ID
        /// </summary>
        [JsonIgnore]
        public long Id { get; set; }

        /// <summary>
        /// Employer name and credit code are required on every employee record and are repeated for
        /// each person in the body.
        /// </summary>
        [JsonProperty("orgName")]
        [Required]
        public string OrgName { get; set; }

        [JsonProperty("orgCreditCode")]
        [Required]
        public string OrgCreditCode { get; set; }

        [JsonProperty("postType")]
        public string PostType { get; set; }

        [JsonProperty("startWorkDate")]
        public string StartWorkDate { get; set; }

        /// <summary>
        /// Sent as plain text; this type does not constrain the on-job flag's values.
        /// </summary>
        [JsonProperty("whetherOnJob")]
        public string WhetherOnJob { get; set; }

        /// <summary>
        /// Name and ID card are the only required personal fields; every other personal detail
        /// below may be left null.
        /// </summary>
        [JsonProperty("name")]
        [Required]
        public string Name { get; set; }

        [JsonProperty("idCard")]
        [Required]
        public string IdCard { get; set; }

        [JsonProperty("gender")]
        public string Gender { get; set; }

        [JsonProperty("academicdegree")]
        public string Academicdegree { get; set; }

        [JsonProperty("education")]
        public string Education { get; set; }

        /// <summary>
        /// Starts as "其他" rather than null, so an employee built without setting a degree still
        /// sends that value. It is a separate key from academicdegree, which has no default.
        /// </summary>
        [JsonProperty("degree")]
        public string Degree { get; set; } = "其他";

        [JsonProperty("dateOfBirth")]
        public string DateOfBirth { get; set; }

        /// <summary>
        /// 籍贯  格式：省市区
        /// </summary>
        [JsonProperty("nativePlac")]
        public string NativePlac { get; set; }

        [JsonProperty("speciality")]
        public string Speciality { get; set; }

        [JsonProperty("headPortrait")]
        public string HeadPortrait { get; set; }

        [JsonProperty("unionMembership")]
        public string UnionMembership { get; set; }

        [JsonProperty("unionTime")]
        public string UnionTime { get; set; }

        [JsonProperty("isMedicalHistory")]
        public string IsMedicalHistory { get; set; }

        [JsonProperty("maritalStatus")]
        public string MaritalStatus { get; set; }

        [JsonProperty("nation")]
        public string Nation { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        /// <summary>
        /// Phone and the emergency contact numbers are free-form strings with no format check here.
        /// </summary>
        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("emergencyContactName")]
        public string EmergencyContactName { get; set; }

        [JsonProperty("emergencyContactPhone")]
        public string EmergencyContactPhone { get; set; }

        [JsonProperty("politicalFace")]
        public string PoliticalFace { get; set; }

        [JsonProperty("issuingAuthority")]
        public string IssuingAuthority { get; set; }

        /// <summary>
        /// The key names are used exactly as written, spelling included. Renaming the C# properties
        /// does not change them, but editing the attribute string does.
        /// </summary>
        [JsonProperty("frontPhontUrl")]
        public string FrontPhontUrl { get; set; }

        [JsonProperty("backPhontUrl")]
        public string BackPhontUrl { get; set; }

        /// <summary>
        /// 子任务类型
        /// </summary>
        [JsonIgnore]
        public SyncItemType ItemType => SyncItemType.Personnel;

        /// <summary>
        /// 本地业务主键
        /// </summary>
        [JsonIgnore]
        public string OutId { get; set; }

        /// <summary>
        /// 证件有效起始日期
        /// </summary>
        [JsonProperty("validityStartDate")]
        public string ValidityStartDate { get; set; }

        /// <summary>
        /// 证件有效截止日期
        /// </summary>
        [JsonProperty("validityEndDate")]
        public string ValidityEndDate { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>
        [JsonIgnore]
        public string ProviderName { get; set; } = "GZ";
    }
}
