// Stand-in for the exception handling block of the Enterprise Library
// (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling): a small working replacement written
// from this program's callers. HandleException records the exception under the named policy in
// the trace and in a log file beside the program.
using System;
using System.Diagnostics;
using System.IO;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    public static class ExceptionPolicy
    {
        /// <summary>Records the exception under the policy; returns false, as the policy does not ask to rethrow.</summary>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            if (exceptionToHandle == null)
                throw new ArgumentNullException("exceptionToHandle");
            string entry = DateTime.Now.ToString("s") + " [" + policyName + "] " + exceptionToHandle + Environment.NewLine;
            Trace.WriteLine(entry);
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExceptionLog.txt"), entry);
            return false;
        }
    }
}
