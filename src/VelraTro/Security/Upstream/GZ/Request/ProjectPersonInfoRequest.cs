/*
 * Tags a ProjectPersonItem batch with the /uploadProjectPersonInfo/ path and JSON content type;
 * the constructors only forward items, or none.
 */
using System.Collections.Generic;

namespace VelraTro.Security.Upstream.GZ.Request
{
    [PostRequest("/uploadProjectPersonInfo/", "application/json")]
    public class ProjectPersonInfoRequest : BaseIEnumerableRequest<ProjectPersonItem>
    {
        public ProjectPersonInfoRequest(IEnumerable<ProjectPersonItem> items) : base(items)
        {
        }

        public ProjectPersonInfoRequest()
        {
        }
    }
}
