/*
 * Exercises personnel pushes and reads back what the platform stored for each upload method. A
 * single push can produce employee, project-person and contract uploads. The tests check which
 * persons yield which uploads and how corp and team names are derived. They also check how
 * education, position, status, exit dates, contract codes and bank names are turned into the
 * platform's text values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using VelraTro.Security.Model;
using Xunit;

namespace VelraTro.Security.Upstream.GZ.Tests
{
    public class PersonnelTests : PlatformTest
    {
        /// <summary>
        /// Project-person payloads in the order the platform stored them, gathered across every
        /// push in the test.
        /// </summary>
        private List<JsonNode> People => Store.Items("uploadProjectPersonInfo").Select(item => item["projectPerson"]).ToList();

        private List<JsonNode> Employees => Store.Items("uploadEmployeeInfo").Select(item => item["employee"]).ToList();

        [Fact]
        public async Task PushPersonnelSendsEmployeesProjectPersonsAndContractsAndRecordsEach()
        {
            // Only this admin appears in Employees, so a worker such as Person(2) yields a project
            // person without an employee record.
            PushPersonnelRequest admin = Person(1, PersonnelIdentityType.Admin, CorpType.OrgGeneralContractor);
            admin.Constract = new Constract { Id = 9, Num = "LD-001", DateOfContract = new DateTime(2020, 3, 1) };

            Assert.True(await Service.PushPersonnelAsync(new[] { admin, Person(2) }, Auth()));

            Assert.Single(Employees);
            // hasContract is 是 only for the person who has a Constract.
            Assert.Equal(new[] { "是", "否" }, People.Select(person => (string)person["hasContract"]));
            Assert.Equal("LD-001", (string)Assert.Single(Store.Items("uploadContractInfo"))["contract"]["contractCode"]);
            // Id 1 is reported twice as Personnel, matching the employee and project-person
            // uploads it appears in. The contract is then reported under its own id, 9.
            Assert.Equal(new[] { (SyncItemType.Personnel, 1L), (SyncItemType.Personnel, 1L), (SyncItemType.Personnel, 2L), (SyncItemType.Constract, 9L) }, Messages.Select(message => (message.ItemType, message.Id)));
            Assert.All(Messages, message => Assert.True(message.IsSuccessful));
        }
    

        [Fact]
        public async Task CorpsOutsideTheKnownTypesGoUnderTheGeneralContractorAndTeamsGetTheCorpName()
        {
            PushPersonnelRequest supervisor = Person(2, corpType: CorpType.OrgSupervision);
            PushPersonnelRequest prefixed = Person(3);
            prefixed.CorpName = "ABC劳务";
            prefixed.Team.Name = "abc劳务木工班";

            await Service.PushPersonnelAsync(new[] { Person(1), supervisor, prefixed }, Auth());
            // The second push uses an org out id containing two colons. The fourth person, a labor
            // subcontractor, still gets LW01 and its own corp name.
            await Service.PushPersonnelAsync(new[] { Person(4) }, Auth(orgOutId: "GC01:总包:公司"));

            Assert.Equal(new[] { "GC01", "LW01", "GC01", "LW01" }, People.Select(person => (string)person["orgCreditCode"]));
            Assert.Equal(new[] { "总包公司", "劳务公司", "总包公司", "劳务公司" }, People.Select(person => (string)person["orgName"]));
            // A team name gets the corp name in front unless it already starts with it, compared
            // without regard to case. ABC劳务 matches abc劳务木工班, so that name is kept as given.
            Assert.Equal(new[] { "劳务公司钢筋班", "劳务公司钢筋班", "abc劳务木工班", "劳务公司钢筋班" }, People.Select(person => (string)person["teamName"]));
        }

        [Fact]
        public async Task PersonsWithoutATeamOrACorpNameAreStillSent()
        {
            PushPersonnelRequest withoutTeam = Person(1);
            // A null Team still sends the person, with a null teamName and a contract whose
            // projectPerson has no teamId.
            withoutTeam.Team = null;
            withoutTeam.Constract = new Constract { Num = "LD-001" };
            PushPersonnelRequest withoutCorpName = Person(2);
            // Without a corp name, the team name stays 钢筋班 with no prefix.
            withoutCorpName.CorpName = null;

            Assert.True(await Service.PushPersonnelAsync(new[] { withoutTeam, withoutCorpName }, Auth()));

            Assert.Equal(new[] { null, "钢筋班" }, People.Select(person => (string)person["teamName"]));
            Assert.Null(Assert.Single(Store.Items("uploadContractInfo"))["projectPerson"]["teamId"]);
        }

        [Fact]
        public async Task OffDutyPersonsLeaveTodayAndShortContractNumbersGetAPrefix()
        {
            PushPersonnelRequest off = Person(1);
            // An off-duty person without ExitTime gets today at midnight as exitDate.
            off.Status = PersonnelStatus.Off;
            // This one-character number on an off-duty person is expected as YTC7. The same number
            // on the in-service person below is sent as plain 7, and the two-character 12 is left
            // unchanged.
            off.Constract = new Constract { Num = "7" };
            PushPersonnelRequest offLong = Person(2);
            offLong.Status = PersonnelStatus.Off;
            offLong.ExitTime = new DateTime(2021, 5, 1, 18, 0, 0);
            offLong.Constract = new Constract { Num = "12" };
            PushPersonnelRequest inService = Person(3);
            inService.Constract = new Constract { Num = "7" };

            await Service.PushPersonnelAsync(new[] { off, offLong, inService }, Auth());

            Assert.Equal(new[] { DateTime.Today.ToString("yyyy-MM-dd 00:00:00"), "2021-05-01 18:00:00", null }, People.Select(person => (string)person["exitDate"]));
            // whetherOnJob follows Status: 否 for Off and 是 for InService.
            Assert.Equal(new[] { "否", "否", "是" }, People.Select(person => (string)person["whetherOnJob"]));
            Assert.Equal(new[] { "YTC7", "12", "7" }, Store.Items("uploadContractInfo").Select(item => (string)item["contract"]["contractCode"]));
        }

        [Fact]
        public async Task EducationPostManageTypeAndBankNamesAreTranslated()
        {
            (Education Level, string Position, CorpType Corp, string Bank)[] cases =
            {
                (Education.Primary, "安全质量员", CorpType.OrgGeneralContractor, "光大银行"),
                (Education.Bachelo, "施工员", CorpType.OrgGeneralContractor, "中国邮政储蓄银行"),
                (Education.None, "机管员", CorpType.OrgOwner, "贵州省农村信用社"),
                (Education.High, "总监理工程师", CorpType.OrgSupervision, "北京农村商业银行"),
                (Education.Doctor, "资料整理", CorpType.OrgSurvey, "中国工商银行"),
                (Education.Master, "项目经理", CorpType.LaborSubcontractor, "城市商业银行"),
            };
            // Each case becomes an admin with ids 1 to 6. Person(7), a worker with no education
            // set, is appended, so it supplies the last value in each expected list.
            PushPersonnelRequest[] admins = cases.Select((item, index) =>
            {
                PushPersonnelRequest admin = Person(index + 1, PersonnelIdentityType.Admin, item.Corp);
                admin.EducationalLevel = item.Level;
                admin.PositionName = item.Position;
                admin.Salary.BankName = item.Bank;
                return admin;
            }).ToArray();
            // Only the sixth admin has a bank code and a child bank. Its payrollBank is the child
            // bank name 贵阳银行 rather than the 城市商业银行 it was given.
            admins[5].Salary.BankCode = 3130000;
            admins[5].Salary.ChildBankName = "贵阳银行";

            await Service.PushPersonnelAsync(admins.Append(Person(7)), Auth());

            // One Education value feeds two vocabularies: Primary gives 专科以下学历 as academicdegree
            // and 小学 as education. An unset level gives 其他 and 不限.
            Assert.Equal(new[] { "专科以下学历", "本科", "其他", "高中", "博士", "硕士", "其他" }, People.Select(person => (string)person["academicdegree"]));
            Assert.Equal(new[] { "小学", "大学本科", "不限", "普通高中", "博士", "硕士", "不限" }, People.Select(person => (string)person["education"]));
            // Only six entries appear, since the worker has no employee record. 项目经理 becomes 标准员
            // as postType but stays 项目经理 as manageType.
            Assert.Equal(new[] { "质量员", "施工员", "机械员", "标准员", "资料员", "标准员" }, Employees.Select(employee => (string)employee["postType"]));
            // The worker gets no manageType. Admins whose position has no match, such as 资料整理, get
            // 其它.
            Assert.Equal(new[] { "项目管理员", "施工员", "项目技术负责人", "总监理工程师", "其它", "项目经理", null }, People.Select(person => (string)person["manageType"]));
            Assert.Equal(new[] { "管理人员", "管理人员", "管理人员", "管理人员", "管理人员", "管理人员", "钢筋工" }, People.Select(person => (string)person["workType"]));
            // Bank names are normalized, for example 光大银行 becomes 中国光大银行. 贵州省农村信用社 and 北京农村商业银行
            // both map to one combined rural-bank entry.
            Assert.Equal(new[] { "中国光大银行", "中国邮政储蓄银行（代收付）", "农村信用社（含北京农村商业银行）、东莞农信", "农村信用社（含北京农村商业银行）、东莞农信", "中国工商银行", "贵阳银行", "中国工商银行" }, People.Select(person => (string)person["payrollBank"]));
        }
    }
}
