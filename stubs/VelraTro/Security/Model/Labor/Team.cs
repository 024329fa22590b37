// Stand-in of the host SDK (VelraTro.Security.Model.Labor): a team with the members the plug-in reads.
using System;

namespace VelraTro.Security.Model.Labor
{
    public class Team
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public DateTime EntryTime { get; set; }

        public DateTime ExitTime { get; set; }

        public string TeamLeaderName { get; set; }

        public string TeamLeaderPhone { get; set; }

        public string TeamLeaderIDNum { get; set; }

        public string BossName { get; set; }

        public string BossPhone { get; set; }

        public string BossIdCardId { get; set; }
    }
}
