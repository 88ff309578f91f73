/*
 * Receives MvvmCross trace output through the three IMvxTrace overloads. A FormatException raised
 * by the formatted overload is reported back through the same tracer at Error level, along with
 * the original level and message.
 */
using System;

using MvvmCross.Platform.Platform;

namespace RiskApp.Droid
{
    public class DebugTrace : IMvxTrace
    {
        public void Trace(MvxTraceLevel level, string tag, Func<string> message)
        {
        }

        public void Trace(MvxTraceLevel level, string tag, string message)
        {
        }

        public void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            try
            {
            }
            catch (FormatException)
            {
                // Passes the original level and message as format arguments, so the report shows
                // which trace call failed to format.
                Trace(MvxTraceLevel.Error, tag, "Exception during trace of {0} {1}", level, message);
            }
        }
    }
}
