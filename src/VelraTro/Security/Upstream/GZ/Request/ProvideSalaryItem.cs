/*
 * Shapes one salary payment for the salary upload. Each ProvideSalaryItem bundles the payment, its
 * submission details, its attachments, the paying wage account and the worker record into one JSON
 * object. It is also a sync item whose ids and type stay out of the JSON.
 * ProvideSalaryInfoRequest.SetOutId fills OutId here and copies it into
 * PaySalaryAction.SubmitBatchNo, which is the only way that id reaches the payload.
 */
using VelraTro.Security.Model;
using Newtonsoft.Json;

namespace VelraTro.Security.Upstream.GZ.Request
{
    /// <summary>
    /// None of the five payload parts carries Required, so any of them may be null; SetOutId checks
    /// PaySalaryAction with HasVal() before writing the batch number into it.
    /// </summary>
    public class ProvideSalaryItem : ISyncItem
    {
        [JsonIgnore]
        public long SyncId { get; set; }

        /// <summary>
        /// 数据Id
        /// </summary>
        [JsonIgnore]
        public long Id { get; set; }

        /// <summary>
        /// 工资支付记录
        /// </summary>
        [JsonProperty("paySalary")]
        public PaySalary PaySalary { get; set; }

        /// <summary>
        /// 工资支付提交信息
        /// </summary>
        [JsonProperty("paySalaryAction")]
        public PaySalaryAction PaySalaryAction { get; set; }

        /// <summary>
        /// 工资支付扩展记录
        /// </summary>
        [JsonProperty("paySalaryAttach")]
        public PaySalaryAttach PaySalaryAttach { get; set; }

        /// <summary>
        /// 工资账户
        /// </summary>
        [JsonProperty("wageAccount")]
        public WageAccount WageAccount { get; set; }

        /// <summary>
        /// 人员
        /// </summary>
        [JsonProperty("projectPerson")]
        public ProjectPersonInfo ProjectPersonInfo { get; set; }

        /// <summary>
        /// Fixed to SyncItemType.Salary; it is read-only and kept out of the JSON.
        /// </summary>
        [JsonIgnore]
        public SyncItemType ItemType => SyncItemType.Salary;

        [JsonIgnore]
        public string OutId { get; set; }

        [JsonIgnore]
        public string ProviderName { get; set; } = "GZ";
    }

    /// <summary>
    /// ActualAmount, TotalPayAmount, BalanceDate, PayMonth and SettlementAmount carry Required. Per
    /// its comment, TotalPayAmount includes withheld fees. The back-pay fields are optional, so
    /// BackPayMonth can be absent even when IsBackPay is set.
    /// </summary>
    public class PaySalary
    {
        /// <summary>
        /// Optional; unlike the amounts below, it carries no Required and no description.
        /// </summary>
        [JsonProperty("attendanceDay")]
        public string AttendanceDay { get; set; }


        /// <summary>
        /// 实际支付工资金额
        /// </summary>
        [JsonProperty("actualAmount")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ActualAmount { get; set; }

        /// <summary>
        /// 总金额（含代扣费用）
        /// </summary>
        [JsonProperty("totalPayAmount")]
        [System.ComponentModel.DataAnnotations.Required]
        public string TotalPayAmount { get; set; }


        /// <summary>
        /// 是否是补发工资
        /// </summary>
        [JsonProperty("isBackPay")]
        public string IsBackPay { get; set; }

        /// <summary>
        /// 补发工资月份
        /// </summary>
        [JsonProperty("backPayMonth")]
        public string BackPayMonth { get; set; }

        /// <summary>
        /// 结算日期
        /// </summary>
        [JsonProperty("balanceDate")]
        [System.ComponentModel.DataAnnotations.Required]
        public string BalanceDate { get; set; }


        /// <summary>
        /// 薪资月份
        /// </summary>
        [JsonProperty("payMonth")]
        [System.ComponentModel.DataAnnotations.Required]
        public string PayMonth { get; set; }

        /// <summary>
        /// 工程结算金额（单位:元）
        /// </summary>
        [JsonProperty("settlementAmount")]
        [System.ComponentModel.DataAnnotations.Required]
        public string SettlementAmount { get; set; }

        /// <summary>
        /// 生活费
        /// </summary>
        [JsonProperty("livingFee")]
        public string LivingFee { get; set; }

        /// <summary>
        /// 计费损工时
        /// </summary>
        [JsonProperty("chargeLossTime")]
        public string ChargeLossTime { get; set; }

        /// <summary>
        /// 财务标记
        /// </summary>
        [JsonProperty("financialMark")]
        public string FinancialMark { get; set; }

        /// <summary>
        /// 个人标记
        /// </summary>
        [JsonProperty("personalMark")]
        public string PersonalMark { get; set; }

        /// <summary>
        /// 总计工作时长
        /// </summary>
        [JsonProperty("totalProductiveHours")]
        public string TotalProductiveHours { get; set; }
    }

    /// <summary>
    /// SubmitBatchNo is Required, but SetOutId overwrites it with the item's OutId whenever this
    /// object passes HasVal(), so any value set here before that call does not survive it.
    /// </summary>
    public class PaySalaryAction
    {
        /// <summary>
        /// 提交批次号
        /// </summary>
        [JsonProperty("submitBatchNo")]
        [System.ComponentModel.DataAnnotations.Required]
        public string SubmitBatchNo { get; set; }

        /// <summary>
        /// 提交申请
        /// </summary>
        [JsonProperty("submitApply")]
        [System.ComponentModel.DataAnnotations.Required]
        public string SubmitApply { get; set; }

        /// <summary>
        /// ExtFieldOne and ExtFieldTwo carry neither Required nor a description; they are passed
        /// through under their JSON names.
        /// </summary>
        [JsonProperty("extFieldOne")]
        public string ExtFieldOne { get; set; }

        [JsonProperty("extFieldTwo")]
        public string ExtFieldTwo { get; set; }
    }

    /// <summary>
    /// Only PayrollVoucher, an image URL per its comment, is Required; PayStatus is an optional
    /// string with no check.
    /// </summary>
    public class PaySalaryAttach
    {
        /// <summary>
        /// 考勤表或者工时表（图片url）
        /// </summary>
        [JsonProperty("payrollVoucher")]
        [System.ComponentModel.DataAnnotations.Required]
        public string PayrollVoucher { get; set; }

        [JsonProperty("payStatus")]
        public string PayStatus { get; set; }
    }
}
