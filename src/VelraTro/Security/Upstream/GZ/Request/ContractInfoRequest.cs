/*
 * Builds the contract upload: a POST to /uploadContractInfo/ whose JSON body comes from a sequence
 * of items handed to the base enumerable request. Each item pairs a contract with a project
 * person. The contract also implements ISyncItem, so its Id, SyncId, OutId, ItemType and
 * ProviderName carry sync bookkeeping with it, but they are JsonIgnore and never reach the body.
 */
using Newtonsoft.Json;
using Polly;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using VelraTro.Security.Model;

namespace VelraTro.Security.Upstream.GZ.Request
{
    /// <summary>
    /// 劳务传输接口PO
    /// </summary>
    [PostRequest("/uploadContractInfo/", "application/json")]
    public class ContractInfoRequest : BaseIEnumerableRequest<ContractInfoItem>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="items"></param>
        public ContractInfoRequest(IEnumerable<ContractInfoItem> items)
            : base(items)
        {

        }

        /// <summary>
        /// 初始化
        /// </summary>
        public ContractInfoRequest()
        {

        }
    }

    /// <summary>
    /// One upload entry. Neither the contract half nor the projectPerson half is marked [Required],
    /// so the attributes on this type do not flag a missing one.
    /// </summary>
    public class ContractInfoItem
    {
        /// <summary>
        /// 合同信息
        /// </summary>
        [JsonProperty("contract")]
        public ContractInfo ContractInfo { get; set; }

        /// <summary>
        /// 项目人员
        /// </summary>
        [JsonProperty("projectPerson")]
        public ProjectPersonInfo ProjectPersonInfo { get; set; }
    }

    /// <summary>
    /// 劳切信息
    /// </summary>
    public class ContractInfo : ISyncItem
    {
        /// <summary>
        /// 自增加ID
        /// </summary>
        [JsonIgnore]
        public long Id { get; set; }

        /// <summary>
        /// 同步Id(Sys_Sync.Id)
        /// </summary>
        [JsonIgnore]
        public long SyncId { get; set; }

        [JsonProperty("contractCode")]
        [Required]
        public string ContractCode { get; set; }

        [JsonProperty("role")]
        public string Role { get; set; }

        [JsonProperty("laborContractType")]
        public string LaborContractType { get; set; }

        /// <summary>
        /// Validity start and end are both required strings; nothing here checks that the start
        /// comes before the end or fixes a date format.
        /// </summary>
        [JsonProperty("contractValidDate")]
        [Required]
        public string ContractValidDate { get; set; }

        [JsonProperty("contractInvalidDate")]
        [Required]
        public string ContractInvalidDate { get; set; }

        [JsonProperty("unit")]
        public string Unit { get; set; }

        [JsonProperty("unitPrice")]
        public string UnitPrice { get; set; }

        [JsonProperty("appendixName")]
        public string AppendixName { get; set; }

        [JsonProperty("contractType")]
        public string ContractType { get; set; }

        /// <summary>
        /// Required even though appendixName is optional, so a contract can pass validation with an
        /// appendix and no name for it.
        /// </summary>
        [JsonProperty("contractAppendix")]
        [Required]
        public string ContractAppendix { get; set; }

        /// <summary>
        /// 子任务类型
        /// </summary>
        [JsonIgnore]
        public SyncItemType ItemType => SyncItemType.Constract;

        /// <summary>
        /// 本地业务主键
        /// </summary>
        [JsonIgnore]
        public string OutId { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>
        [JsonIgnore]
        public string ProviderName { get; set; } = "GZ";
    }
}
