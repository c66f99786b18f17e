/*
 * Exposes localized user-interface text as static read-only properties, each of which looks up a
 * resource string by a key identical to its own name in the "GalneVan.AlertMessage" resources of
 * this assembly, passing ClassResourceManager.setLanguage as the language. Nothing is cached here,
 * so every property read performs a fresh lookup, and a change to setLanguage shows up on the next
 * read. The keys group into dialog buttons, a prerequisite-screen heading, about-screen labels and
 * links, and success and failure lines for the prerequisite checks. A nested class separately
 * reads the "Language" entry from the application's appSettings into a static field when that type
 * is initialized; ConfigurationManager gives null when the entry is absent.
 */
using SYSLocalLibrary;
using System.Configuration;

namespace GalneVan
{
    /// <summary>
    /// It consist of common class objects
    /// </summary>
    public class CommonGalneVan
    {
        /// <summary>
        /// Resources are looked up under the base name "GalneVan.AlertMessage", built from this
        /// class's namespace. Moving the class to another namespace changes the base name, and
        /// every lookup below stops finding its resource.
        /// </summary>
        private static ClassResourceManager ResourceManager = new ClassResourceManager(typeof(CommonGalneVan).Namespace + ".AlertMessage", typeof(CommonGalneVan).Assembly);

        //-----------AlertMessage--------------------

        /// <summary>
        /// Yes
        /// </summary>
        public static string ALERTMESSAGE_BUTTON_YES
        {
            // The key string must match the entry name in the resource file exactly; renaming the
            // property does not rename the key, so both have to change together.
            get { return ResourceManager.GetString("ALERTMESSAGE_BUTTON_YES", ClassResourceManager.setLanguage); }
        }
       
        /// <summary>
        /// No
        /// </summary>
        public static string ALERMESSAGE_BUTTON_NO
        {
            // Property name and key use the spelling ALERMESSAGE_BUTTON_NO as it stands; callers
            // reference this spelling, and the resource entry must carry the same one for the
            // lookup to find its text.
            get { return ResourceManager.GetString("ALERMESSAGE_BUTTON_NO", ClassResourceManager.setLanguage); }
        }
        
        /// <summary>
        /// Ok
        /// </summary>
        public static string ALERTMESSAGE_OK
        {
            // The lookup runs with the current value of setLanguage each time this is read, so
            // text fetched after a language switch comes back in the new language, while a string
            // already copied into a control keeps its old value.
            get { return ResourceManager.GetString("ALERTMESSAGE_OK", ClassResourceManager.setLanguage); }
        }

        //-----------AlertMessage--------------------

        //-----------PreRequisiteDetails-------------

        /// <summary>
        /// System overview
        /// </summary>
        public static string PREREQESITE_DETAILS_TEXT
        {
            // The result is whatever ClassResourceManager.GetString returns for this key and
            // language, and this class adds no fallback text of its own.
            get { return ResourceManager.GetString("PREREQESITE_DETAILS_TEXT", ClassResourceManager.setLanguage); }
        }

      
      
        //------------PreRequisiteDetails------------

        public class AppSelectedLanguage
        {
            //Getting configured lanaguage through config file
            public static string AppLanguage = ConfigurationManager.AppSettings["Language"];

        }


        /// <summary>
        /// The about-screen texts from here to ABOUT_US_LBLWARNING use the same one-lookup-per-read
        /// pattern with an expanded getter body instead of a single-line one, and behave the same
        /// way.
        /// </summary>
        public static string ABOUTUS_CONTACT_SUPPORT
        {
            get
            {
                return ResourceManager.GetString("ABOUTUS_CONTACT_SUPPORT", ClassResourceManager.setLanguage);
            }
        }
        public static string ABOUTUS_SYSBLOG
        {
            get
            {
                return ResourceManager.GetString("ABOUTUS_SYSBLOG", ClassResourceManager.setLanguage);
            }
        }
        public static string ABOUTUS_SYSFAQS
        {
            get
            {
                return ResourceManager.GetString("ABOUTUS_SYSFAQS", ClassResourceManager.setLanguage);
            }
        }
        public static string ABOUTUS_TICKET
        {
            get
            {
                return ResourceManager.GetString("ABOUTUS_TICKET", ClassResourceManager.setLanguage);
            }
        }




        public static string ABOUT_US_SYSLABEL_TITLE
        {
            get
            {
                return ResourceManager.GetString("ABOUT_US_SYSLABEL_TITLE", ClassResourceManager.setLanguage);
            }
        }

        public static string ABOUT_US_LBLTICKET
        {
            get
            {
                return ResourceManager.GetString("ABOUT_US_LBLTICKET", ClassResourceManager.setLanguage);
            }
        }
        public static string ABOUT_US_LBLCONTACTSUPPORT
        {
            get
            {
                return ResourceManager.GetString("ABOUT_US_LBLCONTACTSUPPORT", ClassResourceManager.setLanguage);
            }
        }
        /// <summary>
        /// This value comes from the resource table like the labels, so it can differ per language
        /// without a code change.
        /// </summary>
        public static string ABOUT_US_SUPPORTLINK
        {
            get
            {
                return ResourceManager.GetString("ABOUT_US_SUPPORTLINK", ClassResourceManager.setLanguage);
            }
        }
        public static string ABOUT_US_PRODUCTWEBSITE
        {
            get
            {
                return ResourceManager.GetString("ABOUT_US_PRODUCTWEBSITE", ClassResourceManager.setLanguage);
            }
        }
        /// <summary>
        /// Last of the about-screen texts; new ones follow the same pattern of a property name
        /// equal to its resource key.
        /// </summary>
        public static string ABOUT_US_LBLWARNING
        {
            get
            {
                return ResourceManager.GetString("ABOUT_US_LBLWARNING", ClassResourceManager.setLanguage);
            }
        }

        #region PrerequisteList

        /// <summary>
        /// Most prerequisite checks have two keys in this region, one for success and one for
        /// failure, for example INTERNET_CONNECTION_IS_AVAILABLE and
        /// INTERNET_CONNECTION_IS_NOT_AVAILABLE; here the failure line comes before its success
        /// counterpart.
        /// </summary>
        public static string IBMNOTESISNOTINSTALLEDONTHESYSTEM
        {
            get
            {
                return ResourceManager.GetString("IBMNOTESISNOTINSTALLEDONTHESYSTEM", ClassResourceManager.setLanguage);
            }
        }

        public static string IBMNOTESISINSTALLEDONTHESYSTEM
        {
            get
            {
                return ResourceManager.GetString("IBMNOTESISINSTALLEDONTHESYSTEM", ClassResourceManager.setLanguage);
            }
        }

        public static string MS_OUTLOOK_IS_INSTALLED_ON_THE_SYSTEM
        {
            get
            {
                return ResourceManager.GetString("MS_OUTLOOK_IS_INSTALLED_ON_THE_SYSTEM", ClassResourceManager.setLanguage);
            }
        }

        public static string IBM_NOTES_COMPONENT_IS_INSTALLED
        {
            get
            {
                return ResourceManager.GetString("IBM_NOTES_COMPONENT_IS_INSTALLED", ClassResourceManager.setLanguage);
            }
        }

        public static string OUTLOOK_COMPONENT_IS_INSTALLED
        {
            get
            {
                return ResourceManager.GetString("OUTLOOK_COMPONENT_IS_INSTALLED", ClassResourceManager.setLanguage);
            }
        }

        public static string ACCESS_TO_FILE_SYSTEM
        {
            get
            {
                return ResourceManager.GetString("ACCESS_TO_FILE_SYSTEM", ClassResourceManager.setLanguage);
            }
        }

        public static string OUTLOOK_IS_CONFIGURED
        {
            get
            {
                return ResourceManager.GetString("OUTLOOK_IS_CONFIGURED", ClassResourceManager.setLanguage);
            }
        }

        /// <summary>
        /// Unlike most check messages, this one has no failure counterpart in this class.
        /// </summary>
        public static string OPERATING_SYSTEM_TYPE_IS_64_BIT
        {
            get
            {
                return ResourceManager.GetString("OPERATING_SYSTEM_TYPE_IS_64_BIT", ClassResourceManager.setLanguage);
            }
        }

        public static string NET_FRAMEWORK_3_5_IS_INSTALLED_ON_THE_MACHINE
        {
            get
            {
                return ResourceManager.GetString("NET_FRAMEWORK_3_5_IS_INSTALLED_ON_THE_MACHINE", ClassResourceManager.setLanguage);
            }
        }

        public static string ADOBE_READER_IS_INSTALLED_ON_THE_MACHINE
        {
            get
            {
                return ResourceManager.GetString("ADOBE_READER_IS_INSTALLED_ON_THE_MACHINE", ClassResourceManager.setLanguage);
            }
        }

        public static string ACCESS_TO_GOOGLE_APPS_ACCOUNT
        {
            get
            {
                return ResourceManager.GetString("ACCESS_TO_GOOGLE_APPS_ACCOUNT", ClassResourceManager.setLanguage);
            }
        }

        public static string INTERNET_CONNECTION_IS_AVAILABLE
        {
            get
            {
                return ResourceManager.GetString("INTERNET_CONNECTION_IS_AVAILABLE", ClassResourceManager.setLanguage);
            }
        }

        /// <summary>
        /// This and CLICK_HERE_TO_REGISTER_THE_COMPONENT are action-link texts rather than check
        /// results, placed between the success and failure groups.
        /// </summary>
        public static string CLICK_HERE_FOR_MORE_DETAILS
        {
            get
            {
                return ResourceManager.GetString("CLICK_HERE_FOR_MORE_DETAILS", ClassResourceManager.setLanguage);
            }
        }

        public static string MS_OUTLOOK_IS_NOT_INSTALLED
        {
            get
            {
                return ResourceManager.GetString("MS_OUTLOOK_IS_NOT_INSTALLED", ClassResourceManager.setLanguage);
            }
        }

        /// <summary>
        /// The failure key ends in NOT_REGISTERED while its success counterpart ends in
        /// IS_INSTALLED, so code pairing the two must use these exact names rather than derive one
        /// from the other.
        /// </summary>
        public static string IBM_NOTES_COMPONENT_IS_NOT_REGISTERED
        {
            get
            {
                return ResourceManager.GetString("IBM_NOTES_COMPONENT_IS_NOT_REGISTERED", ClassResourceManager.setLanguage);
            }
        }

        public static string OUTLOOK_COMPONENT_IS_NOT_REGISTERED
        {
            get
            {
                return ResourceManager.GetString("OUTLOOK_COMPONENT_IS_NOT_REGISTERED", ClassResourceManager.setLanguage);
            }
        }

        public static string CLICK_HERE_TO_REGISTER_THE_COMPONENT
        {
            get
            {
                return ResourceManager.GetString("CLICK_HERE_TO_REGISTER_THE_COMPONENT", ClassResourceManager.setLanguage);
            }
        }

        public static string OUTLOOK_IS_NOT_CONFIGURED
        {
            get
            {
                return ResourceManager.GetString("OUTLOOK_IS_NOT_CONFIGURED", ClassResourceManager.setLanguage);
            }
        }

        public static string ACCESS_TO_FILE_SYSTEM_IS_DENIED
        {
            get
            {
                return ResourceManager.GetString("ACCESS_TO_FILE_SYSTEM_IS_DENIED", ClassResourceManager.setLanguage);
            }
        }


        public static string NET_FRAMEWORK_3_5_IS_NOT_INSTALLED_ON_THE_MACHINE
        {
            get
            {
                return ResourceManager.GetString("NET_FRAMEWORK_3_5_IS_NOT_INSTALLED_ON_THE_MACHINE", ClassResourceManager.setLanguage);
            }
        }

        public static string ADOBE_READER_IS_NOT_INSTALLED
        {
            get
            {
                return ResourceManager.GetString("ADOBE_READER_IS_NOT_INSTALLED", ClassResourceManager.setLanguage);
            }
        }

        public static string ACCESS_TO_GOOGLE_APPS_ACCOUNT_IS_DENIED
        {
            get
            {
                return ResourceManager.GetString("ACCESS_TO_GOOGLE_APPS_ACCOUNT_IS_DENIED", ClassResourceManager.setLanguage);
            }
        }

        public static string INTERNET_CONNECTION_IS_NOT_AVAILABLE
        {
            get
            {
                // Last failure message in the region; adding a prerequisite takes a property here
                // plus an entry with the same key in the resources for each language.
                return ResourceManager.GetString("INTERNET_CONNECTION_IS_NOT_AVAILABLE", ClassResourceManager.setLanguage);
            }
        }



        #endregion


    }


}
