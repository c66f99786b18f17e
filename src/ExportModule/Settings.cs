using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using TORTEZA.Writer.SysWriterCommon;

namespace ExportModule
{
    /// <summary>
    /// A static holder of process-wide state. Every field lives once per AppDomain, nothing here
    /// locks, and values stay set between exports until they are overwritten, so callers must reset
    /// what one run changes before the next run.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Names of the tags and attributes read from the basic settings XML file, plus the path of
        /// that file. The string values must match the file exactly, including spellings such as
        /// "DisplyValue" and "description"; changing one here without changing the file breaks the
        /// lookup.
        /// </summary>
        internal class XMLDoc
        {
            /// <summary>
            /// basic settings file name-->like extender settings,color settings, common tab settings
            /// </summary>
            internal static string m_strBasicExportSettings =
                                        Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) +
                                        @"\XML\BasicExportSettings2.xml";
            /// <summary>
            /// TAG::header
            /// </summary>
            internal static string m_strTagBasicExportSettings_Header = "Header";
            /// <summary>
            /// TAG::footer
            /// </summary>
            internal static string m_strTagBasicExportSettings_Footer = "Footer";
            /// <summary>
            /// TAG: Export tab settings
            /// </summary>
            internal static string m_strTagBasicExportSettings_CommonTabs = "ExportTabSettings";
            /// <summary>
            /// TAG:export type
            /// </summary>
            internal static string m_strTagBasicExportSettings_ExportTypes = "ExportType";
            /// <summary>
            /// attribute::visibility
            /// </summary>
            internal static string m_strVisibility = "visibility";//visibility
            /// <summary>
            /// attribute::key
            /// </summary>
            internal static string m_strAttribName = "name";//key
            /// <summary>
            /// attribute::key display name
            /// </summary>
            internal static string m_strAttribDisplayName = "displayname";
            /// <summary>
            /// attribute::key display value
            /// </summary>
            internal static string m_strAttribDisplayValue = "DisplayValue";
            /// <summary>
            /// attribute::Fonts
            /// </summary>
            internal static string m_strAttribFont = "Font";
            /// <summary>
            /// attribute::back color
            /// </summary>
            internal static string m_strAttribBackColor = "BackColor";
            /// <summary>
            /// attribute::text color
            /// </summary>
            internal static string m_strAttribForeColor = "ForeColor";
            /// <summary>
            /// attribute::value
            /// </summary>
            internal static string m_strAttribValue = "value";//value
            /// <summary>
            /// attribute::same dates
            /// </summary>
            internal static string m_strSameDates = "SameDates";//SameDates
            /// <summary>
            /// attribute::display value
            /// </summary>
            internal static string m_strAttribDisplyValue = "DisplyValue";//DisplyValue
            /// <summary>
            /// all basic settings for outlook and EML
            /// </summary>
            internal static string m_strAttribSetting = "Settings";//Settings
            /// <summary>
            /// attribute::export type
            /// </summary>
            internal static string m_strExportType = "ExportType";//ExportType
            /// <summary>
            /// attribute::description
            /// </summary>
            internal static string m_strAttribDiscription = "description";//description
            /// <summary>
            /// General settings
            /// </summary>
            internal static string m_strGeneralSettings = "General";//General

            /// <summary>
            /// XML document loaded with basic export settings
            /// </summary>
            internal static XmlDocument m_xmlDoc = null;

            /// <summary>
            /// Also a settings-file name, used for visibility of the export options UI; the same
            /// rule holds, the value must match what the XML file contains.
            /// </summary>
            internal static string m_ExportOptionVisibility = "ExportOptionUI";//Export Option visibility

            /// <summary>
            /// Structure for ImageStyle
            /// </summary>
            public enum ImageStyle
            {
                /// <summary>
                /// Image Style None
                /// </summary>
                None = 0,
                /// <summary>
                /// Image is tiled
                /// </summary>
                Tile = 1,
                /// <summary>
                /// display in center
                /// </summary>
                Center = 2,
                /// <summary>
                /// image is stretched
                /// </summary>
                Stretch = 3,
                /// <summary>
                /// display image in zoom mode
                /// </summary>
                Zoom = 4,
            }
        }

        /// <summary>
        /// Names of the user controls and of their value keys. They are consts, so the compiler
        /// bakes them into any assembly that references them; changing one needs every referencing
        /// assembly to be rebuilt.
        /// </summary>
        internal class UserControls
        {
            internal const string m_strCtrlNamingConvention = "NamingConvention";
            internal const string m_strCtrlPDFAdvance = "PDFAdvance";
            internal const string m_strCtrlCategoryControl = "CategoriesFilterControl";
            internal const string m_strCtrlDateFilterControl = "DateFilterControl";
            internal const string m_strCtrlLiveExchangeControl = "LiveExchangeControl";
            internal const string m_strCtrlPaperMargin = "PaperMargin";
            internal const string m_strCtrlPaperPreference = "PaperPreference";
            internal const string m_strCtrlSplitControl = "SplitPSTControl";
            internal const string m_strCtrlUserValidationControl = "UserValidationControl";

            /// <summary>
            /// Value keys inside the split control: the numeric size and the split type.
            /// </summary>
            internal const string m_strCtrlSplitPSTNumericValue = "SplitNumericValue";
            internal const string m_strCtrlSplitPSTType = "SplitType";

            /// <summary>
            /// Value keys for the two ends of the date filter range.
            /// </summary>
            internal const string m_strDateFilterControlFromDate = "FromDate";
            internal const string m_strDateFilterControlToDate = "ToDate";
            internal const string m_strPageSettings = "PageSettings";
            internal const string m_strCtrlExchange = "EXCHANGE";

            internal const string m_strCtrlBatesNumber = "BatesNumberFormat";
            internal const string m_strCtrlDateStamp = "DateStamp";
            internal const string m_strDateFormat = "DateFormat";

            //Internetmessage
            internal const string m_strInternetMessageHeader = "InternetMessageHeader";
            internal const string m_strCtrlUserImpersonationControl = "UserImpersonationControl";

        }

        /// <summary>
        /// Text shown to the user. The texts are consts except m_InvalidUser, which is static and
        /// can therefore be replaced at run time.
        /// </summary>
        internal class Message
        {
            internal const string m_strErrorDestination = "Please select destination folder.";
            internal const string m_strSettingsSaveSuccessfully = "Settings saved Successfully.";
            internal const string m_strErrorExchangeSettings = "Please check Live Exchange settings and try again.";
            internal const string m_strErrorO365Settings = "Please check O365 settings and try again";
            internal const string m_strInvalidSettings = "Some settings are invalid, please check the settings and try again";

            internal const string m_SelectFolderForExport = "There are no folder(s) selected. Please selecet folder(s) to export.";
            internal const string m_SPLIT_PST_COUNT_CHECK = "The specified size to split the PST file is not valid. Please choose an appropriate size and try again.";
            
            /// <summary>
            /// Asked as a yes/no question, so it is meant for a prompt with a continue choice
            /// rather than for a plain error box.
            /// </summary>
            internal const string m_MailboxNotFound = "Some of the mailboxes from CSV are not found in scanned file(s). Results may be inconsistance. Would you like to continue ?";
            internal const string m_MailboxNameInvalid = "Some Mailbox names are invalid.";
            internal const string m_strMailboxNameNotValid = "Mailbox name is not valid.";
            internal const string m_strCsvFileError = "Can not read csv file. Please check if file is correct or make sure that file is not open in any other application";
            internal static string m_InvalidUser = "Please check mailbox name or advance settings and then try again";
        }

        /// <summary>
        /// Fixed names plus some mutable process-wide flags. The flags stay set across exports
        /// until code clears them.
        /// </summary>
        internal class Constant
        {
            internal const string m_Company = "PrinoVex";
            internal const string m_strGridColoumExportAs = "Export AS";
            internal const string m_strGridColoumExportType = "Export Type Name";

            /// <summary>
            /// Key names in the General settings section. Each must match its field in
            /// GeneralSettings and its entry in the settings file.
            /// </summary>
            internal const string m_strGeneralSettingsUseOutlook = "UseOutlook";
            internal const string m_strGeneralSettingsSkipSystemFolder = "SkipSystemFolder";
            internal const string m_strGeneralSettingsMaintainFolderHirarchy = "MaintainFolderHirarchy";
            internal const string m_strGeneralSettingsDestinationPath = "DestinationPath";

            internal static string m_Product = "Export Module";
           
            /// <summary>
            /// These flags are never reset in this file; whoever sets one must clear it once it no
            /// longer applies.
            /// </summary>
            internal static bool m_IsExchangeSettingsInvalid = false;
            internal static bool m_IsCSVOptonSelected = false;
            internal static bool m_IsInvalidSettings = false;

            /// <summary>
            /// indicating whether validation needed,
            /// this will happen only onetime to export csv file loaded
            /// </summary>
            internal static bool m_boolStopValidation = false;
            
            //Path of Exchagne Mailbox CSV FIle
            public static string m_strExchangeMailBoxCSVFilePath { get; set; }

            /// <summary>
            /// Upper bound for the PST split size, in bytes; 48318382080 is exactly 45 * 1024^3,
            /// i.e. 45 GiB. It is a long because the value is far beyond Int32.MaxValue. It is a
            /// static field, not a const, so it can be changed at run time and every reader then
            /// sees the new value.
            /// </summary>
            internal static long MAX_SPLIT_LIMIT = 48318382080;
        }

        /// <summary>
        /// all general settings common to all Export like
        /// Destination Path
        /// date filter and category filter
        /// export EXCHANGE or O365
        /// user credential etc
        /// </summary>
        public class GeneralSettings
        {
            /// <summary>
            /// destination path
            /// </summary>
            public static string m_strDestinationFolderPath = "";
            /// <summary>
            /// selected export type
            /// </summary>
            public static string m_strSelectedExportType = "";//selected export type
            /// <summary>
            /// use outlook flag
            /// </summary>
            public static bool m_bUseOutlook;// use outlook
            /// <summary>
            /// skip system folder
            /// </summary>
            public static bool m_bSkipSystemFolder;//skip system folder
            /// <summary>
            /// maintain folder hirarchy
            /// </summary>
            public static bool m_bMaintainFolderHirarchy;//maintain folder hirarchy

            //exchange settings//
            /// <summary>
            /// flag to check whether mailbox or to export EXCHANGE MAIL
            /// </summary>
            public static bool m_strExchEnterMailbox = false;
            /// <summary>
            /// flag to check whether to use csv file or mailbox to export EXCHANGE MAIL
            /// </summary>
            public static bool m_strExchUseCSV = false;
            /// <summary>
            /// path of csv file to referece to export EXCHANGE MAIL
            /// </summary>
            public static string m_strExchCSVFilePath = "";
            /// <summary>
            /// user credential to export EXCHANGE MAIL
            /// </summary>
            public static ExchangeUserCredentials m_objExchangeUserCredentials = null;

            /// <summary>
            /// Uses the same credential type as the Exchange export but is held separately, so the
            /// Exchange and O365 logins never overwrite each other. It stays null until it is
            /// assigned.
            /// </summary>
            public static ExchangeUserCredentials m_objO365UserCredentials = null;//for export to O365

            /// <summary>
            /// flag of date filter
            /// </summary>
            public static bool m_bApplyDateFilter = false;//apply date filter
            /// <summary>
            /// date filter from date
            /// </summary>
            public static DateTime m_FromDate;
            /// <summary>
            /// date filter to date
            /// </summary>
            public static DateTime m_ToDate;

            /// <summary>
            /// flag for categories filter
            /// </summary>
            public static bool m_bApplyCategories = false;
            /// <summary>
            /// flag for split PST
            /// </summary>
            public static bool m_bApplySplitLimit = false;
            /// <summary>
            /// Tree view which is displayed for SELECT FOLDER VIEW
            /// </summary>
            public static TreeView m_TreeNodeView;

            /// <summary>
            /// PST split limit
            /// </summary>
            public static long m_lngPSTSplitLimit = 0;

            /// <summary>
            /// flag to export mails
            /// </summary>
            public static bool ExportMails = true;
            /// <summary>
            /// flag to export calenders
            /// </summary>
            public static bool ExportCalenders = true;
            /// <summary>
            /// flag to export contacts
            /// </summary>
            public static bool ExportContacts = true;
            /// <summary>
            /// flag to export tasks
            /// </summary>
            public static bool ExportTask = true;
            /// <summary>
            /// flag to export notes
            /// </summary>
            public static bool ExportNotes = true;
            /// <summary>
            /// flag to export journals
            /// </summary>
            public static bool ExportJournals = true;

            /// <summary>
            /// naming convention enum value
            /// </summary>
            public static string m_strNamingConvention = "";

            /// <summary>
            /// flag to export to exchange 2003 target
            /// </summary>
            public static bool ExportToExchangServer2003 = false;

            /// <summary>
            /// dt containing mailboxinformation of the scanned file and FKM with additional column isFound to indicate whether mbName was found in stagedfiles
            /// this datatablw will have values obtained from scanned file and values obtained from FKM since the EXCSv file chosen in the control marks the entry as selected.
            /// </summary>
            public static DataTable m_dtMailboxInfo = new DataTable();

            //for MBName validation
            //checking whether the value in the textbox is samaccount name format or not
            /// <summary>
            /// used at the time of EXCHANGE MAIL export
            /// </summary>
            public static string m_strSamAccountName = "";
            /// <summary>
            /// used at the time of EXCHANGE MAIL export
            /// </summary>
            public static bool m_bIsMailboxNameInvalid = false;

            /// <summary>
            /// flag use impersonation for export of mail to O365
            /// </summary>
            public static bool m_UseImpersonationO365 = false;

            /// <summary>
            /// flag use impersonation for export of mail in Exchange
            /// </summary>
            public static bool m_useImpersonationExch = false;

            /// <summary>
            /// dictonary containg mailbox names and ExchServiceObject for them to export to O365
            /// </summary>
            public static Dictionary<string, object> m_dictMbName_O365Object = new Dictionary<string, object>();

            /// <summary>
            /// Starts as false, so admin credentials count as not validated until a check sets this
            /// flag.
            /// </summary>
            public static bool m_bIsvalidAdminCredentials = false;

            //for internetmessage header
            public static bool m_bInternetMessageHeader = false;

            /// <summary>
            /// Off by default; searching is limited to the main domain unless this is enabled.
            /// </summary>
            public static bool m_boolSearchInSubdomain = false;

            //this is added to write product name tothe log
            public static string m_ProductName = "";

            /// <summary>
            /// Off by default, so contacts are written as separate vCards unless this is set; it
            /// corresponds to ExportAs.SingleVCard.
            /// </summary>
            public static bool m_ExportInToSingleVcard = false;
        }


        /// <summary>
        /// Structure for DefalutPDFSettings
        /// </summary>
        internal class DefalutPDFSettings
        {
            /// <summary>
            /// Bates numbering stays off until something sets this flag; the numbering object on
            /// the next line exists either way.
            /// </summary>
            internal static bool f_usePDFBatesNumbering = false;
            /// <summary>
            /// Created once when the type is first used and shared by every export in the process,
            /// so a change made to this object for one export carries over to the next unless it is
            /// reset.
            /// </summary>
            internal static PdfBatesNum f_objPDFBatesNum = new PdfBatesNum();

            /// <summary>
            /// Default PDF page settings, stored as strings rather than as numbers or enums, so
            /// each consumer has to parse them. The margins all share the same value of 2.0, and
            /// the orientation defaults to Landscape rather than Portrait.
            /// </summary>
            internal static string PaperSize = "Letter";
            internal static string TopMargin = "2.0";
            internal static string BottomMargin = "2.0";
            internal static string LeftMargin = "2.0";
            internal static string RightMargin = "2.0";
            internal static string PaperOrientation = "Landscape";
        }

        /// <summary>
        /// Structure for DefalutVcardSettings: the vCard version chosen for the export
        /// </summary>
        internal class DefalutVcardSettings
        {
            internal static bool Vcard2_1 = false;
            internal static bool Vcard3_0 = false;
            internal static bool Vcard4_0 = false;
        }

        /// <summary>
        /// Data kept on the folder tree nodes and the node type enum used to tell those nodes
        /// apart.
        /// </summary>
        internal class Common
        {
            /// <summary>
            /// Identifies what kind of tree node the data belongs to: a file node, a mailbox or a
            /// folder.
            /// </summary>
            internal enum NodeType
            {
                VMFileNode, FileNode, Mailbox, Folder
            }

            /// <summary>
            /// Per-node state used while an export runs. The flags start as false and are expected
            /// to be set as work on the node proceeds.
            /// </summary>
            internal class NodeInfo
            {
                internal object Fldr = null;
                internal NodeType Nodetype;// Child Node or FileNode Or MailBox Node
                internal string FilePath;
                internal string ParentNodePath;
                internal bool IsCntUpdated = false;
                internal string NodeText;
                internal bool Processed = false;
                internal string FolderPath;
                internal bool FolderComplete = false;
            }

            /// <summary>
            /// A lighter node payload holding the source file and the node kind. Tag holds
            /// node-specific data, so readers must cast it according to NodeType.
            /// </summary>
            internal class NodeTag
            {
                internal Object Tag;//Tag of node to access FolderIdentifer,MailBoxReaderMapInfo,
                internal string FilePath;
                internal NodeType NodeType;
            }

            /// <summary>
            /// Pairs a source file with a mailbox inside it. Both values come from the constructor
            /// and are stored as given, with no checks.
            /// </summary>
            internal class MailBoxReaderMap
            {
                internal string FilePath;
                internal string MailboxName;

                internal MailBoxReaderMap(string p_FilePath, string p_MailboxName)
                {
                    MailboxName = p_MailboxName;
                    FilePath = p_FilePath;
                }
            }
        }

        /// <summary>
        /// enum having export as types
        /// </summary>
        public enum ExportAs
        {
            /// <summary>
            /// export as html
            /// </summary>
            HTML = 0,
            /// <summary>
            /// export as pst
            /// </summary>
            PST = 1,
            /// <summary>
            /// export as msg
            /// </summary>
            MSG = 2,
            /// <summary>
            /// export as eml
            /// </summary>
            EML = 3,
            /// <summary>
            /// export as pdf
            /// </summary>
            PDF = 4,
            /// <summary>
            /// export as exchange
            /// </summary>
            EXCHANGE = 5,

            /// <summary>
            /// The numbers of these values are fixed explicitly, so they may be stored or compared
            /// as numbers elsewhere. Keep the existing values and add new ones after 15 rather than
            /// renumbering.
            /// </summary>
            SingleVCard = 6,
            vCard = 7,

            /// <summary>
            /// export as Office365
            /// </summary>
            Office365 = 8,

            /// <summary>
            /// export to print
            /// </summary>
            PRINT = 9,

            /// <summary>
            /// Exprt as Wab
            /// </summary>
            Wab = 10,
            /// <summary>
            /// export as Google CSV
            /// </summary>
            GoogleCSV = 11,
            /// <summary>
            /// export as Yahoo CSV
            /// </summary>
            YahooCSV = 12,
            /// <summary>
            /// export as CSV
            /// </summary>
            CSV = 13,
            /// <summary>
            /// export as MBox
            /// </summary>
            MBOX = 14,
            /// <summary>
            /// export as NSF
            /// </summary>
            NSF = 15
        }
    }
}
