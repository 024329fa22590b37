/*
 * Defines two data-only payload types, a project record and a wage account record; neither has any
 * methods. Newtonsoft.Json writes each property under the camelCase name in its JsonProperty
 * attribute, and the DataAnnotations Required attribute marks the fields a validator would demand.
 * Every value is a string, including dates, coordinates, money amounts, areas and the fields whose
 * names start with Is, so the formats and units named in the comments are up to whoever fills
 * them. Nothing here links the two types; ProvideSalaryItem embeds one WageAccount per salary
 * item, while Project stands alone.
 */
using Newtonsoft.Json;

namespace VelraTro.Security.Upstream.GZ.Request
{
    /// <summary>
    /// Required is set on the id and name, category, investment type, registration flag, both
    /// address fields, Lon and Lat, status, contract signing date and price, planned start and
    /// completion dates, the contact person, the department, IsInsurance, both wage-security
    /// fields, the three labour-officer fields, PayDate and the safeguard certificate URL. The
    /// other fields are optional, including permit, approval and bid numbers, invest, area,
    /// ContractNo and TotalDate. InsuranceNum and InsuranceEvidence are optional although
    /// IsInsurance is required, and SecurityPaymentsExemptUrl is optional although
    /// SecurityPaymentsType is required; this class states no rule tying them together.
    /// </summary>
    public class Project
    {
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
        /// 项目概况
        /// </summary>
        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// 建设内容类别
        /// </summary>
        [JsonProperty("category")]
        [System.ComponentModel.DataAnnotations.Required]
        public string Category { get; set; }

        /// <summary>
        /// 政府投资类型
        /// </summary>
        [JsonProperty("govInvest")]
        [System.ComponentModel.DataAnnotations.Required]
        public string GovInvest { get; set; }

        /// <summary>
        /// 是否备案
        /// </summary>
        [JsonProperty("isRegistered")]
        [System.ComponentModel.DataAnnotations.Required]
        public string IsRegistered { get; set; }

        /// <summary>
        /// 投资计划批准文号
        /// </summary>
        [JsonProperty("approvalNumber")]
        public string ApprovalNumber { get; set; }

        /// <summary>
        /// 可行性研究报告批准文号
        /// </summary>
        [JsonProperty("prjectPlanNum")]
        public string PrjectPlanNum { get; set; }

        /// <summary>
        /// 初步设计与概算批准文号
        /// </summary>
        [JsonProperty("buildPlanNum")]
        public string BuildPlanNum { get; set; }

        /// <summary>
        /// 核准投资金额(万元)
        /// </summary>
        [JsonProperty("invest")]
        public string Invest { get; set; }

        /// <summary>
        /// 建筑面积(㎡)
        /// </summary>
        [JsonProperty("buildingArea")]
        public string BuildingArea { get; set; }

        /// <summary>
        /// 项目地址
        /// </summary>
        [JsonProperty("projectAddress")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ProjectAddress { get; set; }

        /// <summary>
        /// 项目详细地址
        /// </summary>
        [JsonProperty("projectDetailedAddress")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ProjectDetailedAddress { get; set; }

        /// <summary>
        /// 招标结果通知书文号
        /// </summary>
        [JsonProperty("bidNum")]
        public string BidNum { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        [JsonProperty("lon")]
        [System.ComponentModel.DataAnnotations.Required]
        public string Lon { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        [JsonProperty("lat")]
        [System.ComponentModel.DataAnnotations.Required]
        public string Lat { get; set; }

        /// <summary>
        /// 项目状态
        /// </summary>
        [JsonProperty("status")]
        [System.ComponentModel.DataAnnotations.Required]
        public string Status { get; set; }

        /// <summary>
        /// 合同编号
        /// </summary>
        [JsonProperty("contractNo")]
        public string ContractNo { get; set; }

        /// <summary>
        /// 合同签订日期
        /// </summary>
        [JsonProperty("contractSigningDate")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ContractSigningDate { get; set; }

        /// <summary>
        /// 合同总价(万元）
        /// </summary>
        [JsonProperty("contractPrice")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ContractPrice { get; set; }

        /// <summary>
        /// 计划开工日期
        /// </summary>
        [JsonProperty("startDate")]
        [System.ComponentModel.DataAnnotations.Required]
        public string StartDate { get; set; }

        /// <summary>
        /// 计划竣工日期
        /// </summary>
        [JsonProperty("completeDate")]
        [System.ComponentModel.DataAnnotations.Required]
        public string CompleteDate { get; set; }


        /// <summary>
        /// 合同工期
        /// </summary>
        [JsonProperty("totalDate")]
        public string TotalDate { get; set; }

        /// <summary>
        /// 项目联系人
        /// </summary>
        [JsonProperty("linkPersonName")]
        [System.ComponentModel.DataAnnotations.Required]
        public string LinkPersonName { get; set; }

        /// <summary>
        /// 项目联系人电话
        /// </summary>
        [JsonProperty("linkPersonPhone")]
        [System.ComponentModel.DataAnnotations.Required]
        public string LinkPersonPhone { get; set; }




        /// <summary>
        /// 资金来源
        /// </summary>
        [JsonProperty("capitalSource")]
        public string CapitalSource { get; set; }

        /// <summary>
        /// 审批文号
        /// </summary>
        [JsonProperty("approvalReferenceNum")]
        public string ApprovalReferenceNum { get; set; }

        /// <summary>
        /// 审批权限
        /// </summary>
        [JsonProperty("approvalLevelNum")]
        public string ApprovalLevelNum { get; set; }

        /// <summary>
        /// 工程规模
        /// </summary>
        [JsonProperty("projectScale")]
        public string ProjectScale { get; set; }

        /// <summary>
        /// 项目性质
        /// </summary>
        [JsonProperty("projectNature")]
        public string ProjectNature { get; set; }

        /// <summary>
        /// 工程用途
        /// </summary>
        [JsonProperty("projectPurposes")]
        public string ProjectPurposes { get; set; }

        /// <summary>
        /// 主管部门
        /// </summary>
        [JsonProperty("subordinateDepartments")]
        [System.ComponentModel.DataAnnotations.Required]
        public string SubordinateDepartments { get; set; }

        /// <summary>
        /// 主管部门代码
        /// </summary>
        [JsonProperty("subordinateDepartmentsCode")]
        public string SubordinateDepartmentsCode { get; set; }

        /// <summary>
        /// 是否有参加工伤保险
        /// </summary>
        [JsonProperty("isInsurance")]
        [System.ComponentModel.DataAnnotations.Required]
        public string IsInsurance { get; set; }

        /// <summary>
        /// 工伤投保单编号
        /// </summary>
        [JsonProperty("insuranceNum")]
        public string InsuranceNum { get; set; }

        /// <summary>
        /// 工伤保险证明下载链接
        /// </summary>
        [JsonProperty("insuranceEvidence")]
        public string InsuranceEvidence { get; set; }

        /// <summary>预防工资拖欠情况	是否缴纳农民工工资保证金</summary>
        [JsonProperty("securityPayments")]
        [System.ComponentModel.DataAnnotations.Required]
        public string SecurityPayments { get; set; }

        /// <summary>预防工资拖欠情况	保证金类型</summary>
        [JsonProperty("securityPaymentsType")]
        [System.ComponentModel.DataAnnotations.Required]
        public string SecurityPaymentsType { get; set; }

        /// <summary>预防工资拖欠情况	保证金免缴证明文件</summary>
        [JsonProperty("securityPaymentsExemptUrl")]
        public string SecurityPaymentsExemptUrl { get; set; }

        /// <summary>
        /// 劳资专管员姓名
        /// </summary>
        [JsonProperty("labourSpecialName")]
        [System.ComponentModel.DataAnnotations.Required]
        public string LabourSpecialName { get; set; }

        /// <summary>
        /// 劳资专管员手机号
        /// </summary>
        [JsonProperty("labourSpecialPhone")]
        [System.ComponentModel.DataAnnotations.Required]
        public string LabourSpecialPhone { get; set; }

        /// <summary>
        /// 劳资专管员身份证号
        /// </summary>
        [JsonProperty("labourSpecialIdCard")]
        [System.ComponentModel.DataAnnotations.Required]
        public string LabourSpecialIdCard { get; set; }

        /// <summary>
        /// 支付时点
        /// </summary>
        [JsonProperty("payDate")]
        [System.ComponentModel.DataAnnotations.Required]
        public string PayDate { get; set; }

        /// <summary>
        /// 安全文明施工保障证
        /// </summary>
        [JsonProperty("safeguardCertificateUrl")]
        [System.ComponentModel.DataAnnotations.Required]
        public string SafeguardCertificateUrl { get; set; }
    }

    /// <summary>
    /// Bank account payload sent inside each ProvideSalaryItem under the wageAccount key. All eight
    /// properties carry Required, SpecialAccountType included, so DataAnnotations validation of
    /// this type asks for a non-empty value there whatever AccountType holds, even though its
    /// comment limits the need to special accounts. AccountType, SalaryPayChannel and
    /// AccountBalance hold codes from the tables their comments refer to. They are passed through
    /// as plain strings, and no code in this class checks them.
    /// </summary>
    public class WageAccount
    {
        /// <summary>
        /// 账户需要有银行对项目方的允许协助章，否则账户无法备案提交
        /// 所属银行
        /// </summary>
        [JsonProperty("bank")]
        [System.ComponentModel.DataAnnotations.Required]
        public string Bank { get; set; }

        /// <summary>
        /// 账户的名称
        /// </summary>
        [JsonProperty("accountName")]
        [System.ComponentModel.DataAnnotations.Required]
        public string AccountName { get; set; }

        /// <summary>
        /// 账户类型，见账户类型表
        /// </summary>
        [JsonProperty("accountType")]
        [System.ComponentModel.DataAnnotations.Required]
        public string AccountType { get; set; }

        /// <summary>
        /// 如果账户类型为 专用账户，则必选
        /// 专用账户类型包括：项目总包账户、分包账户、单位代发账户、班组账户、个人账户
        /// </summary>
        [JsonProperty("specialAccountType")]
        [System.ComponentModel.DataAnnotations.Required]
        public string SpecialAccountType { get; set; }

        /// <summary>
        /// 发放渠道编码，见发放渠道表
        /// </summary>
        [JsonProperty("salaryPayChannel")]
        [System.ComponentModel.DataAnnotations.Required]
        public string SalaryPayChannel { get; set; }

        /// <summary>
        /// 账号
        /// </summary>
        [JsonProperty("accountNo")]
        [System.ComponentModel.DataAnnotations.Required]
        public string AccountNo { get; set; }

        /// <summary>
        /// 银行名称
        /// </summary>
        [JsonProperty("bankName")]
        [System.ComponentModel.DataAnnotations.Required]
        public string BankName { get; set; }

        /// <summary>
        /// 账户余额，见账户余额表
        /// </summary>
        [JsonProperty("accountBalance")]
        [System.ComponentModel.DataAnnotations.Required]
        public string AccountBalance { get; set; }
    }
}
