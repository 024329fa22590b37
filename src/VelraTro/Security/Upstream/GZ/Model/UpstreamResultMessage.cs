/*
 * Extends UpstreamResult with one virtual, settable Error string property.
 */
using VelraTro.Security.Model;
using Newtonsoft.Json;

namespace VelraTro.Security.Upstream.GZ.Model
{
    public class UpstreamResultMessage : UpstreamResult
    {
        public virtual string Error { get; set; }
    }
}
