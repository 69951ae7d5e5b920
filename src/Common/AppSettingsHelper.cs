/*
 * Reads the NavsuiteModifiableDataDirectory entry from the application configuration's
 * appSettings, giving null when the key is missing.
 */
using System.Configuration;

namespace Torrimex.Navsuite.Common
{
    public static class AppSettingsHelper
    {
        public static string NavsuiteModifiableDataDirectory
        {
            get
            {
                return ConfigurationManager.AppSettings["NavsuiteModifiableDataDirectory"];
            }
        }
    }
}
