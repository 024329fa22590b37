/*
 * Pushes salary payments and checks the uploadProvideSalaryInfo items the platform stored. The
 * checks cover amounts and months as text, and the org credit code taken from the auth org out id.
 * They also cover the action block that only special accounts get, chunks of 100 that each have
 * their own batch out id, and how a refused chunk is reported.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using VelraTro.Security.Model;
using Xunit;

namespace VelraTro.Security.Upstream.GZ.Tests
{
    public class SalaryTests : PlatformTest
    {
        /// <summary>
        /// Payments with ids 1 to count, each 6600 for March 2020, on a special account whose type
        /// has spaces around it.
        /// </summary>
        private static PushSalaryRequest[] Payments(int count)
        {
            return Enumerable.Range(1, count).Select(id => new PushSalaryRequest
            {
                Id = id,
                Personnel = new SalaryPersonnel { CorpType = CorpType.LaborSubcontractor, CorpCode = "LW01", ProjectId = "1001", Name = "陈三", IDNum = "52010119920101001x" },
                SalaryAccount = new SalaryAccount { AccountName = "工资专户", AccountType = " 专户 ", BankExtFieldOne = "A1" },
                PaySalary = new SalaryPayment { ActuallyPaidSalary = 6600m, Month = new DateTime(2020, 3, 1) },
            }).ToArray();
        }

        [Fact]
        public async Task PushSalarySendsPaymentsInOneBatchWithActionOnlyForSpecialAccounts()
        {
            PushSalaryRequest[] payments = Payments(2);
            // A general account gets no paySalaryAction, while the padded 专户 of the first payment
            // still counts as special.
            payments[1].SalaryAccount.AccountType = "一般户";

            Assert.True(await Service.PushSalaryAsync(payments, Auth()));

            JsonNode[] items = Store.Items("uploadProvideSalaryInfo").ToArray();
            // The batch out id is generated, so it is read from the first message and compared
            // with the rest.
            string batch = Messages[0].OutId;
            Assert.Equal(new[] { batch, batch }, Messages.Select(message => message.OutId));
            Assert.Equal(batch, (string)items[0]["paySalaryAction"]["submitBatchNo"]);
            Assert.Null(items[1]["paySalaryAction"]);
            Assert.Equal("6600.00", (string)items[0]["paySalary"]["actualAmount"]);
            Assert.Equal("202003", (string)items[0]["paySalary"]["payMonth"]);
            // orgCreditCode comes from the auth org out id, not from the personnel's CorpCode
            // LW01.
            Assert.Equal("GC01", (string)items[0]["projectPerson"]["orgCreditCode"]);
            Assert.Equal("52010119920101001X", (string)items[0]["projectPerson"]["idCard"]);
            Assert.All(Messages, message => Assert.True(message.IsSuccessful));
        }

        [Fact]
        public async Task APaymentWithoutASalaryAccountIsSentWithoutAccountDetails()
        {
            PushSalaryRequest[] payments = Payments(1);
            payments[0].SalaryAccount = null;

            Assert.True(await Service.PushSalaryAsync(payments, Auth()));

            JsonNode item = Assert.Single(Store.Items("uploadProvideSalaryInfo"));
            Assert.Null(item["paySalaryAction"]);
            // wageAccount is still sent, but without account details.
            Assert.Null(item["wageAccount"]["accountName"]);
        }

        [Fact]
        public async Task MoreThan100PaymentsGoInChunksOfHundredEachWithItsOwnBatch()
        {
            Assert.True(await Service.PushSalaryAsync(Payments(101), Auth()));

            // 101 payments are sent as two uploads of 100 and 1.
            Assert.Equal(new[] { 100, 1 }, Store.Uploads["uploadProvideSalaryInfo"].Select(upload => upload.Count));
            Assert.Equal(2, Messages.Select(message => message.OutId).Distinct().Count());
            // The last payment's out id is absent from the first 100, so the second chunk has a
            // batch of its own.
            Assert.Single(Messages.Skip(100).Select(message => message.OutId).Except(Messages.Take(100).Select(message => message.OutId)));
        }

        [Fact]
        public async Task AFailedChunkStopsTheChunksAfterItAndItsResultIsRecordedForEveryItem()
        {
            Assert.False(await Service.PushSalaryAsync(Payments(201), Auth(secret: "wrong")));

            // 201 payments would make three chunks. The first chunk is refused, so only one
            // request goes out, yet all 201 items get the refusal message.
            Assert.Single(Requests);
            Assert.Equal(201, Messages.Count);
            Assert.All(Messages, message => Assert.Equal("key or secret is wrong", message.Message));
        }
    }
}
