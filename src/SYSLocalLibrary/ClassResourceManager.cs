using System.Configuration;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace SYSLocalLibrary
{
    /// <summary>
    /// Looks up localized strings in the resources of an assembly by base name and language.
    /// </summary>
    public class ClassResourceManager
    {
        /// <summary>
        /// Language of the texts, from the Language setting of the configuration file.
        /// </summary>
        public static string setLanguage = ConfigurationManager.AppSettings["Language"];

        private readonly ResourceManager m_objResourceManager;

        public ClassResourceManager(string p_strBaseName, Assembly p_objAssembly)
        {
            m_objResourceManager = new ResourceManager(p_strBaseName, p_objAssembly);
        }

        /// <summary>
        /// An empty language reads the neutral texts; an unknown name returns null.
        /// </summary>
        public string GetString(string p_strName, string p_strLanguage)
        {
            CultureInfo objCulture = string.IsNullOrEmpty(p_strLanguage) ? CultureInfo.InvariantCulture : new CultureInfo(p_strLanguage);
            return m_objResourceManager.GetString(p_strName, objCulture);
        }
    }
}
