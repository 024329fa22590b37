/*
 * Unit checks that need no platform: how a response's statusCode decides success, and how a salary
 * request spreads a batch out id over its items.
 */
using Newtonsoft.Json;
using VelraTro.Security.Upstream.GZ.Request;
using VelraTro.Security.Upstream.GZ.Response;
using Xunit;

namespace VelraTro.Security.Upstream.GZ.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// A body without statusCode counts as successful. When statusCode is present, only the
        /// text 200 does.
        /// </summary>
        [Theory]
        [InlineData("{\"message\":\"ok\"}", true)]
        [InlineData("{\"statusCode\":\"200\"}", true)]
        [InlineData("{\"statusCode\":\"500\"}", false)]
        [InlineData("{\"statusCode\":\"ok\"}", false)]
        public void ResponseResultSucceedsOnlyOnStatusCode200(string json, bool successful)
        {
            Assert.Equal(successful, JsonConvert.DeserializeObject<ResponseResult>(json).IsSuccessful);
        }

        [Fact]
        public void SetOutIdFillsEmptyOutIdsAndCopiesEachItemsOutIdToItsBatchNumber()
        {
            ProvideSalaryItem fresh = new ProvideSalaryItem { PaySalaryAction = new PaySalaryAction() };
            ProvideSalaryItem kept = new ProvideSalaryItem { OutId = "earlier", PaySalaryAction = new PaySalaryAction() };
            ProvideSalaryItem withoutAction = new ProvideSalaryItem();
            // The null entry is passed on purpose: SetOutId has to skip it without throwing.
            ProvideSalaryInfoRequest request = new ProvideSalaryInfoRequest(new[] { fresh, null, kept, withoutAction });

            request.SetOutId("batch");

            Assert.Equal("batch", fresh.OutId);
            Assert.Equal("batch", fresh.PaySalaryAction.SubmitBatchNo);
            Assert.Equal("earlier", kept.OutId);
            // SubmitBatchNo copies each item's own out id, so a kept earlier id wins over the
            // batch id.
            Assert.Equal("earlier", kept.PaySalaryAction.SubmitBatchNo);
            // An item without a PaySalaryAction still gets the out id.
            Assert.Equal("batch", withoutAction.OutId);
        }
    }
}
