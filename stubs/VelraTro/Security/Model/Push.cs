// Stand-in of the host SDK (VelraTro.Security.Model): the models a host hands to a provider's pushes, with the members the plug-in reads.
using System;
using System.Collections.Generic;
using VelraTro.Security.Model.Labor;

namespace VelraTro.Security.Model
{
    public class BaseCorp
    {
        public string CorpCode { get; set; }

        public string CorpName { get; set; }

        public CorpType CorpType { get; set; }
    }

    public class PushProjectRequest : ISyncItem
    {
        public long Id { get; set; }

        public long SyncId { get; set; }

        public SyncItemType ItemType => SyncItemType.Project;

        public string OutId { get; set; }

        public string ProviderName { get; set; }

        public string Name { get; set; }

        public string BuilderLicenseNum { get; set; }

        public string Description { get; set; }

        public ProjectType Type { get; set; }

        public string PrjPlanNum { get; set; }

        public string BuildPlanNum { get; set; }

        public decimal Invest { get; set; }

        public decimal BuildingArea { get; set; }

        public int District { get; set; }

        public string Address { get; set; }

        public string Section { get; set; }

        public decimal Lng { get; set; }

        public decimal Lat { get; set; }

        public ProjectStatus PrjStatus { get; set; }

        public string ContractNum { get; set; }

        public DateTime ContractSigningDate { get; set; }

        public decimal ContractPrice { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime CompleteDate { get; set; }

        public string LinkMan { get; set; }

        public string LinkPhone { get; set; }

        public ProjectSize PrjSize { get; set; }

        public string Department { get; set; }

        public bool IsInsurance { get; set; }

        public string InsuranceNum { get; set; }

        public decimal SecurityPayments { get; set; }

        public int SecurityPaymentsType { get; set; }

        public string SecurityPaymentsAttachment { get; set; }

        public string LabourName { get; set; }

        public string LabourIdCard { get; set; }

        public string LabourPhone { get; set; }

        /// <summary>
        /// Day of the month the wages are paid.
        /// </summary>
        public int PayDate { get; set; }

        public string SafeguardCertificate { get; set; }

        public SalaryAccount Salary { get; set; }

        public List<ProjectCorp> Corps { get; set; }
    }

    public class ProjectCorp : BaseCorp, ISyncItem
    {
        public long Id { get; set; }

        public long SyncId { get; set; }

        public SyncItemType ItemType => SyncItemType.Corp;

        public string OutId { get; set; }

        public string ProviderName { get; set; }

        public string PMName { get; set; }

        public string PMPhone { get; set; }

        public string PMIdCard { get; set; }

        public DateTime EntryTime { get; set; }

        public DateTime ExitTime { get; set; }

        public string LegalRepresentative { get; set; }

        public string LegalPersonIdCard { get; set; }

        public string OfficePhone { get; set; }

        public string Category { get; set; }

        /// <summary>
        /// In ten thousands of yuan.
        /// </summary>
        public decimal RegisteredCapital { get; set; }

        public DateTime FoundedDate { get; set; }

        public int District { get; set; }

        public string Address { get; set; }

        public string LinkMan { get; set; }

        public string LinkPhone { get; set; }

        public string WebSite { get; set; }

        public string Email { get; set; }
    }

    /// <summary>
    /// A project's wage account.
    /// </summary>
    public class SalaryAccount
    {
        public string AccountName { get; set; }

        public string AccountType { get; set; }

        public string AccountCategory { get; set; }

        public string DistributionChannel { get; set; }

        public string BankCardNum { get; set; }

        public string BranchName { get; set; }

        public long BankCode { get; set; }

        public string BankName { get; set; }

        public long ChildBankCode { get; set; }

        public string ChildBankName { get; set; }

        public string BankExtFieldOne { get; set; }

        public string BankExtFieldTwo { get; set; }
    }

    /// <summary>
    /// A person's wage card and wage rate, under the corp the person works for.
    /// </summary>
    public class PersonnelSalaryAccount : BaseCorp
    {
        public long BankCode { get; set; }

        public string BankName { get; set; }

        public string ChildBankName { get; set; }

        public string BankBranch { get; set; }

        public string BankCardNum { get; set; }

        public string SalaryWay { get; set; }

        public decimal SalaryAmount { get; set; }
    }

    public class IDCard
    {
        public string Name { get; set; }

        public string IDNum { get; set; }

        public Gender Gender { get; set; }

        public DateTime Birth { get; set; }

        public Nation Nation { get; set; }

        public string Address { get; set; }

        public string Authority { get; set; }

        public string Photograph { get; set; }
    }

    public class Constract : ISyncItem
    {
        public long Id { get; set; }

        public long SyncId { get; set; }

        public SyncItemType ItemType => SyncItemType.Constract;

        public string OutId { get; set; }

        public string ProviderName { get; set; }

        public string Num { get; set; }

        public DateTime DateOfContract { get; set; }

        public DateTime ValidityPeriod { get; set; }

        public List<string> ContractPictures { get; set; }
    }

    public class PushPersonnelRequest : BaseCorp, ISyncItem
    {
        public long Id { get; set; }

        public long SyncId { get; set; }

        public SyncItemType ItemType => SyncItemType.Personnel;

        public string OutId { get; set; }

        public string ProviderName { get; set; }

        public string ProjectId { get; set; }

        public string ProjectName { get; set; }

        public PersonnelIdentityType IdentityType { get; set; }

        public string PositionName { get; set; }

        public PersonnelStatus Status { get; set; }

        public DateTime EntryTime { get; set; }

        public DateTime ExitTime { get; set; }

        public Education EducationalLevel { get; set; }

        public bool IsTeamLeader { get; set; }

        public Team Team { get; set; }

        public IDCard IDCard { get; set; }

        public string Mugshot { get; set; }

        public string PhoneNum { get; set; }

        public string EmergencyContact { get; set; }

        public string EmergencyContactPhone { get; set; }

        public PoliticalStatus PoliticalStatus { get; set; }

        public PersonnelSalaryAccount Salary { get; set; }

        public Constract Constract { get; set; }

        public bool HasWorkInsurance { get; set; }

        public bool HasAccidentInsurance { get; set; }

        public bool HasMedicareInsurance { get; set; }

        public bool HasEndowmentInsurance { get; set; }
    }

    /// <summary>
    /// The person a payment goes to.
    /// </summary>
    public class SalaryPersonnel : PersonnelSalaryAccount
    {
        public string ProjectId { get; set; }

        public string ProjectName { get; set; }

        public string TeamId { get; set; }

        public string TeamName { get; set; }

        public string Name { get; set; }

        public string IDNum { get; set; }
    }

    public class SalaryPayment
    {
        public decimal ActuallyPaidSalary { get; set; }

        public decimal SalariesPayable { get; set; }

        public DateTime PayDate { get; set; }

        public DateTime Month { get; set; }

        public bool IsFinancial { get; set; }

        public bool IsPersonal { get; set; }
    }

    public class PushSalaryRequest : ISyncItem
    {
        public long Id { get; set; }

        public long SyncId { get; set; }

        public SyncItemType ItemType => SyncItemType.Salary;

        public string OutId { get; set; }

        public string ProviderName { get; set; }

        public SalaryPersonnel Personnel { get; set; }

        public SalaryAccount SalaryAccount { get; set; }

        public SalaryPayment PaySalary { get; set; }
    }

    public class AttendanceItem : ISyncItem
    {
        public long Id { get; set; }

        public long SyncId { get; set; }

        public SyncItemType ItemType => SyncItemType.Attendance;

        public string OutId { get; set; }

        public string ProviderName { get; set; }

        public long ProjectId { get; set; }

        public long TeamId { get; set; }

        public string IDNum { get; set; }

        public DateTime AttendTime { get; set; }

        public string AttendWay { get; set; }

        public string Direction { get; set; }

        public string Photo { get; set; }

        public string Channel { get; set; }

        public string Lon { get; set; }

        public string Lat { get; set; }
    }

    public static class ImageExtensions
    {
        /// <summary>
        /// Where the host serves stored images; set by the host.
        /// </summary>
        public static Uri ImageBaseUri { get; set; }

        /// <summary>
        /// An absolute URL stays; a stored relative path is made absolute against ImageBaseUri; blank gives null.
        /// </summary>
        public static string ImageAbsoluteUri(this string path)
        {
            if (!path.HasVal())
            {
                return null;
            }
            if (path.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || path.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                return path;
            }
            return new Uri(ImageBaseUri, path).ToString();
        }
    }
}
