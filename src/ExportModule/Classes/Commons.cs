/*
 * Holds static values shared across the export module: a resource string manager that starts null
 * and is created by the first caller that finds it null, plus the language code and a product name
 * built from two appSettings keys joined by a space.
 */
using System.Configuration;

namespace ExportModule.Classes
{
    public class Commons
    {
        public Commons()
        {
        }

        public class ClassObjects
        {
            public static SYSLocalLibrary.ClassResourceManager ResourceStrManager;
            public ClassObjects()
            {
            }
        }
        public class Strings
        {
            public static string AppLanguage = "en-US";
            public static string Product_Name = ConfigurationManager.AppSettings.Get("Company") + " " + ConfigurationManager.AppSettings.Get("Product");
            public Strings() 
            {
            }
        }
    }
}
