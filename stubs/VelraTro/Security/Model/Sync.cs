// Stand-in of the host SDK (VelraTro.Security.Model): what a push records and the platform account it sends with.
namespace VelraTro.Security.Model
{
    public enum SyncItemType
    {
        Project = 1,
        Corp,
        Personnel,
        Constract,
        Salary,
        Attendance,
    }

    public interface ISyncItem
    {
        long Id { get; }

        long SyncId { get; }

        SyncItemType ItemType { get; }

        string OutId { get; }

        string ProviderName { get; }
    }

    public class UpstreamResult
    {
        public string Code { get; set; }

        public string Message { get; set; }

        public bool IsSuccessful { get; set; }
    }

    /// <summary>
    /// The platform account of one push; OrgOutId is the general contractor as "code:name".
    /// </summary>
    public class AuthInfo
    {
        public string EndPoint { get; set; }

        public string AppKey { get; set; }

        public string AppSecret { get; set; }

        public string OrgOutId { get; set; }
    }
}
