// Stand-in for the broadcast host's plug-in API (namespace Solrovan.AirSchedule): a block of the
// air schedule as the host hands it to plug-ins.
using System.Collections;

namespace Solrovan.AirSchedule
{
    public interface IScheduleBlock
    {
        int Type { get; }

        IList Values { get; }
    }

    public class ScheduleBlock : IScheduleBlock
    {
        public int Type { get; set; }

        public IList Values { get; } = new ArrayList();
    }
}
