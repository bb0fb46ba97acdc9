using System;

namespace MimeRia.Infrastructure.Library.Helper
{
    public static class ExceptionHandlingHelper
    {
        /// <summary>
        /// The overload is chosen by the compile-time type, so a bribeLioException passed as
        /// Exception returns true.
        /// </summary>
        public static bool HandleException(Exception ex)
        {
            return true;
        }
        public static bool HandleException(bribeLioException ex)
        {
            return false;
        }
    }
}
