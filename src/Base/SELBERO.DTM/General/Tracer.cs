using System.Diagnostics;

namespace SELBERO.DTM.General
{
    /// <summary>
    /// Traces method entry and exit (System.Diagnostics.Trace, category "DTM").
    /// </summary>
    public class Tracer
    {
        public void TraceIn()
        {
            Trace.WriteLine("> " + new StackFrame(1).GetMethod().Name, "DTM");
        }

        public void TraceOut()
        {
            Trace.WriteLine("< " + new StackFrame(1).GetMethod().Name, "DTM");
        }
    }
}
