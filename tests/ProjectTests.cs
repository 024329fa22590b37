/*
 * Pushes one project with a general contractor and a supervisor and checks the stored
 * uploadProjectInfo item. It also checks that a sync message goes out for the project and for each
 * corp. Further tests cover a wrong secret and repeated 404 answers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using VelraTro.Security.Model;
using Xunit;

namespace VelraTro.Security.Upstream.GZ.Tests
{
    public class ProjectTests : PlatformTest
    {
        /// <summary>
        /// Project 1001 with a wage account whose child bank is 贵阳银行, plus two corps with ids 1 and
        /// 2.
        /// </summary>
        private static PushProjectRequest[] Projects()
        {
            return new[]
            {
                new PushProjectRequest
                {
                    Id = 1001,
                    Name = "安置房",
                    Type = ProjectType.Housing,
                    Salary = new SalaryAccount { AccountName = "工资专户", AccountType = "专户", BankCode = 313, BankName = "城市商业银行", ChildBankName = "贵阳银行" },
                    Corps = new List<ProjectCorp>
                    {
                        new ProjectCorp { Id = 1, CorpType = CorpType.OrgGeneralContractor, CorpName = "总包公司", RegisteredCapital = 5000 },
                        new ProjectCorp { Id = 2, CorpType = CorpType.OrgSupervision, CorpName = "监理公司" },
                    },
                },
            };
        }

        [Fact]
        public async Task PushProjectSendsProjectWithWageAccountAndCorpsAndRecordsEach()
        {
            Assert.True(await Service.PushProjectAsync(Projects(), Auth()));

            JsonNode item = Assert.Single(Store.Items("uploadProjectInfo"));
            Assert.Equal("1001", (string)item["project"]["projectId"]);
            Assert.Equal("房屋建筑工程", (string)item["project"]["category"]);
            // The wage account's bank is sent as the child bank name, not BankName.
            Assert.Equal("贵阳银行", (string)item["wageAccount"]["bank"]);
            Assert.Equal("总包公司", (string)item["orgGeneralContractor"]["orgName"]);
            // RegisteredCapital is multiplied by ten thousand and given two decimals: 5000 becomes
            // 50000000.00.
            Assert.Equal("50000000.00", (string)item["orgGeneralContractor"]["registerCapital"]);
            Assert.Equal("监理公司", (string)item["orgSupervision"]["orgName"]);
            // One message is expected for the project, then one per corp, in that order.
            Assert.Equal(new[] { (SyncItemType.Project, 1001L), (SyncItemType.Corp, 1L), (SyncItemType.Corp, 2L) }, Messages.Select(message => (message.ItemType, message.Id)));
            Assert.All(Messages, message => Assert.True(message.IsSuccessful));
        }

        [Fact]
        public async Task WrongSecretFailsThePushAndEveryItem()
        {
            Assert.False(await Service.PushProjectAsync(Projects(), Auth(secret: "wrong")));

            Assert.Empty(Store.Items("uploadProjectInfo"));
            // The refused push still yields three messages, one per item, each carrying the
            // platform's error text.
            Assert.Equal(3, Messages.Count);
            Assert.All(Messages, message => Assert.False(message.IsSuccessful));
            Assert.All(Messages, message => Assert.Equal("key or secret is wrong", message.Message));
        }

        [Fact]
        public async Task RetryPolicyRetriesNotFoundAndReturnsTheLastAnswer()
        {
            Assert.False(await Service.PushProjectAsync(Projects(), Auth(path: "/missing")));

            // One push produces four requests when every answer is 404. The last 404 is the code
            // recorded on every message.
            Assert.Equal(4, Requests.Count);
            Assert.All(Messages, message => Assert.Equal("404", message.Code));
        }
    }
}
