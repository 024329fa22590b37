/*
 * Defines the salary upload request: SetOutId fills each item's empty id with one given value,
 * then copies each item's id into that item's submit batch number.
 */
using System.Collections.Generic;

namespace VelraTro.Security.Upstream.GZ.Request
{
    [PostRequest("/uploadProvideSalaryInfo/", "application/json")]
    public class ProvideSalaryInfoRequest : BaseIEnumerableRequest<ProvideSalaryItem>
    {
        public ProvideSalaryInfoRequest(IEnumerable<ProvideSalaryItem> items) : base(items)
        {
        }

        public ProvideSalaryInfoRequest()
        {
        }

        /// <summary>
        /// 设置OutId
        /// </summary>
        /// <param name="outId"></param>
        public void SetOutId(string outId)
        {
            foreach (var item in this)
            {
                if (!item.HasVal())
                {
                    continue;
                }

                // Existing OutIds are kept: SetOutId("x") leaves an item holding "b1" unchanged
                // and later copies "b1" into its batch number.
                if (item.OutId.IsEmpty())
                {
                    item.OutId = outId;
                }

                // This runs after the fill, so the serialized SubmitBatchNo carries the final
                // OutId, which is otherwise JSON-ignored.
                if (item.PaySalaryAction.HasVal())
                {
                    item.PaySalaryAction.SubmitBatchNo = item.OutId;
                }
            }
        }
    }
}
