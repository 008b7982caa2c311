using System.Diagnostics;

namespace SELBERO.DTM.General
{
    /// <summary>
    /// Stopwatch: SetStart marks the start, TimeElapstMS gives the milliseconds since then.
    /// </summary>
    public class PerformanceTime
    {
        private Stopwatch m_Watch = new Stopwatch();

        public void SetStart()
        {
            m_Watch.Restart();
        }

        public long TimeElapstMS
        {
            get { return m_Watch.ElapsedMilliseconds; }
        }
    }
}
