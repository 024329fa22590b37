/*
 * Maps this system's project, personnel, salary and attendance records onto the request models of
 * the upstream platform registered under the GZ provider name, mostly turning enums, flags and
 * numbers into the fixed text labels that platform accepts. Each public push method builds its
 * request and sends it through RequestServerCommon, RequestServer and RequestServerAsync on a
 * named HttpClient carrying the key and secret from AuthInfo. It then writes the returned result
 * to every pushed item through SyncWriteResult. Personnel and salary records whose corp type is
 * outside the known range take the general contractor parsed from AuthInfo.OrgOutId. Attendance
 * first looks the person up upstream, through a cache.
 */
using VelraTro.CAP;
using VelraTro.Model;
using VelraTro.Security.Model;
using VelraTro.Security.Model.Labor;
using VelraTro.Security.Upstream.GZ.Model;
using VelraTro.Security.Upstream.GZ.Request;
using VelraTro.Security.Upstream.GZ.Response;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace VelraTro.Security.Upstream.GZ
{
    /// <summary>
    /// 实名制服务（贵州省）
    /// </summary>
    [Description("贵州省劳动用工大数据综合服务平台"), Provider(ProviderName)]
    public partial class RealNameService : BaseRealNameService
    {
        /// <summary>
        /// Serves as the Provider attribute value, as the name of the HttpClient requested from the
        /// factory, and as a segment of the person-lookup cache key.
        /// </summary>
        internal const string ProviderName = "GZ";

        /// <summary>
        /// The placeholders are project id, team id and ID-card number, in that order; for project
        /// P1, team T2 and card X the key is VelraTro.Security.Upstream.GZ:Personne:P1:T2:X.
        /// </summary>
        private const string PersonnelCacheKeyFormat = "VelraTro.Security.Upstream." + ProviderName + ":Personne:{0}:{1}:{2}";

        private readonly IHttpClientFactory _clientFactory;
        /// <summary>
        /// Together with _logger, copied onto each request by SetRequestProject before the request
        /// is executed.
        /// </summary>
        private readonly IServiceProvider _service;        

        private readonly Microsoft.Extensions.Logging.ILogger _logger;        
        /// <summary>
        /// Holds person records found by GetProjectPersonInfoAsync, keyed by
        /// PersonnelCacheKeyFormat.
        /// </summary>
        private readonly Microsoft.Extensions.Caching.ICache _cache;

        /// <summary>
        /// Splits AuthInfo.OrgOutId into a general contractor code and name for
        /// GetGeneralContractor; built once in the constructor.
        /// </summary>
        private readonly Regex _regex;

        /// <summary>
        /// Sent as DepartureAffirmUrl for every person whose status is anything other than
        /// InService.
        /// </summary>
        private const string _departureAffirmUrl = "http://download.example/images/gz_settle.png";

        /// <summary>
        /// GetManageType keeps an admin's position name only when it appears in the list for that
        /// admin's corp type; these four lists are matched by exact, case-sensitive Contains.
        /// </summary>
        private readonly static string[] OrgGeneralContractorPositionNames = { "项目经理", "项目副经理", "项目总监", "项目工程师", "项目管理员", "施工员", "质量员", "安全员", "标准员", "材料员", "机械员", "劳务员", "资料员", "测量员", "试验员", "造价员", "质量负责人", "安全负责人", "技术负责人" };

        private readonly static string[] OrgOwnerPositionNames = { "项目总工程师", "项目经理", "工程经理", "项目技术负责人", "项目工程师" };

        private readonly static string[] OrgSupervisionPositionNames = { "总监理工程师", "副总监理工程师", "总监理工程师代表", "专业监理工程师", "监理工程师", "监理员", "安全监理工程师", "监理安全员", "其它" };

        private readonly static string[] OtherPositionNames = { "项目经理", "劳务员", "安全员", "生产经理", "技术负责人", "物资材料工程师", "其它" };

        /// <summary>
        /// When an account's BankCode is one of these values, GetBankName and GetBankCode report
        /// the child bank's name or code instead of the account's own.
        /// </summary>
        private readonly long[] BankParents = new long[] { 313, 314, 317, 320, 401, 402, 3130000, 3140000, 3170000, 3200000, 4010000, 4020000, };

        /// <summary>
        /// Backing field for JsonSettings; stays null until the property is first read.
        /// </summary>
        private static Newtonsoft.Json.JsonSerializerSettings _jsonSettings = null;

        /// <summary>
        /// Passes the publisher, environment and logger factory to the base class and keeps a
        /// logger typed for this class.
        /// </summary>
        public RealNameService(
            IHttpClientFactory clientFactory,
            IServiceProvider service,
            ICapPublisher capPublisher,
            IWebHostEnvironment env,
            Microsoft.Extensions.Caching.ICache cache,
            ILoggerFactory loggerFactory
            )
            : base(capPublisher, env, loggerFactory)
        {
            this._cache = cache;
            this._clientFactory = clientFactory;
            this._service = service;
            this._logger = loggerFactory.CreateLogger<RealNameService>();
            // The whole string must match: the code is one or more word characters and the name is
            // everything after the first colon, with no further colon. A:Name One gives code A and
            // name Name One; A:B:C does not match, so GetGeneralContractor returns null.
            this._regex = new Regex("^(?<code>\\w+):(?<name>[^:]+)$");
        }

        /// <summary>
        /// Built on first read and then reused by every HTTP call and by the JSON round trip in
        /// SetPerAttendInfoRequestAsync: unknown JSON members are ignored, null properties are left
        /// out of the output, and dates are read as local time and pass through
        /// JsonDateTimeConverter.
        /// </summary>
        private static JsonSerializerSettings JsonSettings
        {
            get
            {
                if (_jsonSettings is null)
                {
                    JsonSerializerSettings settings = new JsonSerializerSettings()
                    {
                        Formatting = Formatting.None,
                        TypeNameHandling = TypeNameHandling.None,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        DateTimeZoneHandling = DateTimeZoneHandling.Local,
                        NullValueHandling = NullValueHandling.Ignore,
                    };

                    settings.Converters.Add(new JsonDateTimeConverter());
                    _jsonSettings = settings;
                }
                return _jsonSettings;
            }
        }

        /// <summary>
        /// Builds one ProjectItem per input project, sends all of them in a single request, and
        /// writes that one result to each project and to each of its corps.
        /// </summary>
        public override async Task<bool> PushProjectAsync(IEnumerable<PushProjectRequest> request, AuthInfo auth, CancellationToken cancellationToken = default)
        {
            UpstreamResultMessage result = await RequestServerCommon(new ProjectInfoRequest(request.Select(item =>
            {
                // Several fields are constants rather than input: GovInvest is always the text for
                // false and IsRegistered is fixed. Money values use two decimals and coordinates
                // eight, so a Lng of 106.7 becomes 106.70000000.
                ProjectItem projectItem = new ProjectItem
                {
                    Project = new Request.Project
                    {
                        ProjectId = item.Id.ToString().Value(),
                        ProjectName = item.Name.Value(),
                        PermitNumber = item.BuilderLicenseNum.Value(),
                        Description = item.Description.Value(),
                        Category = item.Type.GetProjectTypeName().Value(),
                        GovInvest = false.GetBooleanText(),
                        IsRegistered = "是",
                        PrjectPlanNum = item.PrjPlanNum.Value(),
                        BuildPlanNum = item.BuildPlanNum.Value(),
                        Invest = item.Invest.ToString("F2").Value(),
                        BuildingArea = item.BuildingArea.ToString().Value(),
                        ProjectAddress = item.District.ToString().Value(),
                        ProjectDetailedAddress = item.Address.Value(),
                        BidNum = item.Section.Value(),
                        Lon = item.Lng.ToString("F8").Value(),
                        Lat = item.Lat.ToString("F8").Value(),
                        Status = item.PrjStatus.GetProjectStatusName().Value(),
                        ContractNo = item.ContractNum.Value(),
                        ContractSigningDate = item.ContractSigningDate.ToString("yyyy-MM-dd").Value(),
                        ContractPrice = item.ContractPrice.ToString("F2").Value(),
                        StartDate = item.StartDate.ToString("yyyy-MM-dd").Value(),
                        CompleteDate = item.CompleteDate.ToString("yyyy-MM-dd").Value(),
                        LinkPersonName = item.LinkMan.Value(),
                        LinkPersonPhone = item.LinkPhone.Value(),
                        ProjectScale = item.PrjSize.GetProjectSizeName().Value(),
                        SubordinateDepartments = item.Department.Value(),
                        IsInsurance = item.IsInsurance.GetBooleanText(),
                        InsuranceNum = item.InsuranceNum.Value(),
                        SecurityPayments = item.SecurityPayments.ToString("F2").Value(),
                        SecurityPaymentsType = GetSecurityPaymentsType(item.SecurityPaymentsType),
                        SecurityPaymentsExemptUrl = item.SecurityPaymentsAttachment.ImageAbsoluteUri().Value(),
                        LabourSpecialName = item.LabourName.Value(),
                        LabourSpecialIdCard = item.LabourIdCard.Value(),
                        LabourSpecialPhone = item.LabourPhone.Value(),
                        PayDate = item.PayDate.ToString().Value(),
                        SafeguardCertificateUrl = item.SafeguardCertificate.ImageAbsoluteUri().Value()
                    }
                };

                // The wage account is attached only when the project has salary account data. Its
                // balance is always sent as 0.00, and its bank name goes through GetBankName,
                // which uses the child bank's name for listed parent codes.
                if (item.Salary.HasVal())
                {
                    projectItem.WageAccount = new WageAccount
                    {
                        AccountName = item.Salary.AccountName.Value(),
                        AccountType = item.Salary.AccountType.Value(),
                        SpecialAccountType = item.Salary.AccountCategory.Value(),
                        SalaryPayChannel = item.Salary.DistributionChannel.Value(),
                        AccountNo = item.Salary.BankCardNum.Value(),
                        Bank = GetBankName(item.Salary),
                        BankName = item.Salary.BranchName.Value(),
                        AccountBalance = "0.00",
                    };
                }

                // Each corp fills one slot chosen by its type, so a second corp of the same type
                // replaces the first. A corp whose type is none of the five cases is left out of
                // the payload, but it still has the result written to it below.
                if (item.Corps.HasVal())
                {
                    foreach (ProjectCorp corp in item.Corps)
                    {
                        // RegisteredCapital is multiplied by 10000 before formatting, so 50
                        // becomes 500000.00. The laborer-person fields repeat the legal
                        // representative's name, ID card and office phone, PostalCode is fixed,
                        // and DepartureDate stays null when the exit date is empty.
                        OrgDesign org = new OrgDesign
                        {
                            ProjectManager = corp.PMName.Value(),
                            ProjectManagerPhone = corp.PMPhone.Value(),
                            ProjectManagerIdCardNum = corp.PMIdCard.Value(),
                            ApproachDate = corp.EntryTime.ToString("yyyy-MM-dd HH:mm:ss").Value(),
                            DepartureDate = corp.ExitTime.Date.HasVal() ? corp.ExitTime.ToString("yyyy-MM-dd HH:mm:ss") : null,
                            OrgCreditCode = corp.CorpCode.Value(),
                            OrgName = corp.CorpName.Value(),
                            LegalPersonName = corp.LegalRepresentative.Value(),
                            LegalPersonIdCard = corp.LegalPersonIdCard.Value(),
                            LegalPersonPhone = corp.OfficePhone.Value(),
                            OrgType = corp.Category.Value(),
                            RegisterCapital = (corp.RegisteredCapital * 10000m).ToString("F2").Value(),
                            RegisterDate = corp.FoundedDate.ToString("yyyy-MM-dd").Value(),
                            RegisterAddressCode = corp.District.ToString().Value(),
                            PostalCode = "000000",
                            RegisterAddress = corp.Address.Value(),
                            LaborerPersonName = corp.LegalRepresentative.Value(),
                            LaborerPersonIdCard = corp.LegalPersonIdCard.Value(),
                            LaborerPersonPhone = corp.OfficePhone.Value(),
                            ContactPerson = corp.LinkMan.Value(),
                            ContactPersonPhone = corp.LinkPhone.Value(),
                            OfficeAddress = corp.Address.Value(),
                            RegistDate = corp.FoundedDate.ToString("yyyy-MM-dd").Value(),
                            WebSite = corp.WebSite.Value(),
                            Email = corp.Email.Value(),
                        };

                        switch (corp.CorpType)
                        {
                            case CorpType.OrgSupervision:
                                projectItem.OrgSupervision = org;
                                break;
                            case CorpType.OrgOwner:
                                projectItem.OrgOwner = org;
                                break;
                            case CorpType.OrgGeneralContractor:
                                projectItem.OrgGeneralContractor = org;
                                break;
                            case CorpType.OrgSurvey:
                                projectItem.OrgSurvey = org;
                                break;
                            case CorpType.OrgDesign:
                                projectItem.OrgDesign = org;
                                break;
                        }
                    }
                }

                return projectItem;
            })), auth);

            // Results are written only after the single request returns, so every project and corp
            // shares the same upstream result.
            if (request.HasVal())
            {
                foreach (PushProjectRequest item in request)
                {
                    if (item.HasVal())
                    {
                        await SyncWriteResult(result, item);
                        if (item.Corps.HasVal())
                        {
                            foreach (ProjectCorp subItem in item.Corps)
                            {
                                await SyncWriteResult(result, subItem);
                            }
                        }
                    }
                }
            }

            // A missing result counts as failure.
            return result.HasVal() && result.IsSuccessful;
        }

        /// <summary>
        /// Attendance is sent only when AuthInfo.OrgOutId is set; otherwise the preset failure
        /// below is what gets recorded and returned.
        /// </summary>
        public override async Task<bool> PushAttendAsync(AttendanceItem item, AuthInfo auth, CancellationToken cancellationToken = default)
        {
            // Preset failure with code 00001, which is kept whenever no request is made.
            UpstreamResult result = new UpstreamResult
            {
                Code = "00001",
                Message = "考勤数据不能为空",
                IsSuccessful = false
            };

            if (!string.IsNullOrWhiteSpace(auth.OrgOutId))
            {
                PerAttendInfoRequest request = await SetPerAttendInfoRequestAsync(item, auth);

                result = await RequestServerCommon(request, auth);
            }

            // The item receives whichever result applies, the preset failure or the upstream
            // answer, before the success flag is returned.
            await SyncWriteResult(result, item);

            return result.IsSuccessful;
        }

        /// <summary>
        /// Maps each salary record to a ProvideSalaryItem, sends the items in batches of at most
        /// 100, and writes the last batch result to every item.
        /// </summary>
        public override async Task<bool> PushSalaryAsync(IEnumerable<PushSalaryRequest> request, AuthInfo auth, CancellationToken cancellationToken = default)
        {
            ProvideSalaryInfoRequest current = new ProvideSalaryInfoRequest(request.Select(item =>
            {
                // The organisation defaults to the personnel's own corp. It is replaced by the
                // general contractor from AuthInfo only when the corp type lies outside
                // OrgSupervision through OrgDesign and OrgOutId parses; if it doesn't parse, the
                // personnel's own code and name stay.
                string generalContractorCode = item.Personnel.CorpCode;
                string generalContractorName = item.Personnel.CorpName;
                if (item.Personnel.CorpType < CorpType.OrgSupervision || item.Personnel.CorpType > CorpType.OrgDesign)
                {
                    KeyValue<string, string> corp = GetGeneralContractor(auth);
                    if (corp.HasVal())
                    {
                        generalContractorCode = corp.Key;
                        generalContractorName = corp.Value;
                    }
                }

                // PayMonth uses yyyyMM, a six-digit year and month, and SettlementAmount and
                // IsBackPay are fixed. PaySalaryAction is created only when the account type,
                // trimmed, equals 专户, and then carries item.OutId as its batch number. OrgName
                // uses the personnel's corp only with a CorpCode and a known corp type.
                return new ProvideSalaryItem
                {
                    Id = item.Id,
                    SyncId = item.SyncId,
                    PaySalary = new PaySalary()
                    {
                        ActualAmount = item.PaySalary.ActuallyPaidSalary.ToString("F2").Value(),
                        TotalPayAmount = item.PaySalary.SalariesPayable.ToString("F2").Value(),
                        IsBackPay = false.GetBooleanText(),
                        BalanceDate = item.PaySalary.PayDate.ToString("yyyy-MM-dd").Value(),
                        PayMonth = item.PaySalary.Month.ToString("yyyyMM").Value(),
                        SettlementAmount = "1",
                        FinancialMark = item.PaySalary.IsFinancial ? "已确认" : "未确认",
                        PersonalMark = item.PaySalary.IsPersonal ? "已核对" : "未核对"
                    },
                    PaySalaryAction = item.SalaryAccount.HasVal() && item.SalaryAccount.AccountType.HasVal() && item.SalaryAccount.AccountType.Trim().Equals("专户") ? new PaySalaryAction
                    {
                        SubmitBatchNo = item.OutId,
                        SubmitApply = "true",
                        ExtFieldOne = item.SalaryAccount.BankExtFieldOne.Value(),
                        ExtFieldTwo = item.SalaryAccount.BankExtFieldTwo.Value(),
                    } : null,
                    WageAccount = new WageAccount()
                    {
                        Bank = GetBankName(item.SalaryAccount),
                        AccountName = item.SalaryAccount?.AccountName.Value(),
                        AccountType = item.SalaryAccount?.AccountType.Value(),
                        SpecialAccountType = item.SalaryAccount?.AccountCategory.Value(),
                        SalaryPayChannel = item.SalaryAccount?.DistributionChannel.Value(),
                        AccountNo = item.SalaryAccount?.BankCardNum.Value(),
                        BankName = item.SalaryAccount?.BranchName.Value(),
                    },
                    ProjectPersonInfo = new ProjectPersonInfo()
                    {
                        ProjectId = item.Personnel.ProjectId.Value(),
                        ProjectName = item.Personnel.ProjectName.Value(),
                        OrgName = (item.Personnel.HasVal() && item.Personnel.CorpCode.HasVal() && HasCorpType(item.Personnel) ? item.Personnel.CorpName : generalContractorName).Value(),
                        OrgCreditCode = (item.Personnel.HasVal() && item.Personnel.CorpCode.HasVal() && HasCorpType(item.Personnel) ? item.Personnel.CorpCode : generalContractorCode).Value(),
                        PayrollBank = GetBankName(item.Personnel),
                        PayRollBankName = item.Personnel.BankBranch.Value(),
                        PayRollBankCardNum = item.Personnel.BankCardNum.Value(),
                        WageApprovedWay = SalaryWayToWageApprovedWay(item.Personnel.SalaryWay),
                        WageCriterion = item.Personnel.SalaryAmount.ToString("F2"),
                        TeamId = item.Personnel.TeamId.Value(),
                        TeamName = item.Personnel.TeamName.Value(),
                        Name = item.Personnel.Name.Value(),
                        IdCard = item.Personnel.IDNum?.ToUpper().Value(),
                    },
                    ProviderName = item.ProviderName,
                    OutId = item.OutId,
                };
            }));

            UpstreamResult result = null;
            string outId = string.Empty;
            // Up to 100 items go in one request, and this includes an empty list. Larger lists are
            // sent in slices of 100, so 250 items go out as 100, 100 and 50. Each batch is stamped
            // with a fresh 32-character hexadecimal id from Guid format N.
            if (current.Count <= 100)
            {
                outId = Guid.NewGuid().ToString("N");
                current.SetOutId(outId);
                result = await RequestServerCommon(current, auth);
            }
            else
            {
                for (int i = 0, length = 100; i < current.Count; i += length)
                {
                    IEnumerable<ProvideSalaryItem> data = current.Skip(i).Take(length);

                    if (data.HasVal())
                    {
                        outId = Guid.NewGuid().ToString("N");
                        ProvideSalaryInfoRequest model = new ProvideSalaryInfoRequest(data);

                        model.SetOutId(outId);

                        result = await RequestServerCommon(model, auth);

                        // A failed batch stops the loop, so later batches are never sent and
                        // result keeps that failure.
                        if (!result.IsSuccessful)
                        {
                            break;
                        }
                    }
                }
            }

            // Every item, including those in batches sent before a failure, is written with the
            // single result held last.
            if (current.HasVal())
            {
                foreach (ProvideSalaryItem item in current)
                {
                    await SyncWriteResult(result, item);
                }
            }

            return result.IsSuccessful;
        }

        /// <summary>
        /// Sends the employee records, then the project-person records, then the contract records
        /// that AddPersonnelItem builds; true only when every request sent succeeded.
        /// </summary>
        public override async Task<bool> PushPersonnelAsync(IEnumerable<PushPersonnelRequest> request, AuthInfo auth, CancellationToken cancellationToken = default)
        {
            EmployeeRequest employeeRequest = new EmployeeRequest();
            ProjectPersonInfoRequest personRequest = new ProjectPersonInfoRequest();
            ContractInfoRequest contractRequest = new ContractInfoRequest();
            // Each input adds one project-person item, plus an employee item for admins and a
            // contract item when a contract is present.
            foreach (PushPersonnelRequest item in request)
            {
                AddPersonnelItem(item, employeeRequest, personRequest, contractRequest, auth);
            }

            // A failure in one send does not skip the later ones; all three are attempted before
            // their results are combined.
            bool employeeSuccessful = await PushItemsAsync(employeeRequest, item => item.Employee, auth);
            bool personSuccessful = await PushItemsAsync(personRequest, item => item.ProjectPersonInfo, auth);
            bool contractSuccessful = await PushItemsAsync(contractRequest, item => item.ContractInfo, auth);

            return employeeSuccessful && personSuccessful && contractSuccessful;
        }

        /// <summary>
        /// Sends a request that has items and records its result for each of them; an empty
        /// request is not sent and counts as successful.
        /// </summary>
        private async Task<bool> PushItemsAsync<TItem>(BaseIEnumerableRequest<TItem> request, Func<TItem, ISyncItem> syncItem, AuthInfo auth)
        {
            if (!request.HasVal())
            {
                return true;
            }

            UpstreamResultMessage result = await RequestServerCommon(request, auth);
            // syncItem picks the record inside each wrapper that receives the result, such as the
            // Employee inside an EmployeeItem.
            foreach (TItem item in request)
            {
                await SyncWriteResult(result, syncItem(item));
            }

            return result.IsSuccessful;
        }

        /// <summary>
        /// Fills the three requests from one personnel record, with the same organisation,
        /// education and team data in each record it creates. It changes the input: an Off person
        /// with no exit time gets today's date, and the team name may be prefixed.
        /// </summary>
        private void AddPersonnelItem(PushPersonnelRequest item, EmployeeRequest employeeRequest, ProjectPersonInfoRequest personRequest, ContractInfoRequest contractRequest, AuthInfo auth)
        {
            string generalContractorCode = item.CorpCode;
            string generalContractorName = item.CorpName;
            string educationalLevel = "其他";
            string education = "不限";
            // This runs before any record is built, so the filled-in exit time reaches the
            // ExitDate of both person records.
            if (item.Status == PersonnelStatus.Off && item.ExitTime.IsEmpty())
            {
                item.ExitTime = DateTime.Today;
            }
            // Same fallback as in PushSalaryAsync: only corp types outside OrgSupervision through
            // OrgDesign take the general contractor parsed from OrgOutId.
            if (item.CorpType < CorpType.OrgSupervision || item.CorpType > CorpType.OrgDesign)
            {
                KeyValue<string, string> corp = GetGeneralContractor(auth);
                if (corp.HasVal())
                {
                    generalContractorCode = corp.Key;
                    generalContractorName = corp.Value;
                }
            }
            // Each known level sets a degree label and an education label together; any other
            // value keeps the same pair as the initial values.
            switch (item.EducationalLevel)
            {
                case Education.Primary:
                    educationalLevel = "专科以下学历";
                    education = "小学";
                    break;
                case Education.Junior:
                    educationalLevel = "专科以下学历";
                    education = "初级中学";
                    break;
                case Education.High:
                    educationalLevel = "高中";
                    education = "普通高中";
                    break;
                case Education.Techni:
                    educationalLevel = "中专";
                    education = "中等专科";
                    break;
                case Education.Junio:
                    educationalLevel = "大专";
                    education = "大学专科";
                    break;
                case Education.Bachelo:
                    educationalLevel = "本科";
                    education = "大学本科";
                    break;
                case Education.Master:
                    educationalLevel = "硕士";
                    education = "硕士";
                    break;
                case Education.Doctor:
                    educationalLevel = "博士";
                    education = "博士";
                    break;
                default:
                    educationalLevel = "其他";
                    education = "不限";
                    break;
            }
            // Team names are prefixed with the corp name, where there is one, unless they already
            // start with it, compared case-insensitively. This also changes the caller's Team
            // object in place.
            if (item.Team.HasVal() && item.CorpName.HasVal() && !item.Team.Name.StartsWith(item.CorpName, StringComparison.OrdinalIgnoreCase))
            {
                item.Team.Name = item.CorpName + item.Team.Name;
            }

            // Only admins get an employee record; workers and other identity types go straight to
            // the project-person record.
            if (item.IdentityType == PersonnelIdentityType.Admin)
            {
                // OrgName and OrgCreditCode come from the record's own corp only when it has a
                // corp name and a known corp type. The head portrait uses the mugshot when present
                // and the ID-card photo otherwise, and PostType comes from keyword matching on the
                // position name.
                EmployeeItem employeeItem = new EmployeeItem()
                {
                    Employee = new Employee()
                    {
                        SyncId = item.SyncId,
                        Id = item.Id,
                        OrgName = (item.CorpName.HasVal() && HasCorpType(item) ? item.CorpName : generalContractorName).Value(),
                        OrgCreditCode = (item.CorpName.HasVal() && HasCorpType(item) ? item.CorpCode : generalContractorCode).Value(),
                        PostType = PositionNameToPostType(item.PositionName.Value()),
                        StartWorkDate = item.EntryTime.ToString("yyyy-MM-dd").Value(),
                        WhetherOnJob = item.Status == PersonnelStatus.InService ? "在职" : "离职",
                        Name = item.IDCard.Name.Value(),
                        IdCard = item.IDCard.IDNum.ToUpper().Value(),
                        Gender = item.IDCard.Gender.GetText().Value(),
                        Academicdegree = educationalLevel.Value(),
                        Education = education.Value(),
                        DateOfBirth = item.IDCard.Birth.ToString("yyyy-MM-dd").Value(),
                        HeadPortrait = (item.Mugshot.HasVal() ? item.Mugshot.ImageAbsoluteUri() : item.IDCard.Photograph.ImageAbsoluteUri()).Value(),
                        Nation = item.IDCard.Nation.ToChinese().Value(),
                        Address = item.IDCard.Address.Value(),
                        Phone = item.PhoneNum.Value(),
                        EmergencyContactName = item.EmergencyContact.Value(),
                        EmergencyContactPhone = item.EmergencyContactPhone.Value(),
                        PoliticalFace = item.PoliticalStatus.GetText().Value(),
                        IssuingAuthority = item.IDCard.Authority.Value(),
                        ProviderName = item.ProviderName,
                        OutId = item.OutId,
                    },
                    Team = item.Team
                };

                employeeRequest.Add(employeeItem);
            }
            // Shared by the project-person and contract records: workers report their position
            // name as work type, and everyone else gets a fixed management label.
            string workType = item.IdentityType == PersonnelIdentityType.Worker ? item.PositionName.Value() : "管理人员";
            {
                // Entry, exit, team approach and team departure times are sent with seconds, or as
                // null when their date is empty. WhetherOnJob and WhetherOnDuty both reflect only
                // whether the status is InService.
                ProjectPersonItem personItem = new ProjectPersonItem()
                {
                    ProjectPersonInfo = new ProjectPersonInfo
                    {
                        Id = item.Id,
                        SyncId = item.SyncId,
                        OrgName = (item.CorpName.HasVal() && HasCorpType(item) ? item.CorpName : generalContractorName).Value(),
                        OrgCreditCode = (item.CorpName.HasVal() && HasCorpType(item) ? item.CorpCode : generalContractorCode).Value(),
                        ProjectId = item.ProjectId.Value(),
                        ProjectName = item.ProjectName.Value(),
                        TeamCaptain = item.IsTeamLeader.GetBooleanText(),
                        WorkType = workType,
                        ManageType = GetManageType(item),
                        EntryDate = item.EntryTime.Date.HasVal() ? item.EntryTime.ToString("yyyy-MM-dd HH:mm:ss").Value() : null,
                        ExitDate = item.ExitTime.Date.HasVal() ? item.ExitTime.ToString("yyyy-MM-dd HH:mm:ss").Value() : null,
                        PayrollBank = GetBankName(item.Salary),
                        PayRollBankName = item.Salary.BankBranch.Value(),
                        PayRollBankCardNum = item.Salary.BankCardNum.Value(),
                        HasContract = item.Constract.HasVal().GetBooleanText(),
                        HasWorkInsurance = item.HasWorkInsurance.GetBooleanText(),
                        HasAccidentInsurance = item.HasAccidentInsurance.GetBooleanText(),
                        MiurInsurance = item.HasMedicareInsurance.GetBooleanText(),
                        EndowmentInsurance = item.HasEndowmentInsurance.GetBooleanText(),
                        WageApprovedWay = SalaryWayToWageApprovedWay(item.Salary.SalaryWay),
                        WageCriterion = item.Salary.SalaryAmount.ToString("F2"),
                        WhetherOnJob = (item.Status == PersonnelStatus.InService).GetBooleanText(),
                        WhetherOnDuty = (item.Status == PersonnelStatus.InService).GetBooleanText(),
                        TeamId = item.Team?.Id.ToString().Value(),
                        TeamName = item.Team?.Name.Value(),
                        ApproachDate = item.Team.HasVal() && item.Team.EntryTime.Date.HasVal() ? item.Team.EntryTime.ToString("yyyy-MM-dd HH:mm:ss").Value() : null,
                        DepartureDate = item.Team.HasVal() && item.Team.ExitTime.Date.HasVal() ? item.Team.ExitTime.ToString("yyyy-MM-dd HH:mm:ss") : null,
                        DepartureAffirmUrl = item.Status != PersonnelStatus.InService ? _departureAffirmUrl : null,
                        LeaderName = item.Team?.TeamLeaderName.Value(),
                        LeaderPhone = item.Team?.TeamLeaderPhone.Value(),
                        LeaderIdCardNum = item.Team?.TeamLeaderIDNum?.ToUpper().Value(),
                        PrincipalName = item.Team?.BossName.Value(),
                        PrincipalPhone = item.Team?.BossPhone.Value(),
                        PrincipalIdCard = item.Team?.BossIdCardId?.ToUpper().Value(),
                        Name = item.IDCard.Name.Value(),
                        IdCard = item.IDCard.IDNum.ToUpper().Value(),
                        Gender = item.IDCard.Gender.GetText().Value(),
                        Academicdegree = educationalLevel.Value(),
                        Education = education.Value(),
                        DateOfBirth = item.IDCard.Birth.ToString("yyyy-MM-dd").Value(),
                        HeadPortrait = (item.Mugshot.HasVal() ? item.Mugshot.ImageAbsoluteUri() : item.IDCard.Photograph.ImageAbsoluteUri()).Value(),
                        Nation = item.IDCard.Nation.ToChinese().Value(),
                        Address = item.IDCard.Address.Value(),
                        Phone = item.PhoneNum.Value(),
                        EmergencyContactName = item.EmergencyContact.Value(),
                        EmergencyContactPhone = item.EmergencyContactPhone.Value(),
                        PoliticalFace = item.PoliticalStatus.GetText().Value(),
                        IssuingAuthority = item.IDCard.Authority.Value(),
                        ProviderName = item.ProviderName,
                        OutId = item.OutId,
                    },
                    Team = item.Team
                };

                personRequest.Add(personItem);
            }
            // The contract record is built only when a contract is attached; HasContract in the
            // person record above reflects the same check.
            if (item.Constract.HasVal())
            {
                Constract constract = item.Constract;
                string code = constract.Num.Value();
                // Codes shorter than two characters on an Off person get a fixed prefix: 7 becomes
                // YTC7, while 12 or an empty code stays as it is.
                if (code.HasVal() && code.Length < 2 && item.Status == PersonnelStatus.Off)
                {
                    code = "YTC" + code;
                }

                // Role and LaborContractType depend only on whether the person is a worker.
                // Picture paths that have a value become absolute URIs joined with commas, and
                // ContractAppendix is null when there are no pictures. The nested
                // ProjectPersonInfo repeats the project-person fields built above.
                ContractInfoItem model = new ContractInfoItem
                {
                    ContractInfo = new ContractInfo
                    {
                        Id = constract.Id,
                        SyncId = constract.SyncId,
                        ContractCode = code,
                        Role = item.IdentityType == PersonnelIdentityType.Worker ? "务工人员" : "管理人员",
                        LaborContractType = item.IdentityType == PersonnelIdentityType.Worker ? "以完成一定工作为期限的合同" : "固定期限合同",
                        ContractValidDate = constract.DateOfContract.ToString("yyyy-MM-dd"),
                        ContractInvalidDate = constract.ValidityPeriod.ToString("yyyy-MM-dd"),
                        ContractType = "纸质合同",
                        ContractAppendix = constract.ContractPictures.HasVal() ? string.Join(',', from path in constract.ContractPictures where path.HasVal() select path.ImageAbsoluteUri().Value()) : null,
                        ProviderName = constract.ProviderName,
                        OutId = constract.OutId,
                    },
                    ProjectPersonInfo = new ProjectPersonInfo
                    {
                        Id = item.Id,
                        SyncId = item.SyncId,
                        OrgName = (item.CorpName.HasVal() && HasCorpType(item) ? item.CorpName : generalContractorName).Value(),
                        OrgCreditCode = (item.CorpName.HasVal() && HasCorpType(item) ? item.CorpCode : generalContractorCode).Value(),
                        ProjectId = item.ProjectId.Value(),
                        ProjectName = item.ProjectName.Value(),
                        TeamCaptain = item.IsTeamLeader.GetBooleanText(),
                        WorkType = workType,
                        ManageType = GetManageType(item),
                        EntryDate = item.EntryTime.Date.HasVal() ? item.EntryTime.ToString("yyyy-MM-dd HH:mm:ss").Value() : null,
                        ExitDate = item.ExitTime.Date.HasVal() ? item.ExitTime.ToString("yyyy-MM-dd HH:mm:ss").Value() : null,
                        PayrollBank = GetBankName(item.Salary),
                        PayRollBankName = item.Salary.BankBranch.Value(),
                        PayRollBankCardNum = item.Salary.BankCardNum.Value(),
                        HasContract = constract.HasVal().GetBooleanText(),
                        HasWorkInsurance = item.HasWorkInsurance.GetBooleanText(),
                        HasAccidentInsurance = item.HasAccidentInsurance.GetBooleanText(),
                        MiurInsurance = item.HasMedicareInsurance.GetBooleanText(),
                        EndowmentInsurance = item.HasEndowmentInsurance.GetBooleanText(),
                        WageApprovedWay = SalaryWayToWageApprovedWay(item.Salary.SalaryWay),
                        WageCriterion = item.Salary.SalaryAmount.ToString("F2"),
                        WhetherOnJob = (item.Status == PersonnelStatus.InService).GetBooleanText(),
                        WhetherOnDuty = (item.Status == PersonnelStatus.InService).GetBooleanText(),
                        TeamId = item.Team?.Id.ToString().Value(),
                        TeamName = item.Team?.Name.Value(),
                        ApproachDate = item.Team.HasVal() && item.Team.EntryTime.Date.HasVal() ? item.Team.EntryTime.ToString("yyyy-MM-dd HH:mm:ss").Value() : null,
                        DepartureDate = item.Team.HasVal() && item.Team.ExitTime.Date.HasVal() ? item.Team.ExitTime.ToString("yyyy-MM-dd HH:mm:ss") : null,
                        DepartureAffirmUrl = item.Status != PersonnelStatus.InService ? _departureAffirmUrl : null,
                        LeaderName = item.Team?.TeamLeaderName.Value(),
                        LeaderPhone = item.Team?.TeamLeaderPhone.Value(),
                        LeaderIdCardNum = item.Team?.TeamLeaderIDNum?.ToUpper().Value(),
                        PrincipalName = item.Team?.BossName.Value(),
                        PrincipalPhone = item.Team?.BossPhone.Value(),
                        PrincipalIdCard = item.Team?.BossIdCardId?.ToUpper().Value(),
                        Name = item.IDCard.Name.Value(),
                        IdCard = item.IDCard.IDNum?.ToUpper().Value(),
                        Gender = item.IDCard.Gender.GetText().Value(),
                        Academicdegree = educationalLevel.Value(),
                        Education = education.Value(),
                        DateOfBirth = item.IDCard.Birth.ToString("yyyy-MM-dd").Value(),
                        HeadPortrait = (item.Mugshot.HasVal() ? item.Mugshot.ImageAbsoluteUri() : item.IDCard.Photograph.ImageAbsoluteUri()).Value(),
                        Nation = item.IDCard.Nation.ToChinese().Value(),
                        Address = item.IDCard.Address.Value(),
                        Phone = item.PhoneNum.Value(),
                        EmergencyContactName = item.EmergencyContact.Value(),
                        EmergencyContactPhone = item.EmergencyContactPhone.Value(),
                        PoliticalFace = item.PoliticalStatus.GetText().Value(),
                        IssuingAuthority = item.IDCard.Authority.Value(),
                        ProviderName = item.ProviderName,
                        OutId = item.OutId,
                    }
                };

                contractRequest.Add(model);
            }
        }

        /// <summary>
        /// The single send point for the push methods; it passes the request to RequestServer
        /// unchanged.
        /// </summary>
        private Task<UpstreamResultMessage> RequestServerCommon<TRequest>(TRequest request, AuthInfo auth) where TRequest : RequestBase
        {
            return RequestServer(request, auth);
        }

        /// <summary>
        /// Looks the person up on the platform and pairs the attendance record with the record
        /// found; a person the platform doesn't know goes without one.
        /// </summary>
        private async Task<PerAttendInfoRequest> SetPerAttendInfoRequestAsync(AttendanceItem item, AuthInfo auth)
        {
            // The ID number is upper-cased here, so the lookup and its cache key treat lower-case
            // and upper-case forms alike.
            ProjectPersonInfoItem projectPerson = await GetProjectPersonInfoAsync(new GetProjectPersonInfoRequest
            {
                ProjectId = item.ProjectId,
                TeamId = item.TeamId,
                IdCard = item.IDNum?.ToUpper().Value(),
            }, auth);

            // The request always holds exactly one attendance item.
            return new PerAttendInfoRequest(new[]
            {
                new PerAttendItem
                {
                    AttendanceInfo = new AttendanceInfo
                    {
                        AttendTime = item.AttendTime.ToString("yyyy-MM-dd HH:mm:ss").Value(),
                        AttendWay = item.AttendWay.Value(),
                        Direction = item.Direction.Value(),
                        SwipeRecentPhotos = item.Photo.ImageAbsoluteUri().Value(),
                        Channel = item.Channel.Value(),
                        Lon = item.Lon.Value(),
                        Lat = item.Lat.Value(),
                    },
                    // The looked-up record and the request's record carry the same wire names.
                    ProjectPersonInfo = JsonConvert.DeserializeObject<ProjectPersonInfo>(JsonConvert.SerializeObject(projectPerson, JsonSettings), JsonSettings),
                }
            });
        }

        /// <summary>
        /// Reads the cache first and calls the platform only on a miss. Only a found person is
        /// stored, so a failed or empty lookup is retried on the next call; no expiry is passed to
        /// StoreAsync here.
        /// </summary>
        private async Task<ProjectPersonInfoItem> GetProjectPersonInfoAsync(GetProjectPersonInfoRequest request, AuthInfo auth)
        {
            string key = string.Format(PersonnelCacheKeyFormat, request.ProjectId, request.TeamId, request.IdCard);
            ProjectPersonInfoItem projectPerson = await _cache.RetrieveAsync<ProjectPersonInfoItem>(key);
            if (!projectPerson.HasVal())
            {
                GetProjectPersonInfoResponse projectPersonResult;
                // A new client is taken for each lookup, so the key and secret headers added to
                // its defaults do not pile up across calls.
                using (HttpClient client = _clientFactory.CreateClient(ProviderName))
                {
                    SetRequestProject(request, auth);
                    client.DefaultRequestHeaders.Add("key", auth.AppKey);
                    client.DefaultRequestHeaders.Add("secret", auth.AppSecret);
                    projectPersonResult = await client.ExecuteAsyc<GetProjectPersonInfoResponse>(request, JsonSettings, false);
                }
                if (projectPersonResult.HasVal() && projectPersonResult.IsSuccessful)
                {
                    // Only the first returned record is used.
                    projectPerson = projectPersonResult.FirstOrDefault()?.ProjectPerson;
                    if (projectPerson.HasVal())
                    {
                        await _cache.StoreAsync(key, projectPerson);
                    }
                }
            }

            return projectPerson;
        }

        #region 请求服务

        /// <summary>
        /// Must run before a request executes. new Uri throws when auth.EndPoint is null or is not
        /// an absolute URI.
        /// </summary>
        private void SetRequestProject(RequestBase request, AuthInfo auth)
        {
            request.EndPointBaseUri = new Uri(auth.EndPoint);
            request.Logger = _logger;
            request.Service = _service;
        }

        /// <summary>
        /// Headers are added to a freshly created client, so each call sends the key and secret of
        /// the AuthInfo it was given.
        /// </summary>
        private async Task<ResponseResult> RequestServerAsync<TRequest>(TRequest request, AuthInfo auth) where TRequest : RequestBase
        {
            ResponseResult result = null;
            using (HttpClient client = _clientFactory.CreateClient(ProviderName))
            {
                SetRequestProject(request, auth);
                client.DefaultRequestHeaders.Add("key", auth.AppKey);
                client.DefaultRequestHeaders.Add("secret", auth.AppSecret);
                result = await client.ExecuteAsyc<ResponseResult>(request, JsonSettings, false);
            }
            return result;
        }

        /// <summary>
        /// Sends the request and turns the platform's answer into the result recorded per item.
        /// </summary>
        private async Task<UpstreamResultMessage> RequestServer<TRequest>(TRequest request, AuthInfo auth) where TRequest : RequestBase
        {
            ResponseResult response = await RequestServerAsync(request, auth);
            // Copies the response's status code, message, error and success flag; nothing else
            // from the response is kept.
            return new UpstreamResultMessage
            {
                Code = response.StatusCode,
                Message = response.Message,
                Error = response.Error,
                IsSuccessful = response.IsSuccessful,
            };
        }
        #endregion

        /// <summary>
        /// Returns the code and name parsed from OrgOutId, or null when it is blank or does not
        /// match the pattern; callers then keep the record's own corp.
        /// </summary>
        private KeyValue<string, string> GetGeneralContractor(AuthInfo auth)
        {
            if (!string.IsNullOrWhiteSpace(auth.OrgOutId))
            {
                Match match = _regex.Match(auth.OrgOutId);
                if (match.Success)
                {
                    return new KeyValue
                    {
                        Key = match.Groups["code"].Value,
                        Value = match.Groups["name"].Value
                    };
                }
            }
            return null;
        }

        /// <summary>
        /// Relies on the declared order of CorpType: only values from OrgSupervision through
        /// OrgDesign, inclusive, count as known.
        /// </summary>
        private bool HasCorpType(BaseCorp corp)
        {
            return corp.CorpType >= CorpType.OrgSupervision && corp.CorpType <= CorpType.OrgDesign;
        }

        /// <summary>
        /// Checks substrings in a fixed order and the first hit wins, so a name containing both 施工
        /// and 安全 maps to 施工员. A non-empty name that matches nothing gets 标准员, and an empty or null
        /// name gives null.
        /// </summary>
        private string PositionNameToPostType(string name)
        {
            if (name.HasVal())
            {
                if (name.Contains("施工"))
                {
                    return "施工员";
                }
                if (name.Contains("质检") || name.Contains("质量"))
                {
                    return "质量员";
                }
                if (name.Contains("安全"))
                {
                    return "安全员";
                }
                if (name.Contains("材料"))
                {
                    return "材料员";
                }
                if (name.Contains("机械") || name.Contains("机管"))
                {
                    return "机械员";
                }
                if (name.Contains("劳务") || name.Contains("劳资"))
                {
                    return "劳务员";
                }
                if (name.Contains("资料"))
                {
                    return "资料员";
                }
                return "标准员";
            }
            return null;
        }

        /// <summary>
        /// Codes 1 to 5 map to their labels. Any other value, and any value HasVal rejects, gets
        /// the same label as code 3.
        /// </summary>
        private string GetSecurityPaymentsType(int type)
        {
            if (type.HasVal())
            {
                switch (type)
                {
                    case 1:
                        return "现金";
                    case 2:
                        return "保险保函";
                    case 3:
                        return "银行保函";
                    case 4:
                        return "免缴";
                    case 5:
                        return "业主缴";
                }
            }

            return "银行保函";
        }

        /// <summary>
        /// Normalises the wage unit: 天 and 日 give 天, 小时 and 时 give 小时, and 月 stays. Anything else,
        /// null included, gives 件.
        /// </summary>
        private string SalaryWayToWageApprovedWay(string way)
        {
            switch (way)
            {
                case "月":
                    return "月";
                case "天":
                case "日":
                    return "天";
                case "小时":
                case "时":
                    return "小时";
                default:
                    return "件";
            }
        }

        /// <summary>
        /// Uses the child bank's name when the account's BankCode is in BankParents and the
        /// account's own bank name otherwise; returns null when there is no account.
        /// </summary>
        private string GetBankName(SalaryAccount account)
        {
            if (account.HasVal())
            {
                if (BankParents.Contains(account.BankCode))
                {
                    return account.ChildBankName.Value();
                }
                else
                {
                    return account.BankName.Value();
                }
            }
            return null;
        }

        /// <summary>
        /// Chooses a name the same way as the SalaryAccount overload, then renames a few values to
        /// the labels the platform expects. Two exact names are replaced, and any name containing
        /// 农村信用社, or one further exact name, becomes a single combined label.
        /// </summary>
        private string GetBankName(PersonnelSalaryAccount account)
        {
            string name = null;
            if (account.HasVal())
            {
                if (BankParents.Contains(account.BankCode))
                {
                    name = account.ChildBankName.Value();
                }
                else
                {
                    name = account.BankName.Value();
                }
            }
            if (name.HasVal())
            {
                if (name == "光大银行")
                {
                    name = "中国光大银行";
                }
                if (name == "中国邮政储蓄银行")
                {
                    name = "中国邮政储蓄银行（代收付）";
                }
                if (name.Contains("农村信用社") || name == "北京农村商业银行")
                {
                    name = "农村信用社（含北京农村商业银行）、东莞农信";
                }
            }
            return name;
        }

        /// <summary>
        /// Same parent-code rule as GetBankName, but returns the code: the child code for listed
        /// parents, the account's own code otherwise, and 0 when there is no account.
        /// </summary>
        private long GetBankCode(SalaryAccount account)
        {
            if (account.HasVal())
            {
                if (BankParents.Contains(account.BankCode))
                {
                    return account.ChildBankCode;
                }
                else
                {
                    return account.BankCode;
                }
            }
            return 0;
        }

        /// <summary>
        /// Only admins get a manage type; for anyone else manageType is still null when Value is
        /// applied. An admin with an unknown corp type is treated as working for the general
        /// contractor.
        /// </summary>
        private string GetManageType(PushPersonnelRequest request)
        {
            string manageType = null;

            if (request.IdentityType == PersonnelIdentityType.Admin)
            {
                // OrgSurvey and OrgDesign fall to the default case and use the general list. In
                // each case a listed position is kept and any other gets that case's default, so a
                // general-contractor admin titled 施工员 keeps it, while one titled 经理助理 gets 项目管理员.
                switch (HasCorpType(request) ? request.CorpType : CorpType.OrgGeneralContractor)
                {
                    case CorpType.OrgGeneralContractor:
                        manageType = OrgGeneralContractorPositionNames.Contains(request.PositionName) ? request.PositionName : "项目管理员";
                        break;
                    case CorpType.OrgOwner:
                        manageType = OrgOwnerPositionNames.Contains(request.PositionName) ? request.PositionName : "项目技术负责人";
                        break;
                    case CorpType.OrgSupervision:
                        manageType = OrgSupervisionPositionNames.Contains(request.PositionName) ? request.PositionName : "其它";
                        break;
                    default:
                        manageType = OtherPositionNames.Contains(request.PositionName) ? request.PositionName : "其它";
                        break;
                }
            }

            return manageType.Value();
        }
    }
}
