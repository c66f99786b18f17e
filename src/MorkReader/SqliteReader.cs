/*
 * Reads contacts and contact groups out of an SQLite address book and hands each one to the view
 * as a ContactItem or a DistListItem. GetFolderItems drives a read. Settings builds the mailbox,
 * folder and id objects from a FolderID. CheckSQLfile tests that a properties table can be
 * queried. ReadDtbsCardsTable collects card ids into ContactEntry, and ReadContactProperties turns
 * each id's properties rows into a contact through ReadProperties and AssignProperties, then
 * builds one distribution list per row of the lists table. Nearly all state is static, including
 * the one connection dbase that OpenDatabase closes and reopens on every call, so every instance
 * shares and overwrites it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TORTEZA.MailExaminerCommon;
using TORTEZA.Reader;
using TORTEZA.Reader.Reader2;
using TORTEZA.SysMessagingItems;
using CalendarFound = TORTEZA.Reader.Reader2.CalendarFound;
using DistributionListFound = TORTEZA.Reader.Reader2.DistributionListFound;
using IReaderObj = TORTEZA.Reader.Reader2.IReader2;
using GalneVan.Tools;
using SysFrame.Tools.OutlookComponent;


namespace MorkReader
{
    public class SqliteReader : IReader2
    {
        #region Member data
        public bool iscontactpresent = false;
        internal Guid _guid;
        internal string _folderPath;
        /// <summary>
        /// Folder entries keyed by folder id string that FolderScan walks; it starts as null.
        /// </summary>
        internal Dictionary<string, FolderEntry> _scannedFolders = null;
        
		/// <summary>
		/// Backing field of the static SrcFilePath, so one source path is shared by every reader
		/// instance and setting it on one changes it for all.
		/// </summary>
		public static string _srcFilePath;
		
        /// <summary>
        /// Holds GrpContactInfo objects. ReadGroupContactEntry matches list_cards rows to them by
        /// key.
        /// </summary>
        public static List<object> AllGroupContact = new List<object>();
        /// <summary>
        /// Distribution lists keyed by their DistList_ID string, filled by ReadContactProperties
        /// and looked up by GetDistributionList; entries stay across reads.
        /// </summary>
        public static Dictionary<string, DistListItem> _distributionListDictionary = new Dictionary<string, DistListItem>();
        /// <summary>
        /// Every contact AssignProperties builds is appended here, and PreviewContact searches it;
        /// this class only adds to it.
        /// </summary>
        public static List<ContactItem> AllContacts = new List<ContactItem>();
        /// <summary>
        /// Result slot of PreviewContact, set to null at the start of each search.
        /// </summary>
        public static ContactItem ContactPresent = new ContactItem();
	
		//Count for the total contact
        private static uint count = 0;
        public static List<string> folder_id = null;
        /// <summary>
        /// The one connection every query in this class runs on; OpenDatabase replaces it on each
        /// call, while ReadContactProperties opens it only when it is null.
        /// </summary>
        public static SQLiteConnection dbase = null;
        /// <summary>
        /// Card ids whose properties become contacts; ReadDtbsCardsTable only appends to it, so
        /// callers clear it first, as GetFolderItems does.
        /// </summary>
        public static List<string> ContactEntry = new List<string>();
        /// <summary>
        /// Member ids from list_cards; ReadDtbsCardsTable fills it from all lists, and
        /// ReadContactProperties clears and refills it for each group in turn.
        /// </summary>
        public static List<string> GroupContactEntry = new List<string>();
        /// <summary>
        /// Receives every member id matched by ReadGroupContactEntry; this class only appends to
        /// it.
        /// </summary>
        public static List<string> GroupContact = new List<string>();
        /// <summary>
        /// Name to value pairs of the card being read, cleared before each card and consumed by
        /// AssignProperties; Dictionary.Add throws if a card repeats a property name.
        /// </summary>
        public static Dictionary<string, string> CardsProperties = new Dictionary<string, string>();
        /// <summary>
        /// Contact under construction; ReadProperties sets it to null and AssignProperties replaces
        /// it when the card has properties.
        /// </summary>
        public static ContactItem Contact = null;
        public static DistListItem DistributionList = null;
        internal static string _strTempFolderPath = null; // TempStorageFolderPath
        /// <summary>
        /// Reader id string put into every MailboxID, FolderID, ContactID and DistributionListID
        /// this class creates; being static, the latest constructor or Settings call decides it for
        /// all instances.
        /// </summary>
        internal static string _strReaderID = null;
        private int _defaultScope = 128;
        /// <summary>
        /// Must be set, by Settings, SettingsforDisplayFiles, the Folder constructor or Scan,
        /// before AssignProperties or the list code run, since both read its m_strMailboxID.
        /// </summary>
        private static MailboxID _mailBoxId_Obj = null;
        private bool _isGetcontact = false;
        public static List<string> GrpContactID = new List<string>();
        //Boolean that tells whether the stop process is called or not.
        private bool _isStopProcess;

		private static Mailbox _mailbox;
		//Boolean variable used to reset the scanning status when new database file getting scanned.
		private bool _isReset;
        /// <summary>
        /// Folders registered by Scan and ScanContacts, keyed by folder id string; each key is
        /// built from a new Guid, so Dictionary.Add does not meet a repeated key.
        /// </summary>
        internal Dictionary<string, Folder> _mabFolders = new Dictionary<string, Folder>();
        /// <summary>
        /// Last Folder built by Settings, SettingsforDisplayFiles, Scan or ScanContacts; each of
        /// them overwrites it.
        /// </summary>
        internal static Folder _folder = null;

        #region Log object initilization
        internal static log4net.ILog _objLog = log4net.LogManager.GetLogger("SQlite Reader");
        #endregion Log object initilization

        public static FolderID folderId = null;
        public static DirectoryInfo dirInfo = null;
        public static string MailBoxName = null;
        /// <summary>
        /// Folder id string stored by Settings and copied into every new ContactID and
        /// DistributionListID, so contacts land in the folder last passed to Settings.
        /// </summary>
        public static string folderid = null;


        /// <summary>
        /// Member ids matched by the latest ReadGroupContactEntry call; it is cleared at the start
        /// of that call.
        /// </summary>
        public static List<string> GroupContactEntryList = new List<string>();
        /// <summary>
        /// Accumulates the matched member ids of every ReadGroupContactEntry call;
        /// ReadGroupContactProperties reads one contact per entry.
        /// </summary>
        public static List<string> GroupsContacts = new List<string>();
        public static FolderID f_folderid = new FolderID();
        /// <summary>
        /// Holds the card id of the run of properties rows being collected when no card ids were
        /// found.
        /// </summary>
        public static List<string> Propertiesuid = new List<string>();
        /// <summary>
        /// Parsing state from here to _nextAddValueId is static and reset by Initialize, so each
        /// constructor, Settings or SettingsforDisplayFiles call resets it for every instance.
        /// </summary>
        private static int _morkPosition = 0;
        private static int _count = 0;
        private static int _percentage = 0;
        private static byte[] _morkData;
        private static MorkReader.Core.MorkCore.MorkParsingType? _currentParsingType = null;
        private static Dictionary<int, string> _columns;
        private static Dictionary<int, string> _values;

        /// <summary>
        /// Unlike the other maps, Initialize creates this one only when it is null, so once it
        /// exists it and its contents survive later resets.
        /// </summary>
        private static Dictionary<int, int> _currentCells;
        private static Dictionary<int, Dictionary<int, int>> _rows;
        private static Dictionary<int, Dictionary<int, Dictionary<int, int>>> _rowScope;
        private static Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>> _table;
        private static Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>>> _tableScope;
        private static int _nextAddValueId = -1;
        #endregion Member data
        #region Function Definition

        /// <summary>
        /// Resets the static parsing state: position to zero, parse type to NPValues,
        /// _nextAddValueId to int.MaxValue, and new empty column, value, row, row scope, table and
        /// table scope maps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Initialize()
        {
            _morkPosition = 0;
            _currentParsingType = MorkReader.Core.MorkCore.MorkParsingType.NPValues;

            if (_currentCells == null)
                _currentCells = new Dictionary<int, int>();

            _nextAddValueId = int.MaxValue;

            _columns = new Dictionary<int, string>();
            _values = new Dictionary<int, string>();
            _rows = new Dictionary<int, Dictionary<int, int>>();
            _rowScope = new Dictionary<int, Dictionary<int, Dictionary<int, int>>>();
            _table = new Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>>();
            _tableScope = new Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>>>();
        }

        #region Sqlite Functions

        /// <summary>
        /// Gives the reader a new Guid and stores the source file in the static SrcFilePath, so
        /// creating a reader changes the path seen by every other instance. No MailboxID is built
        /// here; Scan or Settings creates one before any contact is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqliteReader(string p_strkey, string p_strFilePath, string p_tempStoragePath)
        {
            // Initialize LOGGER Instance.
            log4net.Config.XmlConfigurator.Configure();

            ReaderGuid = Guid.NewGuid();
            SrcFilePath = p_strFilePath;
            DestFolderPath = p_tempStoragePath;
            // The Guid's string form serves both as the temporary folder path and as the reader
            // id, and both fields are static, so a new reader replaces the id that existing
            // readers put into new ids.
            _strTempFolderPath = _strReaderID = Convert.ToString(ReaderGuid);
            Initialize();
            _defaultScope = 128;

        }

        /// <summary>
        /// Same setup as the path constructor but no paths are set, and a MailboxID is created at
        /// once from the reader id and a new Guid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqliteReader(Folder _folder1)
        {
            // Initialize LOGGER Instance.
            log4net.Config.XmlConfigurator.Configure();

            ReaderGuid = Guid.NewGuid();
            _strTempFolderPath = _strReaderID = Convert.ToString(ReaderGuid);
            Initialize();
            _defaultScope = 128;
            _mailBoxId_Obj = new MailboxID(_strReaderID, Guid.NewGuid().ToString());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqliteReader(FolderID p_objFolderIds, string p_strfilePath)
        {

        }

        /// <summary>
        /// Prepares static state for reading one file into a known folder. The reader id and
        /// mailbox id come from the FolderID, folderid and f_folderid keep the folder the contacts
        /// will belong to, and a new Mailbox and Folder are named after the path's last segment,
        /// e.g. C:\data\abook.sqlite gives abook.sqlite. Initialize also runs, resetting parsing
        /// state for every instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Settings(FolderID p_objFolderIds, string p_strfilePath)
        {
            // Initialize LOGGER Instance.
            log4net.Config.XmlConfigurator.Configure();

            SrcFilePath = p_strfilePath;
            _strTempFolderPath = _strReaderID = p_objFolderIds.m_objMailboxId.m_strReaderID;
            Initialize();
            _mailBoxId_Obj = p_objFolderIds.m_objMailboxId;
            folderid = p_objFolderIds.m_strFolderID;
            f_folderid = p_objFolderIds;
            // SrcFilePath was assigned above, and dirInfo reads its backing field, so that
            // assignment has to come first.
            dirInfo = new DirectoryInfo(_srcFilePath);
            MailBoxName = dirInfo.Name;


            _mailbox = new Mailbox(_mailBoxId_Obj, MailBoxName);
            // A new Guid gives this folder an id of its own, separate from the folder id taken
            // from p_objFolderIds.
            folderId = new FolderID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, Guid.NewGuid().ToString());

            _folder = new Folder(folderId, _mailbox.m_strMailboxName, _mailBoxId_Obj.m_strMailboxID, dirInfo.Name);

        }


        /// <summary>
        /// Same setup as Settings for callers that hold a reader id and a MailboxID but no
        /// FolderID. folderid and f_folderid are not touched, so ids built afterwards carry
        /// whatever folder id an earlier Settings call stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SettingsforDisplayFiles(string ReaderID, MailboxID MailboxID, string p_strfilePath)
        {
            // Initialize LOGGER Instance.
            log4net.Config.XmlConfigurator.Configure();

            SrcFilePath = p_strfilePath;
            _strTempFolderPath = _strReaderID = ReaderID;
            Initialize();
            _mailBoxId_Obj = MailboxID;

            dirInfo = new DirectoryInfo(SrcFilePath);
            MailBoxName = dirInfo.Name;



            _mailbox = new Mailbox(_mailBoxId_Obj, MailBoxName);
            folderId = new FolderID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, Guid.NewGuid().ToString());

            _folder = new Folder(folderId, _mailbox.m_strMailboxName, _mailBoxId_Obj.m_strMailboxID, dirInfo.Name);

        }
        #region Sqlite Properties
        public Guid ReaderGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _guid; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _guid = value; }
        }

        /// <summary>
        /// Static, so one path serves every reader; Scan, GetFolderItems and the explicit IReader
        /// path property all read and write it.
        /// </summary>
        public static string SrcFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _srcFilePath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _srcFilePath = value; }
        }

        public string DestFolderPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _folderPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _folderPath = value; }
        }
        #endregion Sqlite Properties
        #region Sqlite Function

        /// <summary>
        /// Reopens the database and keeps the member ids (column 1) of list_cards rows whose list
        /// key (column 0) matches a group already in AllGroupContact, so ReadGroupContactsTable has
        /// to run first. Cast throws InvalidCastException if AllGroupContact holds any other type.
        /// GroupContactEntryList is cleared on each call, while GroupContact and GroupsContacts are
        /// only appended to, so repeated calls append the same matches again. Each row is checked
        /// against every group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReadGroupContactEntry(string filename)
        {

            OpenDatabase(filename);
            GroupContactEntryList.Clear();
            string stm = "SELECT * FROM list_cards;";
            var sqlData = new SQLiteCommand(stm, dbase);
            SQLiteDataReader rdr = sqlData.ExecuteReader();
            while (rdr.Read())
            {
                if (AllGroupContact.Cast<GrpContactInfo>().Any(g => g.key == rdr.GetValue(0).ToString()))
                {
                    GroupContactEntryList.Add(rdr.GetValue(1).ToString());
                    GroupContact.Add(rdr.GetValue(1).ToString());
                }

            }
            // Copies this call's matches onto the end of GroupsContacts, which
            // ReadGroupContactProperties later walks.
            foreach (string i in GroupContactEntryList)
            {
                GroupsContacts.Add(i);
            }

        }

        /// <summary>
        /// Reopens the database and runs ReadProperties for each id in GroupsContacts, so
        /// ReadGroupContactEntry must have filled that list. Each id with properties rows produces
        /// its own contact event and AllContacts entry, once per occurrence of the id. With an
        /// empty list nothing is queried.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReadGroupContactProperties(string filename)
        {
            OpenDatabase(filename);
            if (GroupsContacts.Count != 0)
            {
                foreach (string i in GroupsContacts)
                {
                    ReadProperties(i);

                }
            }
        }
        /// <summary>
        /// Replaces the contents of AllGroupContact with one GrpContactInfo per row of lists: key
        /// from column 0, name from 2, nick name from 3 and description from 4. Column 1 is not
        /// read. A NULL column becomes an empty string through DBNull's ToString, so ToLower on
        /// these fields later gets a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Object> ReadGroupContactsTable(string filename)
        {

            OpenDatabase(filename);
            AllGroupContact.Clear();
            string stm = "SELECT * FROM lists;";
            var sqlData = new SQLiteCommand(stm, dbase);
            SQLiteDataReader rdr = sqlData.ExecuteReader();
            int fieldcount = rdr.FieldCount;
            while (rdr.Read())
            {
                GrpContactInfo _grpContactInfo = new GrpContactInfo();
                _grpContactInfo.key = rdr.GetValue(0).ToString();
                _grpContactInfo.name = rdr.GetValue(2).ToString();
                _grpContactInfo.nickName = rdr.GetValue(3).ToString();
                _grpContactInfo.description = rdr.GetValue(4).ToString();
                AllGroupContact.Add(_grpContactInfo);
            }

            // Returns the shared static list itself, so the next call's Clear also empties what an
            // earlier caller received.
            return AllGroupContact;
        }

        /// <summary>
        /// Reports whether the file can be queried for a properties table: true when the SELECT
        /// executes, false for any exception it throws, such as a missing table. Errors while
        /// opening are logged inside OpenDatabase and show up here as a failing query.
        /// GetFolderItems uses the result to choose between reading contacts and warning the user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckSQLfile(string filename)
        {
            OpenDatabase(filename);

            try
            {
                // The table name carries its own semicolon, so the statement built below is SELECT
                // * FROM properties; with nothing after it.
                string[] tableNames = new string[] { "properties;" };

                foreach (string tableName in tableNames)
                {
                    string stm = "SELECT * FROM " + tableName;
                    var sqlData = new SQLiteCommand(stm, dbase);
                    SQLiteDataReader rdr = sqlData.ExecuteReader();
                }
                // Only the query's execution is tested; the returned reader is neither read nor
                // closed.
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        

        /// <summary>
        /// Gathers card ids into ContactEntry from three sources, each in its own try so a missing
        /// table skips only that source: column 0 of cards, then, only when cards gave nothing,
        /// each distinct column 0 of properties, then column 1 of list_cards, which also fills
        /// GroupContactEntry. Errors outside the inner blocks, for example a null filename with
        /// ISExportNetwork set, are logged and end the method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReadDtbsCardsTable(string filename)
        {
            try
            {

                // With ISExportNetwork set, backslashes become forward slashes, e.g.
                // a\b\abook.sqlite becomes a/b/abook.sqlite; OpenDatabase applies the same
                // rewrite.
                if (SysFrame.Tools.OutlookComponent.AddFileViewWithoutMode.ISExportNetwork)
                {
                    filename = filename.Replace(@"\", "/");    
                }
                
                OpenDatabase(filename);
                try
                {

                    string stm = "SELECT * FROM cards;";
                    var sqlData = new SQLiteCommand(stm, dbase);
                    SQLiteDataReader rdr = sqlData.ExecuteReader();
                    int fieldcount1 = rdr.FieldCount;
                 
                    while (rdr.Read())
                    {
                        ContactEntry.Add(rdr.GetValue(0).ToString());
                    }
                }
                catch (Exception ex)
                {
                    
                    _objLog.Error("Card Table Not Present", ex);
                }

                try
                {

                    // The properties table is the fallback source: when cards is missing or empty,
                    // each distinct owner id in its first column counts as a card, and Contains
                    // keeps each id once.
                    if (ContactEntry.Count == 0)
                    {
                        string stm = "SELECT * FROM properties;";
                        var sqlData = new SQLiteCommand(stm, dbase);
                        SQLiteDataReader rdr = sqlData.ExecuteReader();
                        while (rdr.Read())
                        {
                            if (!ContactEntry.Contains(rdr.GetValue(0).ToString()))
                                ContactEntry.Add(rdr.GetValue(0).ToString());
                            }
                    }
                }
                catch (Exception ex)
                {
                  
                }
                

                try
                {
                    string stm = "SELECT * FROM list_cards;";
                    var sqlData = new SQLiteCommand(stm, dbase);
                    SQLiteDataReader rdr = sqlData.ExecuteReader();
                    // Each list member id is recorded once in GroupContactEntry and, if absent, in
                    // ContactEntry, so a member without a cards row still becomes a contact and a
                    // member that is also a card is read only once.
                    while (rdr.Read())
                    {
                        if(!GroupContactEntry.Contains(rdr.GetValue(1).ToString()))
                        GroupContactEntry.Add(rdr.GetValue(1).ToString());
                        if (!ContactEntry.Contains(rdr.GetValue(1).ToString())) {
                            ContactEntry.Add(rdr.GetValue(1).ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    
                   _objLog.Error("list_cards Table Not Found",ex);
                }

                
            }
            catch (Exception ex)
            {
                _objLog.Error("ReadDtbsCardsTable()", ex);
            }

        }

        /// <summary>
        /// Builds contacts and distribution lists from the ids ReadDtbsCardsTable collected and
        /// returns how many contacts AssignProperties made during this call. With ids present it
        /// reads each card, then builds one DistListItem per row of lists. With no ids it falls
        /// back to walking the properties table in row order. An exception outside the group block
        /// ends the work, and the count reached so far is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint ReadContactProperties(string filename)
        {
            count = 0;
            try
            {
                // Key for members in each group's objaddressbooklist; it is not reset per group,
                // so if the first group has three members they take keys 0 to 2 and the next
                // group's members start at 3.
                int AdvSearchKey = 0;

                if (ContactEntry.Count != 0)
                {
                    // The connection is opened only when none exists; a dbase left open by
                    // ReadDtbsCardsTable is reused as it is.
                    if (dbase == null)
                    {
                        dbase = new SQLiteConnection("Data Source=" + filename);
                        dbase.Open();
                    }

                    // Each ReadProperties call scans the whole properties table, so n cards over r
                    // rows cost n times r row reads.
                    foreach (string CardName in ContactEntry)
                    {
                        ReadProperties(CardName);
                    }

                    try
                    {
                        // Any exception in this block, such as a member repeating a property name,
                        // is logged and stops the remaining groups, while contacts already built
                        // are kept and still counted.
                        ReadGroupContactsTable(filename);
                        if (AllGroupContact.Count != 0)
                        {
                            foreach (GrpContactInfo contact in AllGroupContact)
                            {
                                // Called once per group, this reopens dbase and scans list_cards
                                // for every loaded group; the members of the current group are
                                // then taken from the query further down.
                                ReadGroupContactEntry(filename);
                                AddressBookListClass objaddressbooklist = new AddressBookListClass();


                                objaddressbooklist.Name = contact.name;
                                // LowerCaseName and NickName are stored lower-cased, while Name
                                // and Description keep their case.
                                objaddressbooklist.LowerCaseName = contact.name.ToLower();
                                objaddressbooklist.NickName = contact.nickName.ToLower();
                                objaddressbooklist.Description = contact.description;
                                GroupContactEntry.Clear();
                                // dbase is reopened again before the group's list_cards query,
                                // replacing the connection that ReadGroupContactEntry just opened.
                                OpenDatabase(filename);
                                string stm = "SELECT * FROM list_cards;";
                                var sqlData = new SQLiteCommand(stm, dbase);
                                SQLiteDataReader rdr = sqlData.ExecuteReader();
                                while (rdr.Read())
                                {
                                    // A row belongs to this group when column 0 equals the group
                                    // key; column 1 is the member's card id.
                                    if (rdr.GetValue(0).ToString().Equals(contact.key))
                                    {
                                        GroupContactEntry.Add(rdr.GetValue(1).ToString());

                                    }
                                }
                                foreach (string ContactKey in GroupContactEntry)
                                {

                                    // For each member the whole properties table is scanned again,
                                    // and only FirstName, DisplayName and PrimaryEmail are taken
                                    // into the list entry.
                                    string stm1 = "SELECT * FROM properties;";
                                    var sqlData1 = new SQLiteCommand(stm1, dbase);
                                    SQLiteDataReader rdr1 = sqlData1.ExecuteReader();
                                    CardsProperties.Clear();

                                    while (rdr1.Read())
                                    {
                                        string s = rdr1.GetValue(0).ToString();
                                        if (rdr1.GetValue(0).ToString().Equals(ContactKey.ToString()))
                                        {
                                            CardsProperties.Add(rdr1.GetValue(1).ToString(), rdr1.GetValue(2).ToString());

                                        }

                                    }
                                    rdr1.Close();
                                    sqlData1.Dispose();


                                    AddressBookFields memberproperties = new AddressBookFields();
                                    if (CardsProperties.ContainsKey("FirstName"))
                                        memberproperties.FirstName = CardsProperties["FirstName"];
                                    if (CardsProperties.ContainsKey("DisplayName"))
                                        memberproperties.DisplayName = CardsProperties["DisplayName"];
                                    if (CardsProperties.ContainsKey("PrimaryEmail"))
                                        memberproperties.Email = CardsProperties["PrimaryEmail"];

                                    // A member with none of the three properties still gets an
                                    // entry, with those fields left at their defaults.
                                    objaddressbooklist[AdvSearchKey] = memberproperties;
                                    AdvSearchKey++;

                                }

                                // Each group becomes a DistListItem with a new Guid id in the
                                // current folderid; if _mailBoxId_Obj is not set, this line throws
                                // and the catch above ends the group loop.
                                DistributionList = new DistListItem();
                                DistributionList.DLName = objaddressbooklist.Name;
                                DistributionList.m_objIPMClassType = IPMClassType.Distribution_List;
                                DistributionList.DistList_ID = new DistributionListID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, folderid, Guid.NewGuid().ToString(), FolderType.Contact);
                                DistributionList.DistList_ID.m_objFolderID.m_strFolderID = folderid;



                                // Every member becomes an SMTP entry named by its DisplayName with
                                // PrimaryEmail as address, and Members is created on the first
                                // member if it is null.
                                foreach (AddressBookFields member in objaddressbooklist.AddressBookList.Values)
                                {
                                    DistListEntry entry = new DistListEntry();
                                    entry.EmailID = member.Email;
                                    entry.Name = member.DisplayName;
                                    entry.EntryID = member.Id;
                                    entry.Type = "SMTP";
                                    if (DistributionList.Members == null)
                                        DistributionList.Members = new System.Collections.ArrayList();
                                    DistributionList.Members.Add(entry);
                                }

                                // The list is stored here for GetDistributionList and, when that
                                // dictionary exists, in MorkStructureReader's dictionary, then
                                // passed to ViewManager's distribution-list handler.
                                if (!_distributionListDictionary.ContainsKey(DistributionList.DistList_ID.strDistributionListID))
                                    _distributionListDictionary.Add(DistributionList.DistList_ID.strDistributionListID, DistributionList);

                                if (MorkStructureReader._distributionListDictionary != null)
                                {
                                    if (!MorkStructureReader._distributionListDictionary.ContainsKey(DistributionList.DistList_ID.strDistributionListID))
                                        MorkStructureReader._distributionListDictionary.Add(DistributionList.DistList_ID.strDistributionListID, DistributionList);
                                }

                                ViewManager.p_IReaderObj_eventDistListFound(DistributionList);
                            }
                        }
                    }

                    catch (Exception ex)
                    {
                        _objLog.Error("Method Name :  ReadContactProperties, GrpContact found event", ex);
                    }
                }
                else
                {
                    // No card ids were found, so contacts are built straight from properties in
                    // table order: while consecutive rows share the same first column, their name
                    // and value pairs collect in CardsProperties. When a row with another id
                    // arrives, AssignProperties builds a contact from the collected pairs and a
                    // new run starts with that id. This branch queries dbase as it stands and does
                    // not open it.
                    string stm = "SELECT * FROM properties;";
                    var sqlData = new SQLiteCommand(stm, dbase);
                    SQLiteDataReader rdr = sqlData.ExecuteReader();
                    string id = null;
                    string stm2 = "SELECT * FROM properties;";
                    var sqlData2 = new SQLiteCommand(stm, dbase);
                    SQLiteDataReader rdr1 = sqlData2.ExecuteReader();
                   
                    CardsProperties.Clear();
                    int CountForFirst = 0;
                   
                    while (rdr1.Read())
                    {
                        CountForFirst++;
                        // The very first row seeds Propertiesuid with its id, so the first run has
                        // an owner to compare later rows against.
                        if (CountForFirst == 1)
                        {
                            if (!Propertiesuid.Contains(rdr1.GetValue(0).ToString()))
                            {
                                Propertiesuid.Add(rdr1.GetValue(0).ToString());

                            }
                        }


                        if (Propertiesuid.Contains(rdr1.GetValue(0).ToString()))
                        {
                            CardsProperties.Add(rdr1.GetValue(1).ToString(), rdr1.GetValue(2).ToString());

                        }
                        else
                        {
                            AssignProperties();
                            Propertiesuid.Clear();
                            Propertiesuid.Add(rdr1.GetValue(0).ToString());
                            CardsProperties.Clear();
                        }
                    }
                    // Signals MorkStructureReader that the file yielded no card ids.
                    if (ContactEntry.Count == 0)
                        MorkStructureReader.emptysqlitefile = true; 
                }
            }
            catch (Exception ex)
            {
                _objLog.Error("Method Name :  ReadContactProperties", ex);
            }

            // Returns the number of contacts built by this call.
            return count;
        }

        /// <summary>
        /// Reads one card: scans every properties row on the current dbase, keeps the name and
        /// value pairs (columns 1 and 2) whose column 0 equals CardName, and hands them to
        /// AssignProperties. A card with no rows leaves CardsProperties empty, so no contact is
        /// made and count does not change. dbase must already be open, and a repeated property name
        /// makes Add throw out of this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReadProperties(string CardName)
        {
            // Contact is cleared first, so a card with no properties leaves it null instead of
            // holding the previous card's contact.
            if (Contact != null)
            {
                Contact = null;
            }
            string stm = "SELECT * FROM properties;";
            var sqlData = new SQLiteCommand(stm, dbase);
            SQLiteDataReader rdr = sqlData.ExecuteReader();

            CardsProperties.Clear();

            while (rdr.Read())
            {
                string s = rdr.GetValue(0).ToString();
                if (rdr.GetValue(0).ToString().Equals(CardName.ToString()))
                {
                    CardsProperties.Add(rdr.GetValue(1).ToString(), rdr.GetValue(2).ToString());

                }


            }
            rdr.Close();
            sqlData.Dispose();
            AssignProperties();
        }

         

        #endregion Sqlite Function
        #endregion Sqlite Functions


        #region IReader interface function implementation

        #region IReader interface Properties

        /// <summary>
        /// The explicit IReader property reads and writes the same _guid as ReaderGuid.
        /// </summary>
        Guid TORTEZA.Reader.IReader.m_ReaderGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _guid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _guid = value;
            }
        }
        public Guid m_ReaderGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                throw new NotImplementedException();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                throw new NotImplementedException();
            }
        }

        public string m_strDestFolderPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                throw new NotImplementedException();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Forwards to the static SrcFilePath, so setting it through any instance changes the path
        /// for all of them.
        /// </summary>
        string TORTEZA.Reader.IReader.m_strSrcFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SrcFilePath;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SrcFilePath = value;
            }
        }
        #endregion IReader interface Properties

        #region IReader interface Events
        //Event CalendarFound is initialized with null by default.
        public event CalendarFound eventCalendarFound = null;

        //Event ContactFound is initialized with null by default.
        public event ContactFound eventContactFound = null;

        //Event TaskFound is initialized with null by default.
        public event TaskFound eventTaskFound = null;

        //Event NoteFound is initialized with null by default.
        public event NoteFound eventNoteFound = null;

        //Event JournalFound is initialized with null by default.
        public event JournalFound eventJournalFound = null;

        //Event DistributionListFound is initialized with null by default.
        public event DistributionListFound eventDistListFound = null;

        //Event MailboxFound is initialized with null by default.
        public event MailboxFound eGetMailbox = null;

        //Event FolderFound is initialized with null by default.
        public event FolderFound eGetFolder = null;

        //Event Mail Found is initialized with null by default.
        public event MailFound eGetMail = null;

        //Event AttachmentFound is initialized with null by default.
        public event AttachmentFound eGetAttachment = null;

        //Event UpdatePercentage is initialized with null by default.
        public event UpdatePercentage eGetPercentage = null;

        public event FolderItemsCompletion eFolderItemsCompletion = null;

        #endregion IReader interface Events

        #region IReader interface Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeSerialize(string p_strDeSerialiseFilePath)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetAllFolders(MailboxID p_objMailBoxId)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetAllMailBoxes()
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Attachment GetAttachment(AttachmentID p_objAttachmentID)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetAttachmentsFromAttachmentIds(AttachmentID[] p_objAttachmentIds)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppointmentItem GetCalendar(GetParams p_objGetParams, AppointmentID p_objCalendarID)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetCalendarList(GetParams p_objGetParams, AppointmentID[] p_objCalendarIDs)
        {
            throw new NotImplementedException();
        }

        //Get a specific Contact by Contact ID
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContactItem GetContact(GetParams p_objGetParams, ContactID p_objContactID)
        {
          // Only searches contacts already built by earlier reads; nothing is read from the file
          // here.
          return PreviewContact(p_objGetParams, p_objContactID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetContactList(GetParams p_objGetParams, ContactID[] p_objContactIDs)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetDistributionItemsList(GetParams p_objGetParams, DistributionListID[] p_objMailId)
        {
            throw new NotImplementedException();
        }

        //Get a specific Distribution List from an Archive by DistributionList ID
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DistListItem GetDistributionList(GetParams p_objGetParams, DistributionListID p_objDistributionListID)
        {
            DistListItem p_objDistributionList = null;

            // The dictionary indexer throws KeyNotFoundException for an id that no earlier read
            // stored.
            return p_objDistributionList = _distributionListDictionary[p_objDistributionListID.strDistributionListID];
        }

        //Get the ContactFolder Items in Quick Scan Mode
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetFolderItems(GetParams p_objGetParams, FolderID p_objFolderIds)
        {
            // Settings runs first because it sets folderid and the mailbox id that
            // AssignProperties and the list code put into every new id.
            Settings(p_objFolderIds, _srcFilePath);
            bool success = CheckSQLfile(_srcFilePath);
            if (success)
            {
                // ReadDtbsCardsTable only appends, so without this Clear the ids of a previously
                // read file would be looked up again in this one.
                ContactEntry.Clear();
                ReadDtbsCardsTable(_srcFilePath);
                // m_TotalMailCount is zeroed before the read, and the value returned is the number
                // of contacts built by it.
                ViewManager.m_TotalMailCount = 0;
                return ReadContactProperties(_srcFilePath);
            }
            else
            {
                SysUtil.ShowAlert("PrinoVex Thunderbird Address Book Converter", "Please select proper file", Choice.Ok, IconType.Warning);
                // After the warning it still calls ReadContactProperties with a null path. The
                // card ids of an earlier file are cleared first, so nothing is read and 0 is
                // returned.
                ContactEntry.Clear();
                return ReadContactProperties(null);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetFolderItems(FolderID p_objFolderIds)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public JournalItem GetJournal(GetParams p_objGetParams, JournalID p_objJournalID)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetJournalList(GetParams p_objGetParams, JournalID[] p_objJournalIDs)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Mail GetMail(GetParams p_objGetParams, MailID p_objMailId)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Mail GetMail(MailID p_objMailId)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetMailList(GetParams p_objGetParams, MailID[] p_objMailId)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetMailList(MailID[] p_objMailId)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NoteItem GetNote(GetParams p_objGetParams, NoteID p_objNoteID)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetNoteList(GetParams p_objGetParams, NoteID[] p_objNotesIDs)
        {
            throw new NotImplementedException();
        }

        //Get Reader ID for the SQlite Reader
        [MethodImpl(MethodImplOptions.NoInlining)]
        Guid TORTEZA.Reader.IReader.GetReaderGuid()
        {
            return ReaderGuid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetReaderSubType()
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TaskItem GetTask(GetParams p_objGetParams, TaskID p_objTaskID)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetTaskList(GetParams p_objGetParams, TaskID[] p_objTaskIDs)
        {
            throw new NotImplementedException();
        }

        //Reset scanning
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            _isReset = false;
        }

        //Get file store scanned
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Scan(ScanParams p_objScanParams)
        {
            // Registers the source with the view before any items are read. A directory gets a
            // mailbox named after the directory and is walked by FolderScan. A file gets a mailbox
            // named after the file without its extension, e.g. abook.sqlite gives abook, and one
            // Contact folder whose path is that name followed by \Contacts.
            string _strTempMailBoxName = null;
            bool _isSuccess = false;
            FolderID _folderID = null;
            DirectoryInfo objDir = null;
          
            // File.GetAttributes throws for a path that does not exist, and it sits outside any
            // try, so that exception reaches the caller.
            FileAttributes attr = File.GetAttributes(SrcFilePath);
            if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
            {
                if (!Directory.Exists(SrcFilePath))
                    return _isSuccess;

                // A new mailbox id is made on every scan, so items from an earlier scan carry a
                // different mailbox id.
                _mailBoxId_Obj = new MailboxID(_strReaderID, Guid.NewGuid().ToString());
                objDir = new DirectoryInfo(SrcFilePath);
                _strTempMailBoxName = objDir.Name;
                _mailbox = new Mailbox(_mailBoxId_Obj, _strTempMailBoxName);
                if (this.eGetMailbox != null)
                    this.eGetMailbox(_mailbox);


                return FolderScan();
            }
            else
            {
                try
                {
                _mailBoxId_Obj = new MailboxID(_strReaderID, Guid.NewGuid().ToString());
                _mailbox = new Mailbox(_mailBoxId_Obj, Path.GetFileNameWithoutExtension(_srcFilePath));
				
				//Fire Mailbox Found event
				//Check whether Mailbox found event is null.
				if (this.eGetMailbox != null)
					this.eGetMailbox(_mailbox);
					
				// DirectoryInfo is used on the file path only for its Name, the folder's display
				// name, and its ToString, which is recorded in AddedFilesinUI.
				objDir = new DirectoryInfo(_srcFilePath);

				
				_folderID = new FolderID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, Guid.NewGuid().ToString());
				_folder = new Folder(_folderID, _mailbox.m_strMailboxName, _mailbox.m_objMailboxID.m_strMailboxID, objDir.Name);
				_folder.m_FolderType = FolderType.Contact;

                // Tells MorkStructureReader that a readable file has been found.
                MorkStructureReader.validfilefound = true;
                _folder.m_folderPath = _mailbox.m_strMailboxName + "\\Contacts";
                // Keyed by the folder id just built from a new Guid, so scanning the same file
                // twice registers two folders.
                _mabFolders.Add(_folder.m_objFolderID.m_strFolderID, _folder);
                if (this.eGetFolder != null)
                    this.eGetFolder(_folder);

                

                MorkStructureReader.AddedFilesinUI.Add(objDir.ToString());
                }
                catch (Exception ex)
                {
                    _objLog.Error("Scan()", ex);
                }

                // Returns true even when the block above threw; the exception is only logged.
                return true;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool StopProcess()
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Serialize(string p_strSerialiseFilePath)
        {
            throw new NotImplementedException();
        }
        #endregion IReader interface Methods

        #endregion IReader interface function implementation
        

        /// <summary>
        /// Linear search of AllContacts for the first contact whose Contact_ID is equal by
        /// ContactID's == operator; returns null when none matches. An exception while comparing
        /// one item is ignored and the search goes on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ContactItem PreviewContact(
			GetParams p_objGetParams, 
			ContactID p_objContactID)
        {
            try
            {
                // Reset first, so a miss returns null and not the previous search's result.
                ContactPresent = null;
                foreach (ContactItem p in AllContacts)
                {

                    try
                    {
                        if (p.Contact_ID==p_objContactID)
                        {
                            ContactPresent = p;
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                       
                    }
                }
            }
            catch(Exception ex)
            {
                
            }
            return ContactPresent;

        }

        /// <summary>
        /// Method iterates through selected folder and its subfolders recursively and send
        /// sub folders and mails to view.
        /// </summary>		
        /// <returns>true or false based on scanning status.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FolderScan()
        {
            // Reports 20 percent once FindAllFolders returns, then splits the remaining 80 evenly
            // over the folders in _scannedFolders with integer division, e.g. 3 folders give a
            // step of 26 and end at 98. A set _isStopProcess ends the loop and makes the result
            // false, and any exception is swallowed, which also leaves it false.
            bool _isPSTScanned = false;
            string _strMailBoxName = null;
            int _scanningPercent = 0;
            int _step = 0;
            List<string> listExtension = new List<string>();
            try
            {
                FindAllFolders(_srcFilePath, null, _strMailBoxName);
                _scanningPercent = 20;
                if (eGetPercentage != null)
                    eGetPercentage(_scanningPercent);

                // With no folders to scan the progress jumps from 20 to 100 and the scan counts as
                // done.
                if (_scannedFolders.Count == 0)
                {
                    _scanningPercent += 80;
                    if (eGetPercentage != null)
                        eGetPercentage(_scanningPercent);
                    return true;
                }

                //Calculate step to increment percentage.
                _step = 80 / (_scannedFolders.Count);

                //Add extensions to list that has to be checked
                //for a store is valid or not.
                listExtension.Add(".sqlite");
                foreach (string folderIds in _scannedFolders.Keys)
                {
                    if (_isStopProcess)
                    {
                        break;
                    }

                    // Scan all contacts in folders.
                    ScanFolderContacts(folderIds, _scannedFolders[folderIds], listExtension);
                    _scanningPercent += _step;
                    if (eGetPercentage != null)
                        eGetPercentage(_scanningPercent);
                }

                if (_isStopProcess)
                    _isPSTScanned = false;
                else
                    _isPSTScanned = true;
            }
            catch (Exception ex)
            {
            }
            return _isPSTScanned;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FindAllFolders(string FolderPath, FolderID ParentFolderId, string pParentFolderPath)
        {
            DirectoryInfo mailDir = null;
            DirectoryInfo[] subFolders = null;
            Folder subFolder = null;
            FolderID folderIds = null;
            FolderEntry folderEntry = null;
            string FilePath = null;
            string _strFolderPath = null;
            try
            {
                //Check if stop process is called.
                if (_isStopProcess)
                    return;
            }
            catch (Exception ex)
            {

            }
            mailDir = null;
            subFolders = null;
            subFolder = null;
            folderIds = null;
        }


        //Scan all contact files in specified folder.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScanFolderContacts(string folderIds, FolderEntry folderEntry, List<string> ExtensionList)
        {            
            // For each extension in ExtensionList, lists the files in the entry's directory whose
            // names end with it, and hands them to ScanContacts; FolderScan passes only .sqlite. A
            // missing directory or a set _isStopProcess does nothing, and exceptions are
            // swallowed.
            string[] fileName = null;

            try
            {
                //Check if stop process is called.
                if (_isStopProcess)
                    return;

                if (Directory.Exists(folderEntry.FolderPath))
                {
                    for (int intInc = 0; intInc < ExtensionList.Count; intInc++)
                    {
                        fileName = Directory.GetFiles(folderEntry.FolderPath, "*" + ExtensionList[intInc]);
                        ScanContacts(folderIds, folderEntry, fileName);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            fileName = null;
        }


        //Scan all contact files in specified folder for UI representation.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScanContacts(string folderIds, FolderEntry folderEntry, string[] f_ContactFiles)
        {
            // Turns each file into a Contact folder under the entry's folder, named after the file
            // with the mailbox name as its path, and announces it through eGetFolder. A failure on
            // one file is logged and the loop goes on; _isStopProcess is checked before each file.
            FolderID _parentFolderID = null;
            string FilePath = null;
            string _strFolderPath = null;
            FolderID _objFolderID = null;
            DirectoryInfo fileInfo = null;
            try
            {
                //Check if stop process is called.
                if (_isStopProcess)
                    return;
                if (Directory.Exists(folderEntry.FolderPath))
                {
                    _parentFolderID = FolderID.GetFolderObject(folderIds);
                    for (int intFileCount = 0; intFileCount < f_ContactFiles.Length; intFileCount++)
                    {
                        if (_isStopProcess)
                        {
                            break;
                        }
                        try
                        {
                            fileInfo = new DirectoryInfo(f_ContactFiles[intFileCount]);
                            _objFolderID = new FolderID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, Guid.NewGuid().ToString());
                            _folder = new Folder(_objFolderID, _mailbox.m_strMailboxName, _mailbox.m_objMailboxID.m_strMailboxID, fileInfo.Name);
                            // The parent is the folder held by the folder entry; if that is null,
                            // this line throws and only the current file is skipped.
                            _folder.m_parentFolderID = folderEntry.folder.m_objFolderID.m_strFolderID;
                            _folder.m_FolderType = FolderType.Contact;
                            _folder.m_folderPath = _mailbox.m_strMailboxName;
                            // Each key comes from a new Guid, so every file adds its own folder
                            // even if a file is seen twice.
                            _mabFolders.Add(_folder.m_objFolderID.m_strFolderID, _folder);
                            if (this.eGetFolder != null)
                                this.eGetFolder(_folder);
                        }
                        catch (Exception ex)
                        {
                            _objLog.Error("ScanContacts()", ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            _parentFolderID = null;
            f_ContactFiles = null;
        }

     


        /// <summary>
        /// Method removes invalid characters in mails folder path and returns
        /// proper folder path.
        /// </summary>
        /// <param name="FolderName">Contains path of currently scanning folder.</param>
        /// <returns>Valid path for folder that will be created.</returns>        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string RemoveInvalidChar(string FolderName)
        {
            // Replaces each character returned by Path.GetInvalidFileNameChars except the
            // backslash with an underscore, so path separators survive: on Windows a:b\c?d becomes
            // a_b\c_d, and forward slashes, also in that set, become underscores. For null input
            // Replace throws, the catch swallows it and null is returned.
            char[] invalidchar = null;
            string tempFolderName = null;
            try
            {
                tempFolderName = FolderName;
                //Get invalid characters present in path.
                invalidchar = Path.GetInvalidFileNameChars();

                foreach (char s in invalidchar)
                {
                    //Avoid removing Path separators.
                    if (s == '\\')
                    {
                        continue;
                    }
                    //Replace invalid character with "_".
                    tempFolderName = tempFolderName.Replace(s, '_');
                }
            }
            catch (Exception ex)
            {
            }
            invalidchar = null;
            return tempFolderName;
        }


        #endregion Function Definition

        /// <summary>
        /// Makes dbase a newly opened connection to filename, closing any previous connection
        /// first, so all later queries in this class run against this file. Errors are logged and
        /// not rethrown, which can leave dbase unusable; the next query then fails inside its
        /// caller's try block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenDatabase(string filename)
        {
            if (dbase == null)
            {
                try
                {
                    if (SysFrame.Tools.OutlookComponent.AddFileViewWithoutMode.ISExportNetwork)
                    {
                        filename = filename.Replace(@"\", "/");
                    }
                    dbase = new SQLiteConnection("Data Source=" + filename); 
                    dbase.Open();

                }
                catch (Exception ex)
                {
                    _objLog.Error("OpenDatabase() " + ex);
                }
            }
            else
            {
                try
                {
                    if (SysFrame.Tools.OutlookComponent.AddFileViewWithoutMode.ISExportNetwork)
                    {
                        filename = filename.Replace(@"\", "/");
                    }
                    dbase.Close();
                    dbase = null;
                    dbase = new SQLiteConnection("Data Source=" + filename);
                    dbase.Open();

                }
                catch (Exception ex)
                {
                    _objLog.Error("OpenDatabase() " + ex);
                }
            }

        }

        /// <summary>
        /// Builds one ContactItem from CardsProperties and does nothing when it is empty. Otherwise
        /// the contact gets a new ContactID from the reader id, _mailBoxId_Obj and folderid, so
        /// Settings or an equal setup must have run first. Property names match exactly, and where
        /// a field is set twice the later assignment wins. The finished contact goes to
        /// ViewManager's contact handler, then into AllContacts, and count is raised by one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AssignProperties()
        {
            int offset = 0;
            if (CardsProperties.Count != 0)
            {

                Contact = new ContactItem();
               ContactID Contactmember_id= new ContactID();
               Contactmember_id = new ContactID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, folderid, Guid.NewGuid().ToString());

               if (Contact != null)
               {

                   Contact.Contact_ID = Contactmember_id;
                   Contact.m_objIPMClassType = IPMClassType.Contact;
                   #region common Fields

                   #region Note
                   // Notes become the contact body.
                   if (CardsProperties.ContainsKey("Notes"))
                       Contact.Body = CardsProperties["Notes"];

                   #endregion Note
                   #region WorkCountry
                   // Work properties map to the business address fields, home properties to the
                   // home address fields.
                   if (CardsProperties.ContainsKey("WorkCountry"))
                       Contact.BusinessAddressCountry = CardsProperties["WorkCountry"];
                   #endregion WorkCountry

                   #region _GoogleTalk


                   // Instant-messaging handles come from underscore-prefixed property names and
                   // are copied as they are when present.
                   if (CardsProperties.ContainsKey("_GoogleTalk"))
                       Contact.GoogleTalk = CardsProperties["_GoogleTalk"];

                   #endregion
                   #region Yahoo
                   if (CardsProperties.ContainsKey("_Yahoo"))
                       Contact.Yahoo = CardsProperties["_Yahoo"];
                   #endregion Yahoo
                   #region AOl
                   if (CardsProperties.ContainsKey("_AimScreenName") )
                       Contact.AIM = CardsProperties["_AimScreenName"];
                   #endregion AOl
                   #region "Skype
                   if (CardsProperties.ContainsKey("_Skype"))
                       Contact.Skype = CardsProperties["_Skype"];
                   #endregion "Skype
                   #region Qq
                   if (CardsProperties.ContainsKey("_QQ"))
                       Contact.QQ = CardsProperties["_QQ"];
                   #endregion Qq
                   #region Msn
                   if (CardsProperties.ContainsKey("_MSN"))
                       Contact.MSN = CardsProperties["_MSN"];
                   #endregion Msn
                   #region Icq
                   if (CardsProperties.ContainsKey("_ICQ"))
                       Contact.ICQ = CardsProperties["_ICQ"];
                   #endregion Icq
                   #region JabberId
                   if (CardsProperties.ContainsKey("_JabberId"))
                       Contact.JabberID = CardsProperties["_JabberId"];
                   #endregion JabberId
                   #region _IRC
                   if (CardsProperties.ContainsKey("_IRC"))
                       Contact.IRCNick = CardsProperties["_IRC"];
                   #endregion _IRC
                   #region Custom1
                   // Custom1 to Custom4 are copied across unchanged.
                   if (CardsProperties.ContainsKey("Custom1"))
                   {
                       Contact.Custom1 = CardsProperties["Custom1"];
                   }
                   #endregion Custom1
                   #region custom2
                   if (CardsProperties.ContainsKey("Custom2"))
                   {
                       Contact.Custom2 = CardsProperties["Custom2"];
                   }
                   #endregion
                   #region custom3
                   if (CardsProperties.ContainsKey("Custom3"))
                   {
                       Contact.Custom3 = CardsProperties["Custom3"];
                   }
                   #endregion
                   #region custom4
                   if (CardsProperties.ContainsKey("Custom4"))
                   {
                       Contact.Custom4 = CardsProperties["Custom4"];
                   }
                   #endregion
                   #region Image in Contact
                   try
                   {
                       if (CardsProperties.ContainsKey("PhotoURI"))
                       {

                           string data = CardsProperties["PhotoURI"].ToString();

                           // The first eight characters of PhotoURI are dropped and the rest is
                           // used as a local file path; a value shorter than eight characters
                           // throws, and the catch leaves the contact without a picture.
                           data = data.Substring(8);
                           _objLog.Error(data);
                          
                           // When the file exists its bytes become an attachment marked as the
                           // contact photo, with the path as file name; a path that does not exist
                           // adds nothing.
                           if (File.Exists(data))
                           {
                               _objLog.Error("Inside Attachment path found ");
                               Attachment AttachmentItem = new TORTEZA.SysMessagingItems.Attachment();
                               Contact.HasPicture = true;
                               AttachmentItem.AsArray = File.ReadAllBytes(data);
                               AttachmentItem.AttachmentContactPhoto = true;
                               AttachmentItem.FileName = data;
                               if (Contact.Attachments == null)
                                   Contact.Attachments = new ArrayList();
                               Contact.Attachments.Add(AttachmentItem);
                               
                           }
                          
                       }
                   }
                   catch (Exception ex)
                   {
                   }
                   #endregion Image in Contact
                   #region WorkZipCode
                   if (CardsProperties.ContainsKey("WorkZipCode"))
                       Contact.BusinessAddressPostalCode = CardsProperties["WorkZipCode"];
                   #endregion WorkZipCode
                   #region WorkZipCode
                   if (CardsProperties.ContainsKey("WorkZipCode"))
                       Contact.BusinessAddressPostalCode = CardsProperties["WorkZipCode"];
                   #endregion WorkZipCode
                   #region email1DisplayName
                   // PreferDisplayName becomes the display name of the first email address.
                   if (CardsProperties.ContainsKey("PreferDisplayName"))
                       Contact.Email1DisplayName = CardsProperties["PreferDisplayName"];
                   #endregion email1DisplayName
                   #region WorkPhone
                   if (CardsProperties.ContainsKey("WorkPhone"))
                       Contact.BusinessTelephoneNumber = CardsProperties["WorkPhone"];
                   #endregion WorkPhone
                   #region HomeZipCode
                   if (CardsProperties.ContainsKey("HomeZipCode"))
                       Contact.HomeAddressPostalCode = CardsProperties["HomeZipCode"];
                   #endregion HomeZipCode
                   #region BirthMonth




                   // Three birthday sources are tried in order: BirthDay, BirthMonth and BirthYear
                   // together; only day and month, with year 1900; otherwise a BDAY line in the
                   // raw _vCard text. A Birthday property handled further down can still replace
                   // the result.
                   if ((CardsProperties.ContainsKey("BirthMonth")) && (CardsProperties.ContainsKey("BirthDay")) &&
                       (CardsProperties.ContainsKey("BirthMonth")) && (CardsProperties.ContainsKey("BirthYear")))
                   {
                       try
                       {
                           // BirthYear is used as the year of the date.
                           offset = Int16.Parse(CardsProperties["BirthYear"]);
                           // Builds a day-month-year string such as "5-7-1990" and leaves the order
                           // of day and month to Convert.ToDateTime, so the current culture
                           // decides how the string is read.
                           string combined_birthday = CardsProperties["BirthDay"] + "-" + CardsProperties["BirthMonth"] + "-" + offset.ToString();
                           System.DateTime date = System.Convert.ToDateTime(combined_birthday);
                           Contact.Birthday = date;
                           // Birthdate is kept as an unpadded day-month-year string, e.g.
                           // 5-7-1990.
                           Contact.Birthdate = date.Day.ToString() + "-" + date.Month.ToString() + "-" + date.Year.ToString();
                       }
                       catch (Exception ex)
                       {
                           try
                           {
                               // Fallback for cultures that read month first. It reuses the year
                               // read above, and it still runs when parsing BirthYear failed, in
                               // which case the year is whatever value it held at that point.
                               string combined_birthday1 = CardsProperties["BirthMonth"] + "-" + CardsProperties["BirthDay"] + "-" + offset.ToString();
                               System.DateTime date1 = System.Convert.ToDateTime(combined_birthday1);
                               Contact.Birthday = date1;
                               Contact.Birthdate = date1.Day.ToString() + "-" + date1.Month.ToString() + "-" + date1.Year.ToString();
                               _objLog.Error(ex);
                           }
                           catch (Exception ex1)
                           {
                               _objLog.Error(ex1);
                           }

                       }
                   }
                   else if ((CardsProperties.ContainsKey("BirthMonth")) && (CardsProperties.ContainsKey("BirthDay")))
                   {
                       try
                       {
                           string day = CardsProperties["BirthDay"];
                           string month = CardsProperties["BirthMonth"];
                           // int.Parse and the DateTime constructor throw for non-numbers or
                           // out-of-range parts, e.g. month 13, and the error is only logged; day
                           // 5 and month 7 give 5 July 1900.
                           DateTime datevalue = new DateTime(1900, int.Parse(month), int.Parse(day));
                           Contact.Birthday = datevalue;
                           // Here Birthdate is zero-padded, e.g. 05-07-1900, unlike the unpadded
                           // form of the first branch.
                           Contact.Birthdate = datevalue.ToString("dd-MM-yyyy");
                       }
                       catch (Exception ex)
                       {
                           _objLog.Error(ex);
                       }
                   }
                   else if ((CardsProperties.ContainsKey("_vCard")))
                   {
                       try
                       {
                           string vCardString = CardsProperties["_vCard"];

                           string birthdate = null;
                           // The patterns are tried in this order because the month-day pattern
                           // also matches the first four digits of a full date; checking the full
                           // pattern first keeps 19900705 as 5 July 1990 instead of reading 19 and
                           // 90.
                           var matchComplete = Regex.Match(vCardString, @"BDAY;VALUE=DATE:(\d{4})(\d{2})(\d{2})");
                           var matchOnlyMonthDay = Regex.Match(vCardString, @"BDAY;VALUE=DATE:(\d{2})(\d{2})");
                           var matchDashedMonthDay = Regex.Match(vCardString, @"BDAY;VALUE=DATE:--(\d{2})(\d{2})");
                           if (matchComplete.Success)
                           {
                               // The groups are year, month and day, reordered into dd-MM-yyyy:
                               // 19900705 gives 05-07-1990.
                               birthdate = matchComplete.Groups[3].Value + "-" + matchComplete.Groups[2].Value + "-" + matchComplete.Groups[1].Value;

                           }
                           else if (matchOnlyMonthDay.Success)
                           {

                               // The second digit pair is placed first so that ParseExact reads it
                               // as the day: 0705 gives 05-07-1900, which is 5 July 1900.
                               string month = matchOnlyMonthDay.Groups[2].Value.PadLeft(2, '0');
                               string day = matchOnlyMonthDay.Groups[1].Value.PadLeft(2, '0');
                               string year = "1900"; // Default year if not provided
                               birthdate = month + "-" + day + "-" + year;

                           }
                           else if (matchDashedMonthDay.Success)
                           {

                               // The same ordering for the dashed form: --1224 gives 24-12-1900,
                               // which is 24 December 1900.
                               string month = matchDashedMonthDay.Groups[2].Value.PadLeft(2, '0');
                               string day = matchDashedMonthDay.Groups[1].Value.PadLeft(2, '0');
                               string year = "1900"; // Default year if not provided
                               birthdate = month + "-" + day + "-" + year;

                           }

                           if (birthdate != null)
                           {
                               // ParseExact with the invariant culture makes this branch
                               // independent of the machine's date settings, unlike the first
                               // branch.
                               DateTime datevalue = DateTime.ParseExact(birthdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                               Contact.Birthday = datevalue;
                               Contact.Birthdate = datevalue.ToString("dd-MM-yyyy");
                           }
                       }
                       catch (Exception ex)
                       {
                           _objLog.Error(ex);
                       }
                   }
                   #endregion BirthMonth
                   #region fullname
	// FirstName and LastName give e.g. Ann Lee, FirstName alone gives Ann, and without FirstName
	// DisplayName is used; LastName without FirstName is ignored here.
	if ((CardsProperties.ContainsKey("FirstName")) && CardsProperties.ContainsKey("LastName"))
                       Contact.FullName = CardsProperties["FirstName"] + " " + CardsProperties["LastName"];
                   else
                   {
                       if ((CardsProperties.ContainsKey("FirstName")))
                           Contact.FullName = CardsProperties["FirstName"];
                       else
                       {
                           if ((CardsProperties.ContainsKey("DisplayName")))
                               Contact.FullName = CardsProperties["DisplayName"];
                       }
                   }

                   #endregion fullname
                   #region WebPage2
                   if (CardsProperties.ContainsKey("WebPage2"))
                       Contact.PersonalHomePage = CardsProperties["WebPage2"];
                   #endregion WebPage2
                   #region webPage1
                   // WebPage1 fills both the business home page and the general web page.
                   if (CardsProperties.ContainsKey("WebPage1"))
                   {
                       Contact.BusinessHomePage = CardsProperties["WebPage1"];
                       Contact.WebPage = CardsProperties["WebPage1"];
                   } 
                   #endregion webPage1
                   #region WorkCity
                   if (CardsProperties.ContainsKey("WorkCity"))
                       Contact.BusinessAddressCity = CardsProperties["WorkCity"];
                   #endregion WorkCity
                   #region FirstName
                   // DisplayName fills FirstName only until the FirstName property is applied
                   // further down, which replaces it.
                   if (CardsProperties.ContainsKey("DisplayName"))
                       Contact.FirstName = CardsProperties["DisplayName"];
                   #endregion FirstName
                   #region Email1Address
                   if (CardsProperties.ContainsKey("PrimaryEmail"))
                       Contact.Email1Address = CardsProperties["PrimaryEmail"];
                   #endregion Email1Address
                   #region Email1Address
                   if (Contact.EmailList == null)
                       Contact.EmailList = new ArrayList(); 
                   // With both _vCard and SecondEmail present, every EMAIL line of the vCard is
                   // added in order, taking the text after the first colon up to the line end,
                   // e.g. EMAIL;TYPE=work:value yields value. Otherwise, with PrimaryEmail and
                   // SecondEmail both present, those two are added, and any other contact keeps an
                   // empty list.
                   if (CardsProperties.ContainsKey("_vCard") && CardsProperties.ContainsKey("SecondEmail"))
                   {
                       try
                       {
                           string vCardString = CardsProperties["_vCard"];
                           var matches = Regex.Matches(vCardString, @"EMAIL[^:]*:(.*?)(?=\r?\n|$)");

                           foreach (Match match in matches)
                           {
                               Contact.EmailList.Add(match.Groups[1].Value);
                           }
                       }
                       catch (Exception ex)
                       {
                       }
                   }
                   else if (Contact.EmailList != null && Contact.EmailList.Count == 0 && CardsProperties.ContainsKey("PrimaryEmail") &&
                       CardsProperties.ContainsKey("SecondEmail"))
                   {
                       try
                       {
                           Contact.EmailList.Add(CardsProperties["PrimaryEmail"]);
                           Contact.EmailList.Add(CardsProperties["SecondEmail"]);
                       }
                       catch (Exception ex)
                       {
                       }
                   }
                   #endregion Email1Address
                   #region Birthday
                   // A plain Birthday property overrides any birthday computed above. A value
                   // that is not a date is skipped, and the contact keeps its other fields.
                   DateTime birthday;
                   if (CardsProperties.ContainsKey("Birthday") && DateTime.TryParse(CardsProperties["Birthday"], out birthday))
                       Contact.Birthday = birthday;
                   #endregion Birthday
                   #region Company
                   // The remaining mappings each copy one property to its contact field; a missing
                   // property leaves the field at its default.
                   if (CardsProperties.ContainsKey("Company"))
                       Contact.CompanyName = CardsProperties["Company"];
                   #endregion Company
                   #region Department
                   if (CardsProperties.ContainsKey("Department"))
                       Contact.Department = CardsProperties["Department"];
                   #endregion Department
                   #region Pager
                   if (CardsProperties.ContainsKey("PagerNumber"))
                       Contact.PagerNumber = CardsProperties["PagerNumber"];
                   #endregion Pager
                   #region JobTitle
                   if (CardsProperties.ContainsKey("JobTitle"))
                       Contact.JobTitle = CardsProperties["JobTitle"];
                   #endregion JobTitle
                   #region HomeCity
                   if (CardsProperties.ContainsKey("HomeCity"))
                       Contact.HomeAddressCity = CardsProperties["HomeCity"];
                   #endregion HomeCity
                   #region HomeCountry
                   if (CardsProperties.ContainsKey("HomeCountry"))
                       Contact.HomeAddressCountry = CardsProperties["HomeCountry"];
                   #endregion HomeCountry
                   #region MobilePhone
                   if (CardsProperties.ContainsKey("CellularNumber"))
                       Contact.MobileTelephoneNumber = CardsProperties["CellularNumber"];
                   #endregion MobilePhone
                   #region HomeStreet
                   if (CardsProperties.ContainsKey("HomeAddress"))
                       Contact.HomeAddress = CardsProperties["HomeAddress"];
                   #endregion HomeStreet
                   #region HomeStreet
                   if (CardsProperties.ContainsKey("HomeAddress"))
                       Contact.HomeAddress = CardsProperties["HomeAddress"];
                   #endregion HomeStreet
                   #region FirstName
                   // This runs after the DisplayName mapping above, so a real FirstName always
                   // wins over DisplayName.
                   if (CardsProperties.ContainsKey("FirstName"))
                       Contact.FirstName = CardsProperties["FirstName"];
                   #endregion FirstName

                   #region LastName
                   if (CardsProperties.ContainsKey("LastName"))
                       Contact.LastName = CardsProperties["LastName"];
                   #endregion LastName
                   #region HomeState
                   if (CardsProperties.ContainsKey("HomeState"))
                       Contact.HomeAddressState = CardsProperties["HomeState"];
                   #endregion HomeState
                   #region HomePhone
                   if (CardsProperties.ContainsKey("HomePhone"))
                       Contact.HomeTelephoneNumber = CardsProperties["HomePhone"].ToString();
                   #endregion HomePhone
                   #region WorkPhone
                   if (CardsProperties.ContainsKey("WorkPhone"))
                       Contact.BusinessTelephoneNumber = CardsProperties["WorkPhone"].ToString();
                   #endregion WorkPhone
                   #region WorkState
                   if (CardsProperties.ContainsKey("WorkState"))
                       Contact.BusinessAddressState = CardsProperties["WorkState"];
                   #endregion WorkState
                   #region Fax
                   if (CardsProperties.ContainsKey("FaxNumber"))
                       Contact.BusinessFaxNumber = CardsProperties["FaxNumber"];
                   #endregion Fax
                   #region Nickname
                   if (CardsProperties.ContainsKey("NickName"))
                       Contact.NickName = CardsProperties["NickName"];
                   #endregion Nickname
                   #region WorkAddress
                   if (CardsProperties.ContainsKey("WorkAddress"))
                       Contact.BusinessAddress = CardsProperties["WorkAddress"];
                   #endregion WorkAddress
                   #region "Email2Address
                   if (CardsProperties.ContainsKey("SecondEmail"))
                       Contact.Email2Address = CardsProperties["SecondEmail"];
                   #endregion "Email2Address
                   #endregion common Fields

                   // Once stored in AllContacts, the contact can be found by PreviewContact and
                   // GetContact.
                   ViewManager.p_IReaderObj_eventContactFound(Contact);
                    AllContacts.Add(Contact);
					
                   // Shared static counter that ReadContactProperties resets and returns.
                   count++;
               }
            }
        }
    }
}
