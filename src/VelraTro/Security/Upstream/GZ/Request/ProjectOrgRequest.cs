/*
 * Tags a ProjectOrgItem batch with the /uploadOrgInfo/ path and JSON content type; the
 * parameterless constructor passes no items.
 */
using System.Collections.Generic;

namespace VelraTro.Security.Upstream.GZ.Request
{
    [PostRequest("/uploadOrgInfo/", "application/json")]
    public class ProjectOrgRequest : BaseIEnumerableRequest<ProjectOrgItem>
    {
        public ProjectOrgRequest(IEnumerable<ProjectOrgItem> items) : base(items)
        {
        }

        public ProjectOrgRequest()
        {
        }
    }
}
