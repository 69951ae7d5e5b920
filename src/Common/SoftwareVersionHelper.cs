/*
 * Reports the version of the assembly containing this code as its dotted four-part version string.
 */
using System.Reflection;

namespace Torrimex.Navsuite.Common
{
    public static class SoftwareVersionHelper
    {
        public static string SoftwareVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }
    }
}
