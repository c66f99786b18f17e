/*
 * Parses Mork-format address book bytes into dictionaries of columns, values and scoped tables and
 * rows. It turns those rows into contact and distribution list items and passes them to the host
 * through events. Scan either treats the source path as one .mab file, with one mailbox and one
 * Contacts folder, or walks a directory tree. In a tree it parses .mab files here, passes .sqlite
 * files that pass CheckSQLfile to SqliteReader, and snapshots each parsed .mab into _scannedFiles
 * under its folder id. Later item requests read those snapshots when any exist, and otherwise the
 * working dictionaries or SqliteReader's static data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.IO;

using TORTEZA.SysMessagingItems;
using TORTEZA.MailExaminerCommon;
using TORTEZA.Reader.Reader2;
using TORTEZA.Reader;
using MorkReader.Core.MorkCore;
using ExportModule;
using SysFrame.Tools.OutlookComponent;
using System.Data.SQLite;
using GalneVan.Tools;




namespace MorkReader
{
    /// <summary>
    /// The instance fields hold the state of one parse and one scan. The public static fields are
    /// shared by all instances, so two readers see and change the same lists and flags.
    /// </summary>
    public class MorkStructureReader : IReader2, IReader, IDisposable
    {
        /// <summary>
        /// Set to DefectedFormat when Parse meets a top-level byte it has no case for; parsing
        /// carries on past that byte.
        /// </summary>
        MorkErrors _error = MorkErrors.NoError;
        /// <summary>
        /// Index of the next byte NextByte returns from _morkData; Initialize and ScanAddressBook
        /// set it back to 0.
        /// </summary>
        int _morkPosition = 0;
        /// <summary>
        /// Counts NextByte calls since the last progress step; when it equals a quarter of the data
        /// length it resets and _percentage grows by 25.
        /// </summary>
        int _count = 0;
        /// <summary>
        /// Byte-reading progress reported through eGetPercentage in steps of 25; ScanAddressBook
        /// resets it for each file.
        /// </summary>
        int _percentage = 0;
        /// <summary>
        /// Whole contents of the file being parsed, read at once by Open and walked byte by byte by
        /// the parse methods.
        /// </summary>
        byte[] _morkData = null;

        /// <summary>
        /// Chooses where ParseCell stores a cell: NPColumns puts it in _columns, NPValues in
        /// _values, and NPRows into the current row. ParseDictionary sets the first two and
        /// ParseRow the last, and the value stays until one of them runs again.
        /// </summary>
        MorkParsingType? _currentParsingType = null;
        /// <summary>
        /// Column id to column name, filled from a dictionary that contains the &lt;(a=c)&gt;
        /// marker; ScanAddressBook and ExtractList turn row cell keys into names through it.
        /// </summary>
        Dictionary<int, string> _columns = null;
        /// <summary>
        /// Value id to text. Dictionary entries keep their parsed hex ids, while values written
        /// inline in a row get ids handed out by _nextAddValueId.
        /// </summary>
        Dictionary<int, string> _values = null;
        /// <summary>
        /// Cells of the row being parsed, column id to value id. SetCurrentRow stores this same
        /// object in _tableScope, so cells added after the row is registered show up there without
        /// another store.
        /// </summary>
        Dictionary<int, int> _currentCells = null;
        /// <summary>
        /// Row id to cells for one table and row scope, as returned by GetRows; it refers to a
        /// dictionary inside _tableScope, not a copy.
        /// </summary>
        Dictionary<int, Dictionary<int, int>> _rows = null;
        Dictionary<int, Dictionary<int, Dictionary<int, int>>> _rowScope = null;
        /// <summary>
        /// Table id to row scope to rows for the scope read by GetTables, again the same object
        /// that is held inside _tableScope.
        /// </summary>
        Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>> _table = null;
        /// <summary>
        /// Every parsed row, keyed by table scope, table id, row scope and row id, then column id
        /// to value id; SetCurrentRow builds the levels as they are needed.
        /// </summary>
        Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>>> _tableScope = null;
        /// <summary>
        /// Next id for an inline row value, counted downward: Initialize sets int.MaxValue and
        /// ParseCell decrements before use, so the first inline value gets int.MaxValue - 1 and the
        /// next int.MaxValue - 2.
        /// </summary>
        int _nextAddValueId = -1;
        /// <summary>
        /// Set true by the IReader2 GetFolderItems when a folder routed to SqliteReader fails
        /// CheckSQLfile.
        /// </summary>
        public static bool InvalidFile;
        public static bool emptysqlitefile;
        /// <summary>
        /// Set true after a .mab parse or after a .sqlite file passes CheckSQLfile, and false after
        /// a .sqlite file fails it.
        /// </summary>
        public static bool validfilefound;
        public bool CallFromScanFolder = false;

        public static bool MultipalFileSelected = false;
        /// <summary>
        /// Paths of files already turned into folders. ScanContacts skips a listed file with an
        /// alert, and the keyed constructor empties the list. Being static, it spans all reader
        /// instances.
        /// </summary>
        public static List<string> AddedFilesinUI = new List<string>();

        /// <summary>
        /// Row id to contact fields for the file parsed last. ExtractData resolves list members by
        /// row id here, and ScanContacts copies it into a snapshot before the next file clears it.
        /// </summary>
        Dictionary<int, AddressBookFields> _addressBook = null;
        /// <summary>
        /// Column name to value text for one row, refilled for each row before AddEntry maps it
        /// onto fields.
        /// </summary>
        Dictionary<string, string> _rawAddressBook = null;

        /// <summary>
        /// Unique folder id to directory entry for each folder FindAllFolders kept; FolderScan
        /// walks it to scan the files.
        /// </summary>
        Dictionary<string, FolderEntry> _scannedFolders = null;
        /// <summary>
        /// Folder id of each parsed .mab file to copies of its contacts and lists. Once this holds
        /// any entry, GetFolderItems, GetContact and GetDistributionList search it instead of the
        /// working dictionaries.
        /// </summary>
        Dictionary<string, PersonalAddressBook> _scannedFiles = new Dictionary<string, PersonalAddressBook>();

        private static MorkStructureReader _instance = null;

        /// <summary>
        /// Same object as _addressBook, so clearing through this property empties the working book.
        /// </summary>
        private Dictionary<int, AddressBookFields> AddressBook { get { return _addressBook; } }

        public SqliteReader sqlreader = null;

        /// <summary>
        /// Folder ids of .sqlite files accepted during a folder scan. The IReader2 GetFolderItems
        /// matches requested ids against this list to send them to SqliteReader.
        /// </summary>
        public static List<string> folderlist = new List<string>();
        /// <summary>
        /// Directory paths added by FindAllFolders as it collects folders.
        /// </summary>
        public static List<string> addedfolderlist = new List<string>();
        /// <summary>
        /// When true, ScanFolderContacts keeps only the files listed in
        /// AddFileViewWithoutModePresenter.SelectedFiles.
        /// </summary>
        public static bool FileMode = false;
        public static List<string> SelectedFiles = new List<string>();
        /// <summary>
        /// Full path of the file ScanContacts is handling; after the loop it holds the last one.
        /// </summary>
        public static string filefullpath = null;

        /// <summary>
        /// Scope that SetCurrentRow substitutes when a table or row gives scope 0 or none.
        /// ScanAddressBook and ExtractList read table scope 0x80, the same value, and ExtractList
        /// reads lists from row scope 0x81 inside it.
        /// </summary>
        private int _defaultScope = 0x80;
        /// <summary>
        /// Mailbox id of the current scan. Every folder, contact and list id built afterwards
        /// embeds it, so Scan sets it before any parse or folder walk.
        /// </summary>
        private MailboxID _mailBoxId_Obj;

        public MorkStructureReader()
        {
            // Creates the parse dictionaries only; unlike the keyed constructor it sets no reader
            // id, paths or logging configuration.
            Initialize();
            _defaultScope = 0x80;            
           
        }

        /// <summary>
        /// Lets code inside this class pick the scope used for rows and tables that state none.
        /// </summary>
        private MorkStructureReader(int defaultScope = 0x80)
        {
            Initialize();
            _defaultScope = defaultScope;            
        }

        /// <summary>
        /// Checks the key, configures logging, and gives the reader a new Guid that also becomes
        /// its reader id and temp folder value.
        /// </summary>
        public MorkStructureReader(string p_strkey, string p_strFilePath, string p_tempStoragePath)
        {
            // AddedFilesinUI is static, so a new reader forgets files added through any earlier
            // instance, and those files can be added again.
            if (AddedFilesinUI != null && AddedFilesinUI.Count > 0)
                AddedFilesinUI.Clear();

            // A null or empty key throws ArgumentNullException, and a key that differs from the
            // expected string throws a plain Exception. In both cases no state is set up.
            if (string.IsNullOrEmpty(p_strkey))
                throw new ArgumentNullException(p_strkey);
            if (!"PLUGIN-KEY-PLACEHOLDER".Equals(p_strkey))
                throw new Exception();

            // Loads log4net settings from the application configuration before anything is logged.
            log4net.Config.XmlConfigurator.Configure();
            ReaderGuid = Guid.NewGuid();
            SrcFilePath = p_strFilePath;
            DestFolderPath = p_tempStoragePath;
            // The reader id is the Guid text, and it is passed into every mailbox, folder, contact
            // and list id this reader creates.
            _strTempFolderPath = _strReaderID = Convert.ToString(ReaderGuid);
            Initialize();
            _defaultScope = 0x80;
        }
       

        private static MorkStructureReader Instance
        {
            get
            {
                // Created on first read with the parameterless constructor and reused after that.
                if (_instance == null)
                    _instance = new MorkStructureReader();
                return _instance;
            }
        }
       
        #region TORTEZA.Generic.IReader Implmentation

        /// <summary>
        /// Gets or sets a value containing the Guid that identifies the instatiated plugin. 
        /// </summary> 
        public System.Guid ReaderGuid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        /// <summary>
        /// Gets or sets a value containing the generic path representing a directory where temporary processing related to the Reading of the files. 
        /// </summary> 
        public string DestFolderPath
        {
            get { return _folderPath; }
            set { _folderPath = value; }
        }

        /// <summary>
        /// Gets or sets the path of the file or folder to be read.
        /// </summary>
        public string SrcFilePath
        {
            get { return _srcFilePath; }
            set { _srcFilePath = value; }
        }

        Boolean _isGetcontact = false;
        /// <summary>
        /// Set by StopProcess through RaiseStopEvent. The folder scanning methods test it between
        /// folders and files, so a file parse that is already running finishes first.
        /// </summary>
        Boolean _isStopProcess = false;
        /// <summary>
        /// Mailbox raised by the current Scan; FindAllFolders and ScanContacts build folders and
        /// paths from its name and id.
        /// </summary>
        Mailbox _mailbox;

        Boolean _isReset = false;
        /// <summary>
        /// List id to list item from the last ExtractList. Being static, it is shared by all
        /// instances, and GetDistributionList may replace it with SqliteReader's dictionary.
        /// </summary>
        public static Dictionary<string, DistListItem> _distributionListDictionary;
        /// <summary>
        /// List id to the raw list with its member field sets, filled alongside
        /// _distributionListDictionary under the same ids.
        /// </summary>
        Dictionary<string, AddressBookListClass> _contactListDictionary;

        /// <summary>
        /// Parses one .mab file, fills _addressBook with one field set per contact row, then lets
        /// ExtractList add the lists. It returns false when Open fails, that is when the file
        /// cannot be read or Parse stops on a sub-parser returning false. After that it returns
        /// true even if building entries throws, which is logged.
        /// </summary>
        private Boolean ScanAddressBook(ref string path)
        {
            Boolean ret = false;
            // Starts the cursor and the NextByte progress counters from zero for this file.
            _morkPosition = 0;
            _count = 0;
            _percentage = 0;

            // Lists and contacts from the previous file are emptied here. Snapshots made by
            // ScanContacts hold their own dictionaries, so they are untouched.
            if(_contactListDictionary != null)
                _contactListDictionary.Clear();
            // The list dictionary is static, so this also empties lists held for other instances.
            if (_distributionListDictionary != null)
                _distributionListDictionary.Clear();

            if (AddressBook != null)
                AddressBook.Clear();
            // Once GetTables has found scope 0x80, _table is the very dictionary stored there, so
            // this Clear also drops the tables the previous file left. Likewise _rows is a row
            // dictionary inside _tableScope.
            if (_table != null)
                _table.Clear();
            if (_rows != null)
                _rows.Clear();
            try
            {
                if (_addressBook == null)
                    _addressBook = new Dictionary<int, AddressBookFields>();
                // Reads and parses the file, after which _tableScope, _columns and _values hold
                // its data.
                if (!Open(ref path))
                    return ret;
                ret = true;
                // Rows and tables that stated no scope were stored under _defaultScope, which is
                // 0x80 unless a caller chose otherwise, and that is the scope read here.
                GetTables(0x80, ref _table);

                if (_table != null)
                {
                    for (int nIndexr = 0; nIndexr < _table.Keys.Count; nIndexr++)
                    {
                        int key = _table.Keys.ElementAt(nIndexr);
                        // Rows met at top level outside any table are stored under table id 0,
                        // because Parse calls ParseRow(0, 0), so they are not turned into
                        // contacts.
                        if (key == 0)
                            continue;
                        Dictionary<int, Dictionary<int, Dictionary<int, int>>> table = _table[key];
                        // Contacts come from row scope 0x80. If this table has none, _rows becomes
                        // null and the table is passed over.
                        GetRows(0x80, ref table, ref _rows);

                        if (_rows != null)
                        {
                            for (int nIndexr1 = 0; nIndexr1 < _rows.Count; nIndexr1++)
                            {
                                int key1 = _rows.Keys.ElementAt(nIndexr1);
                                if (key1 == 0)
                                    continue;

                                if (_rawAddressBook == null)
                                    _rawAddressBook = new Dictionary<string, string>();
                                else
                                    _rawAddressBook.Clear();

                                AddressBookFields addressBookFields = new AddressBookFields();
                                string columnValue = null, value = null;

                                addressBookFields.Id = key1.ToString();
                                for (int nIndexr2 = 0; nIndexr2 < _rows[key1].Count; nIndexr2++)
                                {
                                    // A Dictionary enumerates Keys and Values in the same order,
                                    // so the i-th key and the i-th value form one cell. Ids that
                                    // are not found give a null name or value.
                                    int columnKey = _rows[key1].Keys.ElementAt(nIndexr2);
                                    GetColumnValue(columnKey, out columnValue);
                                    int valueKey = _rows[key1].Values.ElementAt(nIndexr2);
                                    GetValue(valueKey, out value);

                                    // A later cell whose column maps to the same name overwrites
                                    // the earlier value.
                                    _rawAddressBook[columnValue] = value;
                                }

                                // The field object is stored before AddEntry fills it; both refer
                                // to the same instance, so the entry in _addressBook receives the
                                // values.
                                if (_rows[key1].Count > 0)
                                    _addressBook[key1] = addressBookFields;

                                float rate;
                                int percentage;
                                // Progress is the row index over the row count, and 0 is not
                                // reported. With 4 rows and none keyed 0, the loop reports 25, 50
                                // and 75 and never 100.
                                rate = (float)nIndexr1 / _rows.Count;
                                percentage = (int)(rate * 100);
                                if (percentage > 0 && percentage <= 100)
                                {
                                    if (eGetPercentage != null)
                                        eGetPercentage(percentage);
                                }

                                if (_rawAddressBook.Count > 0)
                                {
                                    // Maps known column names onto fields, then gives the contact
                                    // an id built from the reader, mailbox and _folder ids plus a
                                    // new Guid. _folder and _mailBoxId_Obj must therefore be set
                                    // before this method runs, as Scan and ScanContacts do.
                                    AddEntry(ref _rawAddressBook, ref addressBookFields);
                                    ContactID contactID = new ContactID();
                                    contactID = new ContactID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, _folder.m_objFolderID.m_strFolderID, (Guid.NewGuid()).ToString());
                                    AddressBook[key1].ContactId = contactID;
                                   
                                }
                            }
                        }
                    }

                    // Runs after every contact row is in _addressBook, because list members are
                    // resolved by looking up their row ids there.
                    ExtractList();
                }                
            }
            catch (Exception e)
            {
                _objLog.Error("ScanAddressBook()", e);
            }
            return ret;
        }

        /// <summary>
        /// Raises a found event for each contact and list in one folder, then reports completion
        /// with the total count. In folder mode, only the snapshot whose key equals the folder id
        /// is used. Otherwise the whole working address book is used, and the lists stay for
        /// GetDistributionList.
        /// </summary>
        private uint GetFolderItems(GetParams p_objGetParams, FolderID p_objFolderIds)
        {
            ContactItem contactItem = null;
            int count = 0;

            // Snapshot mode also empties the working contacts and both list dictionaries, the
            // shared static one included.
            if (_scannedFiles.Count != 0)
            {
                AddressBook.Clear();
                if (_distributionListDictionary != null)
                    _distributionListDictionary.Clear();
                if (_contactListDictionary != null)
                    _contactListDictionary.Clear();

                foreach (KeyValuePair<string, PersonalAddressBook> vkp in _scannedFiles)
                {
                    if (p_objFolderIds.m_strFolderID == vkp.Key)
                    {
                        // Raises one contact per stored field set, in the snapshot dictionary's
                        // order.
                        for (int nIndexr = 0; nIndexr < vkp.Value.AddressBook.Count; nIndexr++)
                        {
                            int key = vkp.Value.AddressBook.Keys.ElementAt(nIndexr);
                            AssignAddressbookFieldsToContactItem(out contactItem, vkp.Value.AddressBook[key]);
                            eventContactFound(contactItem);
                        }

                        foreach (KeyValuePair<string, DistListItem> vkp1 in vkp.Value.DistributionListDictionary)
                        {
                            eventDistListFound(vkp1.Value);
                        }

                        // The count covers contacts and lists of the matching snapshot; with no
                        // match it stays 0.
                        count = vkp.Value.AddressBook.Count + vkp.Value.DistributionListDictionary.Count;
                        
                        break;
                    }
                    // Reached only for snapshots visited before the match, since the match breaks
                    // out first. Each of them clears the view's user controls unless export was
                    // clicked.
                    if (!ExportOptionView.ExportbtnClicked)
                        ViewManager.ClearUserControls();

                }
            }
            else
            {
                // With no snapshots, the contacts from the last ScanAddressBook are raised.
                if (AddressBook != null)
                {
                    for (int nIndexr = 0; nIndexr < AddressBook.Count; nIndexr++)
                    {
                        int key = AddressBook.Keys.ElementAt(nIndexr);
                        AssignAddressbookFieldsToContactItem(out contactItem, AddressBook[key]);
                        eventContactFound(contactItem);
                    }
                    count += AddressBook.Count;
                }

                if (_distributionListDictionary != null && _distributionListDictionary.Count != 0)
                {
                    foreach (DistListItem distListItem in _distributionListDictionary.Values)
                    {
                        eventDistListFound(distListItem);
                    }
                    count += _distributionListDictionary.Values.Count;
                }
            }
           
            ClsFolderCompletion objFolderCompletion = new ClsFolderCompletion();
            // Marks the caller's own FolderID object as a Contacts folder before it is sent in the
            // completion event.
            p_objFolderIds.m_FolderType = FolderType.Contacts;
            objFolderCompletion.m_objFolderID = p_objFolderIds;
            objFolderCompletion.m_uiFolderItemsCnt = (uint)count;
            eFolderItemsCompletion(objFolderCompletion);
            return (uint)count;
        }
        /// <summary>
        /// Converts each member field set of the list into a ContactItem. Members is assigned only
        /// when at least one was added, so an empty list keeps whatever Members it already had.
        /// </summary>
        private void AssignDistributionListItemMembers(ref DistListItem distListItem, AddressBookListClass addressBookListClass)
        {
            ArrayList members = new ArrayList();

            foreach (AddressBookFields addressBookFields in addressBookListClass.AddressBookList.Values)
            {
                ContactItem contactItem = null;
                AssignAddressbookFieldsToContactItem(out contactItem, addressBookFields);
                members.Add(contactItem);
            }

            if (members != null && members.Count > 0)
            {
                distListItem.Members = members;
            }
        }

        /// <summary>
        /// Empties and drops the parse dictionaries and the working address book, while static
        /// lists, snapshots and folders stay. The parse methods index these dictionaries directly,
        /// so Initialize would have to recreate them before another parse.
        /// </summary>
        private void Dispose()
        {
            if (_columns != null)
                _columns.Clear();
            _columns = null;

            if (_values != null)
                _values.Clear();
            _values = null;

            if (_currentCells != null)
                _currentCells.Clear();
            _currentCells = null;

            if (_rows != null)
                _rows.Clear();
            _rows = null;

            if (_rowScope != null)
                _rowScope.Clear();
            _rowScope = null;

            if (_table != null)
                _table.Clear();
            _table = null;

            if (_tableScope != null)
                _tableScope.Clear();
            _tableScope = null;

            _nextAddValueId = -1;

            if (_addressBook != null)
                _addressBook.Clear();
            _addressBook = null;

            if (_rawAddressBook != null)
                _rawAddressBook.Clear();
            _rawAddressBook = null;
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }
        
        private void Reset()
        {
            // Clears only the _isReset flag. Parsed data, snapshots and the stop flag keep their
            // values, so a stopped reader stays stopped.
            _isReset = false;
        }

        /// <summary>
        /// Entry point for both a folder and a single file. A folder is walked by FolderScan. A
        /// single file gets one mailbox and one Contacts folder and is parsed as .mab. Any
        /// exception is logged, and the method returns false.
        /// </summary>
        private Boolean Scan(ScanParams p_objScanParams)
        {
            String strFileName = null;
            bool bRetVal = false;
            FolderID folder_Id = null;

            DirectoryInfo DirectoryInformation;
            try
            {
                // This throws for a path that does not exist. The exception is caught below, and
                // the method returns false without raising a mailbox.
                FileAttributes attr = System.IO.File.GetAttributes(SrcFilePath);

                // For a directory there is one mailbox named after the folder, and FolderScan then
                // builds a folder per collected directory and per file.
                if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    #region Folder Selected
                    if (!Directory.Exists(SrcFilePath))
                        return bRetVal;

                    // Set before FolderScan, since every folder id it creates embeds this mailbox
                    // id.
                    _mailBoxId_Obj = new MailboxID(_strReaderID, (Guid.NewGuid()).ToString());
                    
                     DirectoryInformation = new System.IO.DirectoryInfo(SrcFilePath);
                    strFileName = DirectoryInformation.Name;
                    
                    _mailbox = new Mailbox(_mailBoxId_Obj, strFileName);

                    // A host without a handler gets no mailbox event, but the scan still proceeds.
                    if (eGetMailbox != null)
                        eGetMailbox(_mailbox);

                    FolderScan();
                    #endregion
                }
                else
                {
                    #region File Selected

                    _mailBoxId_Obj = new MailboxID(_strReaderID, (Guid.NewGuid()).ToString());
                    // For a file, the mailbox takes the file name without its extension, e.g.
                    // C:\Books\abook.mab gives abook.
                    strFileName = Path.GetFileNameWithoutExtension(_srcFilePath);
                    _mailbox = new Mailbox(_mailBoxId_Obj, strFileName);

                    if (eGetMailbox != null)
                        eGetMailbox(_mailbox);

                     // DirectoryInfo is used here only for the Name of the file path, which keeps
                     // the extension, so the folder in that example is named abook.mab.
                     DirectoryInformation = new System.IO.DirectoryInfo(_srcFilePath);
                     folder_Id = new TORTEZA.SysMessagingItems.FolderID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, (Guid.NewGuid()).ToString());
                    _folder = new TORTEZA.SysMessagingItems.Folder(folder_Id, _mailbox.m_strMailboxName, _mailbox.m_objMailboxID.m_strMailboxID, DirectoryInformation.Name);
                    // _folder has to exist before ScanAddressBook, because contact and list ids
                    // embed its folder id.
                    _folder.m_FolderType = FolderType.Contacts;

                    ScanAddressBook(ref _srcFilePath);
                    validfilefound=true;
                    // The folder path is the mailbox name plus \Contacts, e.g. abook\Contacts.
                    _folder.m_folderPath = _mailbox.m_strMailboxName + "\\Contacts";
                    // Folder ids are new Guids, so this Add does not meet a duplicate key.
                    _mabFolders.Add(_folder.m_objFolderID.m_strFolderID, _folder);

                    if (eGetFolder != null)
                        eGetFolder(_folder);

                    // Records the path so that a later folder scan skips this file with an alert
                    // instead of adding it twice.
                    AddedFilesinUI.Add(DirectoryInformation.ToString());
                    #endregion
                }
            }
            catch (Exception e)
            {
                _objLog.Error("Scan()", e);
                // Events raised before a failure are not withdrawn.
                return bRetVal;
            }

            // True once no exception escaped, even when a folder scan collected nothing.
            return true;
        }

        private bool StopProcess()
        {
            // Only sets the stop flag. A file parse already running finishes before the scanning
            // loops see the flag.
            RaiseStopEvent(true);
            return true;
        }

        private DistListItem GetDistributionList(GetParams p_objGetParams, DistributionListID p_objDistributionListID)
        {
            DistListItem distListItem = null;

            // In snapshot mode the working contacts and raw lists are emptied, and the snapshots
            // are searched by list id.
            if (_scannedFiles.Count != 0)
            {
                AddressBook.Clear();
                if (_contactListDictionary != null)
                    _contactListDictionary.Clear();

                foreach (KeyValuePair<string, PersonalAddressBook> vkp in _scannedFiles)
                {
                    foreach (KeyValuePair<string, DistListItem> vkp1 in vkp.Value.DistributionListDictionary)
                    {
                        if (p_objDistributionListID.strDistributionListID == vkp1.Key)
                        {
                            distListItem = vkp1.Value;
                            // This break leaves only the inner loop, so later snapshots are still
                            // searched. List ids are new Guids, so none of them matches again.
                            break;
                        }
                    }
                }
            }
            else
            {
                // A reader with no lists of its own adopts SqliteReader's static dictionary.
                if (_distributionListDictionary == null)
                {
                    _distributionListDictionary = SqliteReader._distributionListDictionary;
                }

                // The indexer throws KeyNotFoundException for an unknown id, and nothing here
                // catches it.
                distListItem = _distributionListDictionary[p_objDistributionListID.strDistributionListID];
                    
            }

            if (distListItem == null)
            {
                // A failed snapshot search falls back to SqliteReader's dictionary, which also
                // replaces the shared static field; an unknown id throws here as well.
                _distributionListDictionary = SqliteReader._distributionListDictionary;
                distListItem = _distributionListDictionary[p_objDistributionListID.strDistributionListID];
            }

            return distListItem;
        }
       
        #endregion

        #region Mork Parsing

        /// <summary>
        /// Puts the parser in its starting state: cursor at 0, cells treated as values until a
        /// &lt;(a=c)&gt; marker appears, fresh dictionaries, and inline value ids counting down
        /// from int.MaxValue. An existing _currentCells is kept.
        /// </summary>
        private void Initialize()
        {
            _morkPosition = 0;
            _currentParsingType = MorkParsingType.NPValues;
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

        /// <summary>
        /// Reads the whole file into memory and parses it. If the read fails, the error is logged
        /// and false is returned without parsing.
        /// </summary>
        private bool Open(ref string path)
        {
            try
            {
                // A missing file throws MorkException, which the catch below turns into a logged
                // false.
                if (!File.Exists(path))
                    throw new MorkException(MorkErrors.FailedToOpen);

                _morkData = File.ReadAllBytes(path);
            }
            catch (Exception e)
            {
                _objLog.Error("Open()", e);
                return false;
            }
            // Parse starts at _morkPosition, so the cursor must already be 0; ScanAddressBook sets
            // it before calling Open.
            return Parse();
        }

        /// <summary>
        /// Returns the next byte and advances the cursor, or 0 once past the end. Every parse loop
        /// treats 0 as a stop, so a real 0 byte in the data also ends parsing there.
        /// </summary>
        private byte NextByte()
        {
            _count++;
            byte current = 0;
            try
            {
                // Progress runs in quarters: for 1000 bytes it adds 25 at calls 250, 500, 750 and
                // 1000. For data under 4 bytes the quarter is 0, which _count never equals after
                // its increment, so nothing is reported.
                if (_morkData.Length / 4 == _count)
                {
                    _count = 0;
                    _percentage += 25;
                    if (eGetPercentage != null)
                        eGetPercentage(_percentage);
                }

                // Past the end the cursor stays where it is, so repeated calls keep returning 0.
                if (_morkPosition < _morkData.Length)
                {
                    current = _morkData[_morkPosition];
                    _morkPosition++;
                }
            }
            catch (Exception e)
            {
                _objLog.Error("NextByte()", e);
            }
            return current;
        }

        /// <summary>
        /// Top-level loop that skips whitespace and dispatches on the byte that opens each
        /// construct. It stops at the first sub-parser that returns false, or at byte 0. Each
        /// sub-parser consumes up to its own closing byte, so the next read is the byte after it.
        /// </summary>
        private bool Parse()
        {
            bool result = true;
            try
            {
                // Each byte becomes a char with the same code, 0 to 255, so text in a multi-byte
                // encoding reaches the value strings one char per byte.
                char current = (char)NextByte();
                while (result && current != 0)
                {
                    if (!char.IsWhiteSpace(current))
                    {
                        switch (current)
                        {
                            case '<':
                                result = ParseDictionary();
                                break;
                            case '/':
                                result = ParseComment();
                                break;
                            case '{':
                                result = ParseTable();
                                break;
                            case '[':
                                result = ParseRow(0, 0);
                                break;
                            case '@':
                                result = ParseGroup();
                                break;
                            default:
                                // An unknown byte only records the error, and the loop goes on
                                // with the next byte.
                                _error = MorkErrors.DefectedFormat;
                                break;
                        }
                    }
                    current = (char)NextByte();
                }
            }
            catch (Exception e)
            {
                _objLog.Error("Parse()", e);
            }
            return result;
        }

        /// <summary>
        /// Reads a '&lt;' ... '&gt;' dictionary, called after the opening '&lt;'. Cells go to
        /// _values unless the nested &lt;(a=c)&gt; marker switches them to _columns. The first
        /// '&gt;' outside the marker ends the dictionary.
        /// </summary>
        private bool ParseDictionary()
        {
            const string columnsMarker = "<(a=c)>";
            char current = (char)NextByte();
            bool result = true;
            _currentParsingType = MorkParsingType.NPValues;
            try
            {
                while (result && current != '>' && current != 0)
                {
                    if (!char.IsWhiteSpace(current))
                    {
                        switch (current)
                        {
                            case '<':
                                // _morkPosition - 1 is the index of the '<' just read, so this
                                // compares the 7 bytes starting there. On a match the cursor moves
                                // 6 further: a '<' at index 10 leaves it at 11, and it becomes 17,
                                // just past the marker's '>'. With fewer than 7 bytes left,
                                // GetString throws and the catch logs it.
                                string marker = Encoding.ASCII.GetString(_morkData, _morkPosition - 1, columnsMarker.Length);
                                if (string.Compare(marker, columnsMarker, true) == 0)
                                {
                                    _currentParsingType = MorkParsingType.NPColumns;
                                    _morkPosition += columnsMarker.Length - 1;
                                }
                                // A '<' that does not start the marker is passed over.
                                break;
                            case '(':
                                result = ParseCell();
                                break;
                            case '/':
                                result = ParseComment();
                                break;
                        }
                    }
                    current = (char)NextByte();
                }
            }
            catch (Exception e)
            {
                _objLog.Error("ParseDirectory()", e);
            }
            return result;
        }

        /// <summary>
        /// Called after a '/'. A second '/' starts a line comment, which is skipped through the
        /// line break. Any other byte returns false, which ends the whole parse.
        /// </summary>
        private bool ParseComment()
        {
            char current = (char)NextByte();
            try
            {
                if (current != '/')
                    return false;

                while (current != '\r' && current != '\n' && current != 0)
                    current = (char)NextByte();
            }
            catch (Exception e)
            {
                _objLog.Error("ParseComment()", e);
            }
            return true;
        }

        /// <summary>
        /// Reads one '(' ... ')' cell, called after the '('. Text before '=' or a second '^' is the
        /// hex column id. After '=' the rest is literal text, and after the second '^' it is the
        /// hex id of a value. In dictionaries the cell goes to _columns or _values; in rows it goes
        /// into the current row.
        /// </summary>
        private bool ParseCell(int tableScope = -1, int tableId = -1, int rowScope = -1, int rowId = -1)
        {
            bool result = true;
            bool isValueReference = false;
            bool isColumn = true;
            int caretCount = 0;
            try
            {
                string columnText = "";
                string valueText = "";
                byte currentByte = NextByte();
                char current = (char)currentByte;
                while (result && current != ')' && current != 0)
                {
                    switch (current)
                    {
                        case '^':
                            // The first '^' only marks that an id follows, and the second switches
                            // to a value reference, as in (^83^9F): column 0x83, value id 0x9F.
                            // Any further '^' is kept as text.
                            caretCount++;
                            if (caretCount == 2)
                            {
                                isColumn = false;
                                isValueReference = true;
                            }
                            else if (caretCount > 2)
                            {
                                valueText += current.ToString();
                            }
                            break;
                        case '=':
                            // Only the first '=' ends the column part; later ones are value text,
                            // so (^84=a=b) gives the value a=b.
                            if (isColumn)
                                isColumn = false;
                            else
                                valueText += current.ToString();
                            break;
                        // A backslash takes the next byte literally. A backslash before CR or LF
                        // is a line continuation, and the line break, CR LF or a single CR or LF,
                        // is dropped.
                        case '\\':
                            currentByte = NextByte();
                            if (currentByte != 13 && currentByte != 10)
                                valueText += ((char)currentByte).ToString();
                            else if (currentByte == 13 && _morkPosition < _morkData.Length && _morkData[_morkPosition] == 10)
                                currentByte = NextByte();
                            break;
                        // A '$' and two hex digits stand for one byte, which is added like any
                        // other byte of the value text.
                        case '$':
                            string hexByte = ((char)NextByte()).ToString() + ((char)NextByte()).ToString();
                            // Non-hex digits make byte.Parse throw. The catch below then drops the
                            // cell, and the caller resumes inside it, after the two digits.
                            valueText += ((char)byte.Parse(hexByte, NumberStyles.HexNumber)).ToString();
                            break;
                        default:
                            if (isColumn)
                                columnText += current.ToString();
                            else
                                valueText += current.ToString();
                            break;
                    }
                    currentByte = NextByte();
                    current = (char)currentByte;
                }

                // Column text is hex, e.g. 80 gives 128. Empty or non-hex text throws and the
                // catch drops the cell. Since the ')' was already read, parsing goes on with the
                // next construct.
                int columnId = int.Parse(columnText, NumberStyles.HexNumber);

                if (_currentParsingType != MorkParsingType.NPRows)
                {
                    // Dictionary cells with empty or whitespace-only values are not stored.
                    if (!string.IsNullOrWhiteSpace(valueText))
                    {
                        if (_currentParsingType == MorkParsingType.NPColumns)
                            _columns[columnId] = valueText;
                        else
                            _values[columnId] = valueText;
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(valueText))
                    {
                        int valueId = -1;
                        try
                        {
                            // Parsed for every row value but used only for references. Non-hex
                            // reference text becomes id -1, which GetValue later turns into null.
                            valueId = int.Parse(valueText, NumberStyles.HexNumber);
                        }
                        catch (Exception)
                        {
                            valueId = -1;
                        }

                        if (isValueReference)
                        {
                            SetCurrentRow(tableScope, tableId, rowScope, rowId, columnId, valueId);
                        }
                        else
                        {
                            // An inline value such as (^84=Ann) gets a new id from the downward
                            // counter, e.g. int.MaxValue - 1 for the first one. The row then
                            // stores that id just like a reference.
                            _nextAddValueId--;
                            _values[_nextAddValueId] = valueText;
                            SetCurrentRow(tableScope, tableId, rowScope, rowId, columnId, _nextAddValueId);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _objLog.Error("ParseCell()", e);
            }
            return result;
        }

        /// <summary>
        /// Reads a '{' ... '}' table, called after the '{'. The id text before the first '{', '['
        /// or '}' is split by ParseScopeId, e.g. 1:^80 gives table 1 in scope 0x80. Rows are then
        /// read until the closing '}'.
        /// </summary>
        private bool ParseTable()
        {
            bool result = true;
            string tableIdText = "";
            int tableId = 0;
            int tableScope = 0;
            try
            {
                char current = (char)NextByte();
                while (current != '{' && current != '[' && current != '}' && current != 0)
                {
                    // Whitespace inside the id is dropped, so 1 :^80 reads the same as 1:^80.
                    if (!char.IsWhiteSpace(current))
                        tableIdText += current.ToString();
                    current = (char)NextByte();
                }

                ParseScopeId(tableIdText, ref tableId, ref tableScope);

                // The byte that ended the id scan is still in current, so the loop handles it
                // first; a '[' straight after the id opens a row.
                for (; result && current != '}' && current != 0; current = (char)NextByte())
                {
                    if (char.IsWhiteSpace(current))
                        continue;

                    switch (current)
                    {
                        case '{':
                            // A nested '{' holds table metadata and is skipped up to the first
                            // '}'.
                            result = ParseMeta('}');
                            break;
                        case '[':
                            result = ParseRow(tableId, tableScope);
                            break;
                        case '+':
                        case '-':
                            break;
                        default:
                            // Any other byte does not start an id read. ParseScopeId gets an empty
                            // string, both parses fail, and the row id becomes -1 with scope 0,
                            // mapped to the default scope. So each such byte, e.g. each digit of a
                            // bare row id, registers or resets the same empty row -1.
                            int rowId = 0;
                            int rowScope = 0;
                            ParseScopeId(string.Empty, ref rowId, ref rowScope);
                            SetCurrentRow(tableScope, tableId, rowScope, rowId, -1, -1);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                _objLog.Error("ParseTable()", e);
            }
            return result;
        }

        /// <summary>
        /// Reads a '[' ... ']' row, called after the '['. It switches cell storage to rows,
        /// registers the row with an empty cell set, then adds each cell.
        /// </summary>
        private bool ParseRow(int tableId, int tableScope)
        {
            bool result = true;
            try
            {
                string rowIdText = "";
                int rowId = 0;
                int rowScope = 0;
                // Stays NPRows after the row ends, until the next dictionary resets it.
                _currentParsingType = MorkParsingType.NPRows;

                char current = (char)NextByte();
                // The id runs up to the first '(' or bracket, e.g. [1A:^80(^83^9F)] gives row 26
                // in scope 0x80.
                while (current != '(' && current != ']' && current != '[' && current != 0)
                {
                    if (!char.IsWhiteSpace(current))
                        rowIdText += current.ToString();
                    current = (char)NextByte();
                }

                ParseScopeId(rowIdText, ref rowId, ref rowScope);
                // Starts a new cell set for this row. A row id already stored for the same table
                // and scopes gets the new empty set, so its earlier cells are replaced.
                SetCurrentRow(tableScope, tableId, rowScope, rowId, -1, -1);

                for (; result && current != ']' && current != 0; current = (char)NextByte())
                {
                    if (char.IsWhiteSpace(current))
                        continue;

                    switch (current)
                    {
                        case '(':
                            result = ParseCell(tableScope, tableId, rowScope, rowId);
                            break;
                        case '[':
                            // A nested '[' holds row metadata and is skipped up to the first ']'.
                            result = ParseMeta(']');
                            break;
                        default:
                            // Any other byte makes the row fail, which also ends the table loop
                            // and the whole parse.
                            result = false;
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                _objLog.Error("ParseRow()", e);
            }
            return result;
        }

        /// <summary>
        /// Records the current row in _tableScope under table scope, table id, row scope and row
        /// id. Column and value both -1 start a new empty _currentCells, while other values add one
        /// cell to it. Scope 0 is replaced by _defaultScope.
        /// </summary>
        private void SetCurrentRow(int tableScope, int tableId, int rowScope, int rowId, int columnId = -1, int valueId = -1)
        {
            if (rowScope == 0)
                rowScope = _defaultScope;
            if (tableScope == 0)
                tableScope = _defaultScope;

            try
            {
                if (columnId == -1 && valueId == -1)
                    _currentCells = new Dictionary<int, int>();
                else
                    _currentCells[columnId] = valueId;

                // A missing level raises KeyNotFoundException, and the catch uses it to build the
                // path. When the path exists, the row slot is pointed at _currentCells, which for
                // a restarted row replaces the old cells.
                if (_tableScope[tableScope][tableId][rowScope][rowId] == null)
                    return;
                _tableScope[tableScope][tableId][rowScope][rowId] = _currentCells;
            }
            catch (KeyNotFoundException)
            {
                // A level can be present but null, e.g. after GetTables adds a null entry for a
                // missing scope. Each level is therefore created both for a missing key and for a
                // null value.
                if (!_tableScope.ContainsKey(tableScope))
                    _tableScope.Add(tableScope, null);
                if (_tableScope[tableScope] == null)
                    _tableScope[tableScope] = new Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>>();

                Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>> tables = _tableScope[tableScope];
                if (!tables.ContainsKey(tableId))
                    tables.Add(tableId, null);
                if (tables[tableId] == null)
                    tables[tableId] = new Dictionary<int, Dictionary<int, Dictionary<int, int>>>();

                Dictionary<int, Dictionary<int, Dictionary<int, int>>> rowScopes = tables[tableId];
                if (!rowScopes.ContainsKey(rowScope))
                    rowScopes.Add(rowScope, null);
                if (rowScopes[rowScope] == null)
                    rowScopes[rowScope] = new Dictionary<int, Dictionary<int, int>>();

                // A row already present is left as it is here; only rows reached for the first
                // time are added.
                if (!rowScopes[rowScope].ContainsKey(rowId))
                    rowScopes[rowScope].Add(rowId, _currentCells);
            }
        }

        /// <summary>
        /// Splits text like 1A:^80 into id and scope. The id is read as hex, then as decimal, and
        /// becomes -1 when both fail. On a scope longer than one char a leading '^' is dropped and
        /// the rest is read as hex. Without ':' the scope keeps the caller's value, 0 from every
        /// caller here.
        /// </summary>
        private void ParseScopeId(string textId, ref int id, ref int scope)
        {
            int separatorIndex = textId.IndexOf(':');
            string idText = "";
            string scopeText = "";

            if (separatorIndex != -1)
            {
                idText = textId.Substring(0, separatorIndex);
                scopeText = textId.Substring(separatorIndex + 1, textId.Length - separatorIndex - 1);
                if (scopeText.Length > 1 && scopeText[0] == '^')
                    scopeText = scopeText.Remove(0, 1);

                try
                {
                    // Only a FormatException falls back to decimal here, which is how a signed id
                    // like -5 is read. An overflowing id throws to the caller, and so does a scope
                    // that is not hex, e.g. a lone ^.
                    id = int.Parse(idText, NumberStyles.HexNumber);
                }
                catch (FormatException)
                {
                    try
                    {
                        id = int.Parse(idText);
                    }
                    catch (Exception)
                    {
                        id = -1;
                    }
                }
                scope = int.Parse(scopeText, NumberStyles.HexNumber);
            }
            else
            {
                try
                {
                    // Here any failure falls back to decimal and then to -1; the empty string
                    // ParseTable passes gives -1.
                    id = int.Parse(textId, NumberStyles.HexNumber);
                }
                catch (Exception)
                {
                    try
                    {
                        id = int.Parse(textId);
                    }
                    catch (Exception)
                    {
                        id = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Skips bytes up to the first occurrence of the given closing char, with no nesting, so
        /// {(k^BF:c)(s=9)} ends at its '}'. Returns true even when the data ran out first.
        /// </summary>
        private bool ParseMeta(char currentValue)
        {
            try
            {
                char current = (char)NextByte();
                while (current != currentValue && current != 0)
                    current = (char)NextByte();
            }
            catch (Exception e)
            {
                _objLog.Error("ParseMeta()", e);
            }
            return true;
        }

        private bool ParseGroup()
        {
            // Skips from an '@' to the next '@'. A group marker such as @$${1{@ is dropped this
            // way, and whatever follows it is parsed as ordinary top-level data.
            return ParseMeta('@');
        }

        /// <summary>
        /// Points table at the dictionary stored for the scope, sharing it rather than copying. A
        /// missing scope gets a null entry and a log line, table keeps its old value, and later
        /// calls find that null and also leave table unchanged.
        /// </summary>
        private void GetTables(int tableScope, ref Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>> table)
        {
            try
            {
                if (_tableScope[tableScope] == null)
                    return;
                table = _tableScope[tableScope];
            }
            catch (KeyNotFoundException e)
            {
                if (!_tableScope.ContainsKey(tableScope))
                    _tableScope.Add(tableScope, null);
                _objLog.Error("GetTables()", e);
            }
        }

        /// <summary>
        /// Gives the table's rows in one row scope, again the stored object, or null when that
        /// scope is absent.
        /// </summary>
        private void GetRows(int rowScope, ref Dictionary<int, Dictionary<int, Dictionary<int, int>>> table, ref Dictionary<int, Dictionary<int, int>> rows)
        {
            try
            {
                rows = table[rowScope];
            }
            catch (KeyNotFoundException)
            {
                rows = null;
            }
            catch (Exception e)
            {
                rows = null;
                _objLog.Error("GetRows()", e);
            }
        }

        /// <summary>
        /// Null for an id that is not in _values, such as -1 from an unparsable reference.
        /// </summary>
        private void GetValue(int id, out string value)
        {
            value = null;
            if (_values.ContainsKey(id))
                value = _values[id];
        }

        private void GetColumnValue(int id, out string value)
        {
            value = null;
            if (_columns.ContainsKey(id))
                value = _columns[id];
        }

        #endregion

        #region Address Book Entries

        /// <summary>
        /// Copies the row's values for known column names onto the fields. Names must match
        /// exactly, case included, and absent ones leave null.
        /// </summary>
        private void AddEntry(ref Dictionary<string, string> rawAddressBook, ref AddressBookFields addressBookFields)
        {
            string value = null;
            try
            {
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "RecordKey", out value);
                addressBookFields.RecordKey = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "DisplayName", out value);
                addressBookFields.DisplayName = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "FirstName", out value);
                addressBookFields.FirstName = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "LastName", out value);
                addressBookFields.LastName = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "NickName", out value);
                addressBookFields.NickName = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "PrimaryEmail", out value);
                addressBookFields.Email = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "SecondEmail", out value);
                addressBookFields.AdditionalEmail = value;

                // Without a display name, the part before '@' of the primary email is used, or
                // else that of the second email. A primary email with no '@', e.g. team, is set
                // aside when the second is tried, so with no second email the name stays null.
                if (string.IsNullOrEmpty(addressBookFields.DisplayName))
                {
                    string displayName;
                    if (!ExtractNameFromEmail(addressBookFields.Email, out displayName))
                        ExtractNameFromEmail(addressBookFields.AdditionalEmail, out displayName);
                    addressBookFields.DisplayName = displayName;
                }

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "FaxNumber", out value);
                addressBookFields.Fax = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "CellularNumber", out value);
                addressBookFields.Mobile = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "HomePhone", out value);
                addressBookFields.HomeTelephone = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WorkPhone", out value);
                addressBookFields.WorkPhone = value;

                // Notes is set only when non-empty; otherwise the field keeps whatever it held.
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "Notes", out value);
                if (!string.IsNullOrEmpty(value))
                    addressBookFields.Notes = value;

                // WebPage2 feeds the private page and WebPage1 the work page.
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WebPage2", out value);
                addressBookFields.PrivateWebPage = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WebPage1", out value);
                addressBookFields.WorkWebPage = value;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "HomeAddress", out value);
                addressBookFields.HomeAddress = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "HomeAddress2", out value);
                addressBookFields.HomeAddress2 = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "HomeCity", out value);
                addressBookFields.HomeCity = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "HomeState", out value);
                addressBookFields.HomeState = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "HomeZipCode", out value);
                addressBookFields.HomeZipCode = value;

                // Birthday parts stay as text; AssignAddressbookFieldsToContactItem combines them
                // into a date.
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "BirthDay", out value);
                addressBookFields.Day = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "BirthMonth", out value);
                addressBookFields.Month = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "BirthYear", out value);
                addressBookFields.Year = value;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "HomeCountry", out value);
                addressBookFields.HomeCountry = value;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WorkAddress", out value);
                addressBookFields.WorkAddress = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WorkAddress2", out value);
                addressBookFields.WorkAddress2 = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WorkCity", out value);
                addressBookFields.WorkCity = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WorkState", out value);
                addressBookFields.WorkState = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WorkZipCode", out value);
                addressBookFields.WorkZipCode = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WorkCountry", out value);
                addressBookFields.WorkCountry = value;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "JobTitle", out value);
                addressBookFields.JobTitle = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "Department", out value);
                addressBookFields.Department = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "Company", out value);
                addressBookFields.Company = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "PagerNumber", out value);
                addressBookFields.PagerNumber = value;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "Custom1", out value);
                addressBookFields.Custom1 = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "Custom2", out value);
                addressBookFields.Custom2 = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "Custom3", out value);
                addressBookFields.Custom3 = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "Custom4", out value);
                addressBookFields.Custom4 = value;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_GoogleTalk", out value);
                addressBookFields.GoogleTalk = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_AimScreenName", out value);
                addressBookFields.AIM = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_Yahoo", out value);
                addressBookFields.Yahoo = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_Skype", out value);
                addressBookFields.Skype = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_QQ", out value);
                addressBookFields.QQ = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_MSN", out value);
                addressBookFields.MSN = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_ICQ", out value);
                addressBookFields.ICQ = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_JabberId", out value);
                addressBookFields.JabberID = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_IRC", out value);
                addressBookFields.IRCNick = value;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "Photoname", out value);
                addressBookFields.PhotoName = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "PhotoType", out value);
                addressBookFields.PhotoType = value;
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "PhotoURI", out value);
                addressBookFields.PhotoURI = value;
            }
            catch (Exception e)
            {
                _objLog.Error("AddEntry()", e);
            }
        }

        /// <summary>
        /// Returns true with the text before the first '@'. Null or empty input gives null and
        /// false, and text without '@' comes back whole but still with false.
        /// </summary>
        private bool ExtractNameFromEmail(string email, out string displayName)
        {
            displayName = null;
            if (string.IsNullOrEmpty(email))
                return false;

            int atIndex = email.IndexOf("@");
            if (atIndex == -1)
            {
                displayName = email;
                return false;
            }

            displayName = email.Substring(0, atIndex);
            return true;
        }

        /// <summary>
        /// Gives null when the name is absent. A null dictionary throws inside, is logged, and also
        /// gives null.
        /// </summary>
        private void ExtractValueFromRawAddressBookEntry(ref Dictionary<string, string> rawAddressBook, string paramTitle, out string value)
        {
            value = null;
            try
            {
                if (rawAddressBook.ContainsKey(paramTitle))
                    value = rawAddressBook[paramTitle];
            }
            catch (Exception e)
            {
                _objLog.Error("ExtractValueFromRawAddressBookEntry()", e);
            }
        }

        /// <summary>
        /// Same lookup without the catch, so a null dictionary throws to the caller.
        /// </summary>
        private void ExtractValueFromRawAddressBookListEntry(ref Dictionary<string, string> rawAddressBook, string paramTitle, out string value)
        {
            value = null;
            if (rawAddressBook.ContainsKey(paramTitle))
                value = rawAddressBook[paramTitle];
        }

        /// <summary>
        /// Gives the contact a new id under the current mailbox and _folder plus a fresh Guid. If
        /// either is missing, the exception is logged and the contact's id is left as it was.
        /// </summary>
        private void GenerateContactId(ref ContactItem contactItem, int indexOfRow)
        {
            try
            {
                ContactID contactID = new ContactID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, _folder.m_objFolderID.m_strFolderID, Guid.NewGuid().ToString());
                contactItem.Contact_ID = contactID;
            }
            catch (Exception e)
            {
                _objLog.Error("GenerateContactId()", e);
            }
        }

        /// <summary>
        /// Builds a ContactItem from one field set. On a failure outside the birthday block it logs
        /// and yields null.
        /// </summary>
        private void AssignAddressbookFieldsToContactItem(out ContactItem contactItem, AddressBookFields addressBookFields)
        {
            try
            {
                string birthday = null;
                contactItem = new ContactItem();
                // The item shares the field set's ContactID object, so setting the folder type
                // also changes the stored id. A null ContactId throws and makes the result null.
                contactItem.Contact_ID = addressBookFields.ContactId;
                contactItem.m_objIPMClassType = IPMClassType.Contact;
                contactItem.Contact_ID.m_objFolderID.m_FolderType = FolderType.Contacts;

                // FirstName falls back to the display name, which AddEntry may have taken from an
                // email.
                contactItem.FirstName = string.IsNullOrEmpty(addressBookFields.FirstName) ? addressBookFields.DisplayName : addressBookFields.FirstName;
                contactItem.LastName = addressBookFields.LastName;
                // The parts are joined with a space even when one is missing, e.g. first name Ann
                // with no last name gives Ann followed by a space.
                contactItem.FullName = contactItem.FirstName + " " + addressBookFields.LastName;
                contactItem.NickName = addressBookFields.NickName;
                contactItem.Email1Address = addressBookFields.Email;
                contactItem.Email2Address = addressBookFields.AdditionalEmail;

                contactItem.GoogleTalk = addressBookFields.GoogleTalk;
                contactItem.AIM = addressBookFields.AIM;
                contactItem.Yahoo = addressBookFields.Yahoo;
                contactItem.Skype = addressBookFields.Skype;
                contactItem.QQ = addressBookFields.QQ;
                contactItem.MSN = addressBookFields.MSN;
                contactItem.ICQ = addressBookFields.ICQ;
                contactItem.JabberID = addressBookFields.JabberID;
                contactItem.IRCNick = addressBookFields.IRCNick;

                contactItem.BusinessTelephoneNumber = addressBookFields.WorkPhone;
                contactItem.HomeTelephoneNumber = addressBookFields.HomeTelephone;
                contactItem.BusinessFaxNumber = addressBookFields.Fax;
                contactItem.PagerNumber = addressBookFields.PagerNumber;
                contactItem.MobileTelephoneNumber = addressBookFields.Mobile;

                contactItem.HomeAddress = addressBookFields.HomeAddress;
                contactItem.HomeAddressCity = addressBookFields.HomeCity;
                contactItem.HomeAddressState = addressBookFields.HomeState;
                contactItem.HomeAddressPostalCode = addressBookFields.HomeZipCode;
                contactItem.HomeAddressCountry = addressBookFields.HomeCountry;
                contactItem.PersonalHomePage = addressBookFields.PrivateWebPage;

                contactItem.Custom1 = addressBookFields.Custom1;
                contactItem.Custom2 = addressBookFields.Custom2;
                contactItem.Custom3 = addressBookFields.Custom3;
                contactItem.Custom4 = addressBookFields.Custom4;
                contactItem.Body = addressBookFields.Notes;

                try
                {
                    // All three parts are needed. The date is written in the current culture's
                    // short format and parsed back with the same culture. A bad part, such as
                    // month 13 or non-digits, throws and is logged, and the contact is built
                    // without a birthday.
                    if (!string.IsNullOrEmpty(addressBookFields.Month) && !string.IsNullOrEmpty(addressBookFields.Year) && !string.IsNullOrEmpty(addressBookFields.Day))
                        birthday = new DateTime(int.Parse(addressBookFields.Year), int.Parse(addressBookFields.Month), int.Parse(addressBookFields.Day)).ToShortDateString();

                    contactItem.Birthdate = birthday;
                    if (contactItem.Birthdate != null)
                        contactItem.Birthday = Convert.ToDateTime(birthday).Date;
                }
                catch (Exception e)
                {
                    _objLog.Error("AssignAddressbookFieldsToContactItem() : Bithday field", e);
                }

                contactItem.JobTitle = addressBookFields.JobTitle;
                contactItem.Title = addressBookFields.JobTitle;
                contactItem.Department = addressBookFields.Department;
                contactItem.CompanyName = addressBookFields.Company;
                contactItem.BusinessAddress = addressBookFields.WorkAddress;
                contactItem.BusinessAddressCity = addressBookFields.WorkCity;
                contactItem.BusinessAddressState = addressBookFields.WorkState;
                contactItem.BusinessAddressCountry = addressBookFields.WorkCountry;
                contactItem.BusinessAddressPostalCode = addressBookFields.WorkZipCode;
                contactItem.WebPage = addressBookFields.WorkWebPage;
                contactItem.BusinessHomePage = addressBookFields.WorkWebPage;
                contactItem.PersonalHomePage = addressBookFields.PrivateWebPage;

                // A photo is attached only when PhotoURI names a file that exists on disk. Its
                // bytes are read whole, and the path becomes the attachment's file name.
                if (!string.IsNullOrEmpty(addressBookFields.PhotoURI) && File.Exists(addressBookFields.PhotoURI))
                {
                    Attachment photo = new Attachment();
                    contactItem.HasPicture = true;
                    photo.AsArray = File.ReadAllBytes(addressBookFields.PhotoURI);
                    photo.AttachmentContactPhoto = true;
                    photo.FileName = addressBookFields.PhotoURI;

                    if (contactItem.Attachments == null)
                        contactItem.Attachments = new ArrayList();
                    contactItem.Attachments.Add(photo);
                }

                // Replaces the plain HomeAddress set above with a block built from the parts that
                // are present. Street lines end in a newline, city in a comma and space, state in
                // a space, and zip and country in a newline, followed by the private web page. So
                // street, city, state and zip give the street, a newline, then city, state zip.
                contactItem.HomeAddress =
                    (!string.IsNullOrEmpty(addressBookFields.HomeAddress) ? addressBookFields.HomeAddress + "\n" : "") +
                    (!string.IsNullOrEmpty(addressBookFields.HomeAddress2) ? addressBookFields.HomeAddress2 + "\n" : "") +
                    (!string.IsNullOrEmpty(addressBookFields.HomeCity) ? addressBookFields.HomeCity + ", " : "") +
                    (!string.IsNullOrEmpty(addressBookFields.HomeState) ? addressBookFields.HomeState + " " : "") +
                    (!string.IsNullOrEmpty(addressBookFields.HomeZipCode) ? addressBookFields.HomeZipCode + "\n" : "") +
                    (!string.IsNullOrEmpty(addressBookFields.HomeCountry) ? addressBookFields.HomeCountry + "\n" : "") +
                    (!string.IsNullOrEmpty(addressBookFields.PrivateWebPage) ? addressBookFields.PrivateWebPage : "");

                // The business block leads with job title, department and company, each on its own
                // line. It then follows the same address pattern and ends with the work web page.
                contactItem.BusinessAddress =
                    (!string.IsNullOrEmpty(addressBookFields.JobTitle) ? addressBookFields.JobTitle + "\n" : "") +
                    (!string.IsNullOrEmpty(addressBookFields.Department) ? addressBookFields.Department + "\n" : "") +
                    (!string.IsNullOrEmpty(addressBookFields.Company) ? addressBookFields.Company + "\n" : "") +
                    (!string.IsNullOrEmpty(addressBookFields.WorkAddress) ? addressBookFields.WorkAddress + "\n" : "") +
                    (!string.IsNullOrEmpty(addressBookFields.WorkAddress2) ? addressBookFields.WorkAddress2 + "\n" : "") +
                    (!string.IsNullOrEmpty(addressBookFields.WorkCity) ? addressBookFields.WorkCity + ", " : "") +
                    (!string.IsNullOrEmpty(addressBookFields.WorkState) ? addressBookFields.WorkState + " " : "") +
                    (!string.IsNullOrEmpty(addressBookFields.WorkZipCode) ? addressBookFields.WorkZipCode + "\n" : "") +
                    (!string.IsNullOrEmpty(addressBookFields.WorkCountry) ? addressBookFields.WorkCountry + "\n" : "") +
                    (!string.IsNullOrEmpty(addressBookFields.WorkWebPage) ? addressBookFields.WorkWebPage : "");
            }
            catch (Exception e)
            {
                _objLog.Error("AssignAddressbookFieldsToContactItem()", e);
                contactItem = null;
            }
        }

        #endregion

        #region Folder Scanning

        /// <summary>
        /// Collects the folder tree and reports 20%. It then scans each folder for .mab and .sqlite
        /// files and spreads the remaining 80% evenly. The step uses integer division, so 3 folders
        /// give 26 each and end at 98. If no folder was collected, it reports 100% and returns
        /// true.
        /// </summary>
        private bool FolderScan()
        {
            bool result = false;
            string parentFolderPath = null;
            int progress = 0;
            int progressStep = 0;
            List<string> extensions = new List<string>();
            try
            {
                // Fills _scannedFolders and raises a folder event for each directory kept; no file
                // is parsed yet.
                FindAllFolders(_srcFilePath, null, parentFolderPath);

                progress = 20;
                if (eGetPercentage != null)
                    eGetPercentage(progress);

                // A folder where no address book was found leaves nothing collected.
                if (_scannedFolders == null || _scannedFolders.Count == 0)
                {
                    progress += 80;
                    if (eGetPercentage != null)
                        eGetPercentage(progress);
                    return true;
                }
                progressStep = 80 / _scannedFolders.Count;

                extensions.Add(".mab");
                extensions.Add(".sqlite");

                foreach (string folderKey in _scannedFolders.Keys)
                {
                    // Stopping ends the loop between folders, and the result then becomes false.
                    if (_isStopProcess)
                        break;

                    ScanFolderContacts(folderKey, _scannedFolders[folderKey], extensions);
                    progress += progressStep;
                    if (eGetPercentage != null)
                        eGetPercentage(progress);
                }

                result = !_isStopProcess;
            }
            catch (Exception)
            {
            }
            // An exception anywhere above is swallowed and leaves the result false.
            return result;
        }

        /// <summary>
        /// Walks the tree depth first from the scan root, creating a Folder for each directory kept
        /// and recursing into its subdirectories with that folder as parent. Folders at the root
        /// hang under the mailbox.
        /// </summary>
        private void FindAllFolders(string FolderPath, FolderID ParentFolderId, string pParentFolderPath)
        {
            try
            {
                if (_isStopProcess)
                    return;

                string[] mabFiles = Directory.GetFiles(FolderPath, "*.mab");
                string[] sqliteFiles = Directory.GetFiles(FolderPath, "*.sqlite");

                // With auto detection, a directory that has neither a .mab file nor a .sqlite file
                // passing CheckSQLfile is left out. Its whole subtree goes with it, since the
                // return comes before the recursion.
                if (AddFileViewWithoutMode.Auto_Detection)
                {
                    bool validSqliteFound = false;
                    foreach (string sqliteFile in sqliteFiles)
                    {
                        if (SqliteReader.CheckSQLfile(sqliteFile))
                        {
                            validSqliteFound = true;
                            break;
                        }
                    }
                    if (!validSqliteFound && mabFiles.Length == 0)
                        return;
                }

                // Without auto detection every directory is kept, even an empty one.
                if (!(mabFiles.Length == 0 && sqliteFiles.Length == 0) || !AddFileViewWithoutMode.Auto_Detection)
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(FolderPath);
                    addedfolderlist.Add(FolderPath);

                    FolderID folderId = new FolderID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, Guid.NewGuid().ToString());
                    Folder folder;
                    if (ParentFolderId == null)
                        folder = new Folder(folderId, _mailbox.m_strMailboxName, _mailbox.m_objMailboxID.m_strMailboxID, directoryInfo.Name);
                    else
                        folder = new Folder(folderId, _mailbox.m_strMailboxName, ParentFolderId.m_strFolderID, directoryInfo.Name);

                    // The display path grows from the parent's. Mailbox Data with root directory
                    // Data gives \\Data\\Data\, and a child Sub gives \\Data\\Data\Sub\.
                    string folderPath = pParentFolderPath + "\\" + directoryInfo.Name;
                    folderPath = RemoveInvalidChar(folderPath);
                    folder.m_folderPath = "\\\\" + _mailbox.m_strMailboxName + "\\" + folderPath + "\\";

                    string uniqueFolderId = folderId.GetUniqueFolderID();
                    FolderEntry folderEntry = new FolderEntry();
                    folderEntry.folder = folder;
                    folderEntry.FolderPath = directoryInfo.FullName;
                    folderEntry.folderEntryPath = folder.m_folderPath;

                    if (_scannedFolders == null)
                        _scannedFolders = new Dictionary<string, FolderEntry>();
                    // A folder id already present is not added again.
                    if (!_scannedFolders.ContainsKey(uniqueFolderId))
                        _scannedFolders.Add(uniqueFolderId, folderEntry);

                    if (eGetFolder != null)
                        eGetFolder(folder);

                    DirectoryInfo[] subDirectories = directoryInfo.GetDirectories();
                    if (subDirectories == null || subDirectories.Length == 0)
                        return;

                    for (int i = 0; i < subDirectories.Length; i++)
                    {
                        if (_isStopProcess)
                            break;
                        // When both file-mode flags are set, subdirectories are not visited.
                        if (AddFileViewWithoutMode.FileMode && AddFileViewWithoutModePresenter.MultipalFileSelected)
                            break;

                        FindAllFolders(subDirectories[i].FullName, folderId, folderPath);
                    }

                    // When neither flag is set, the path is added a second time, after its
                    // subtree.
                    if (!AddFileViewWithoutMode.FileMode && !AddFileViewWithoutModePresenter.MultipalFileSelected)
                        addedfolderlist.Add(FolderPath);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Replaces each character that is not allowed in a file name with '_', but keeps
        /// backslashes as separators; on Windows \Data\a:b becomes \Data\a_b.
        /// </summary>
        private string RemoveInvalidChar(string FolderName)
        {
            string result = null;
            try
            {
                result = FolderName;
                foreach (char invalidChar in Path.GetInvalidFileNameChars())
                {
                    if (invalidChar == '\\')
                        continue;
                    result = result.Replace(invalidChar, '_');
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Lists the folder's files per extension, .mab before .sqlite, narrows them to the
        /// selected files in file mode, and hands each non-empty list to ScanContacts.
        /// </summary>
        private void ScanFolderContacts(string folderIds, FolderEntry folderEntry, List<string> ExtensionList)
        {
            string[] files = null;
            try
            {
                if (_isStopProcess)
                    return;

                if (Directory.Exists(folderEntry.FolderPath))
                {
                    for (int i = 0; i < ExtensionList.Count; i++)
                    {
                        files = Directory.GetFiles(folderEntry.FolderPath, "*" + ExtensionList[i]);

                        // The selection is matched by exact full path string, case included.
                        if (FileMode && files.Length != 0)
                        {
                            List<string> selectedFiles = new List<string>();
                            foreach (string file in files)
                            {
                                if (AddFileViewWithoutModePresenter.SelectedFiles.Contains(file))
                                    selectedFiles.Add(file);
                            }
                            files = selectedFiles.ToArray();
                        }

                        if (files.Length != 0)
                            ScanContacts(folderIds, folderEntry, files);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns each file into a Contacts folder under the collected directory's folder. A .mab
        /// file is parsed and snapshotted, and a .sqlite file is checked and read through
        /// SqliteReader. A failure on one file is logged and the loop goes on.
        /// </summary>
        private void ScanContacts(string folderIds, FolderEntry folderEntry, string[] f_ContactFiles)
        {
            try
            {
                if (_isStopProcess)
                    return;

                if (!Directory.Exists(folderEntry.FolderPath))
                    return;

                for (int i = 0; i < f_ContactFiles.Length; i++)
                {
                    // A path already added shows an alert and is skipped, one alert per such file.
                    if (AddedFilesinUI.Contains(f_ContactFiles[i]))
                    {
                        SysUtil.ShowAlert("Thunderbird Address Book Converter", "File is already added.", Choice.Ok, IconType.Information);
                        continue;
                    }

                    if (_isStopProcess)
                        break;

                    try
                    {
                        DirectoryInfo fileInfo = new DirectoryInfo(f_ContactFiles[i]);
                        filefullpath = f_ContactFiles[i];

                        FolderID folderId = new FolderID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, Guid.NewGuid().ToString());
                        // The constructor gets the mailbox id as parent, and the next line
                        // replaces it with the directory's folder id.
                        _folder = new Folder(folderId, _mailbox.m_strMailboxName, _mailbox.m_objMailboxID.m_strMailboxID, fileInfo.Name);
                        _folder.m_parentFolderID = folderEntry.folder.m_objFolderID.m_strFolderID;
                        _folder.m_FolderType = FolderType.Contacts;

                        string extension = Path.GetExtension(f_ContactFiles[i]);
                        // The comparison is case-sensitive, so a file ending in .MAB goes to the
                        // SQLite branch.
                        if (extension.Equals(".mab"))
                        {
                            // Fills the working dictionaries, which the next .mab parse empties
                            // again; hence the copies below.
                            ScanAddressBook(ref f_ContactFiles[i]);
                            validfilefound = true;
                            _folder.m_folderPath = _mailbox.m_strMailboxName;
                            _mabFolders.Add(_folder.m_objFolderID.m_strFolderID, _folder);

                            if (eGetFolder != null)
                                eGetFolder(_folder);

                            AddedFilesinUI.Add(fileInfo.ToString());

                            // The copies are new dictionaries holding the same field and list
                            // objects, so later clearing of the working dictionaries does not
                            // reach them.
                            Dictionary<int, AddressBookFields> addressBook = new Dictionary<int, AddressBookFields>();
                            foreach (KeyValuePair<int, AddressBookFields> entry in AddressBook)
                            {
                                if (!addressBook.ContainsKey(entry.Key))
                                    addressBook.Add(entry.Key, entry.Value);
                            }

                            Dictionary<string, DistListItem> distributionLists = new Dictionary<string, DistListItem>();
                            if (_distributionListDictionary != null)
                            {
                                foreach (KeyValuePair<string, DistListItem> entry in _distributionListDictionary)
                                    distributionLists.Add(entry.Key, entry.Value);
                            }

                            Dictionary<string, AddressBookListClass> contactLists = new Dictionary<string, AddressBookListClass>();
                            if (_contactListDictionary != null)
                            {
                                foreach (KeyValuePair<string, AddressBookListClass> entry in _contactListDictionary)
                                    contactLists.Add(entry.Key, entry.Value);
                            }

                            // Keyed by the folder id raised above, which is the id GetFolderItems
                            // and GetContact receive later for this file.
                            _scannedFiles.Add(_folder.m_objFolderID.m_strFolderID.ToString(), new PersonalAddressBook()
                            {
                                AddressBook = addressBook,
                                DistributionListDictionary = distributionLists,
                                ContactListDictionary = contactLists
                            });
                        }
                        else
                        {
                            if (AddressBook != null)
                                AddressBook.Clear();

                            // A .sqlite file that fails the check gets no folder and no event, and
                            // validfilefound turns false.
                            if (SqliteReader.CheckSQLfile(f_ContactFiles[i]))
                            {
                                // SqliteReader gets its settings, cleared entries, the cards table
                                // and then the contact properties in that order, and the view's
                                // counters are reset around these calls.
                                SqliteReader.SettingsforDisplayFiles(_strReaderID, _mailBoxId_Obj, f_ContactFiles[i]);
                                SqliteReader.ContactEntry.Clear();
                                SqliteReader.ReadDtbsCardsTable(f_ContactFiles[i]);
                                ViewManager.m_TotalMailCount = 0;
                                SqliteReader.ReadContactProperties(f_ContactFiles[i]);
                                ViewManager.m_dicProcessFolder.Clear();

                                _folder.m_FolderType = FolderType.Contacts;
                                // Listing the id in folderlist sends later requests for this
                                // folder to SqliteReader.
                                folderlist.Add(_folder.m_objFolderID.m_strFolderID.ToString());
                                validfilefound = true;
                                _folder.m_folderPath = _mailbox.m_strMailboxName + "\\Contacts";
                                _mabFolders.Add(_folder.m_objFolderID.m_strFolderID, _folder);

                                if (eGetFolder != null)
                                    eGetFolder(_folder);

                                AddedFilesinUI.Add(fileInfo.ToString());
                            }
                            else
                            {
                                validfilefound = false;
                                if (AddressBook != null)
                                    AddressBook.Clear();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        _objLog.Error("ScanContacts()", e);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds each path and then its subdirectories, depth first: A with child B gives A, then
        /// A\B.
        /// </summary>
        private void GetDirectories(string[] directory, ref List<string> directories)
        {
            if (directory.Length == 0)
                return;

            foreach (string path in directory)
            {
                directories.Add(path);
                string[] subDirectories = Directory.GetDirectories(path);
                if (subDirectories.Length != 0)
                    GetDirectories(subDirectories, ref directories);
            }
        }

        private void RaiseStopEvent(bool p_StopProcess)
        {
            try
            {
                // Sets the flag the scanning loops check between folders and files.
                _isStopProcess = p_StopProcess;
            }
            catch (Exception e)
            {
                _objLog.Error(e.Message);
                _objLog.Error(e.StackTrace.ToString());
            }
        }

        #endregion

        #region Distribution Lists

        /// <summary>
        /// Builds distribution lists from row scope 0x81 in the scope-0x80 tables, skipping table 0
        /// and row 0 as the contact pass does. Each list gets a fresh Guid id, and both list
        /// dictionaries store it under that id.
        /// </summary>
        private bool ExtractList()
        {
            bool result = false;
            if (_rows != null)
                _rows.Clear();

            GetTables(0x80, ref _table);
            if (_table != null)
            {
                for (int tableIndex = 0; tableIndex < _table.Keys.Count; tableIndex++)
                {
                    int tableKey = _table.Keys.ElementAt(tableIndex);
                    if (tableKey == 0)
                        continue;

                    Dictionary<int, Dictionary<int, Dictionary<int, int>>> table = _table[tableKey];
                    GetRows(0x81, ref table, ref _rows);

                    if (_rows == null)
                        continue;

                    if (_distributionListDictionary == null)
                        _distributionListDictionary = new Dictionary<string, DistListItem>();
                    if (_contactListDictionary == null)
                        _contactListDictionary = new Dictionary<string, AddressBookListClass>();

                    for (int rowIndex = 0; rowIndex < _rows.Count; rowIndex++)
                    {
                        int rowKey = _rows.Keys.ElementAt(rowIndex);
                        if (rowKey == 0)
                            continue;

                        AddressBookListClass addressBookListClass = new AddressBookListClass();
                        string columnValue = null, value = null;

                        // Each cell becomes a column name and value text for ExtractData. Address
                        // cells need their contacts already in _addressBook.
                        for (int cellIndex = 0; cellIndex < _rows[rowKey].Count; cellIndex++)
                        {
                            int columnKey = _rows[rowKey].Keys.ElementAt(cellIndex);
                            GetColumnValue(columnKey, out columnValue);
                            int valueKey = _rows[rowKey].Values.ElementAt(cellIndex);
                            GetValue(valueKey, out value);
                            ExtractData(ref columnValue, ref value, ref addressBookListClass);
                        }

                        DistListItem distListItem = new DistListItem();
                        AssignAddressBookFieldToDistListItem(addressBookListClass, ref distListItem);
                        // Ids are new Guids, so these Adds do not meet a duplicate key.
                        _contactListDictionary.Add(distListItem.DistList_ID.strDistributionListID, addressBookListClass);
                        _distributionListDictionary.Add(distListItem.DistList_ID.strDistributionListID, distListItem);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Replaces the passed item with a new one named after the list, with an id under the
        /// current _folder. Each member becomes one SMTP entry carrying its email, display name and
        /// row id text, and Members stays null for a list with no members.
        /// </summary>
        private void AssignAddressBookFieldToDistListItem(AddressBookListClass addressBookListClass, ref DistListItem distListItem)
        {
            distListItem = new DistListItem();
            distListItem.DistList_ID = new DistributionListID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, _folder.m_objFolderID.m_strFolderID, Guid.NewGuid().ToString(), FolderType.Contacts);
            distListItem.DLName = addressBookListClass.Name;
            distListItem.m_objIPMClassType = IPMClassType.DistList;

            foreach (AddressBookFields addressBookFields in addressBookListClass.AddressBookList.Values)
            {
                DistListEntry entry = new DistListEntry();
                entry.EmailID = addressBookFields.Email;
                entry.Name = addressBookFields.DisplayName;
                entry.EntryID = addressBookFields.Id;
                entry.Type = "SMTP";

                if (distListItem.Members == null)
                    distListItem.Members = new ArrayList();
                distListItem.Members.Add(entry);
            }
        }

        /// <summary>
        /// Column names are compared ignoring case. A name containing Address is read as AddressN
        /// with a hex row id, so Address1 with value 1A puts the contact of row 26 at position 1.
        /// </summary>
        private void ExtractData(ref string columnValue, ref string value, ref AddressBookListClass addressBookListClass)
        {
            if (string.Equals(columnValue, "ListName", StringComparison.InvariantCultureIgnoreCase))
                addressBookListClass.Name = value;
            else if (string.Equals(columnValue, "ListNickName", StringComparison.InvariantCultureIgnoreCase))
                addressBookListClass.NickName = value;
            else if (string.Equals(columnValue, "LowercaseListName", StringComparison.InvariantCultureIgnoreCase))
                addressBookListClass.LowerCaseName = value;
            else if (string.Equals(columnValue, "ListTotalAddresses", StringComparison.InvariantCultureIgnoreCase))
                addressBookListClass.ListTotalAddress = value;
            else if (columnValue.Contains("Address"))
            {
                // The number is taken from the text after the first seven characters, so only
                // names that start with Address give one. Other names, or a row missing from
                // _addressBook, throw, and the exception is ignored.
                int addressIndex = columnValue.IndexOf("Address");
                if (addressIndex != -1)
                {
                    try
                    {
                        int position = int.Parse(columnValue.Substring("Address".Length));
                        int rowId = int.Parse(value, NumberStyles.HexNumber);
                        addressBookListClass[position] = _addressBook[rowId];
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Asks SqliteReader first and returns its contact when it finds one, ignoring its
        /// exceptions. Otherwise it searches the snapshot for the contact's folder id, or the
        /// working book when there are no snapshots. It returns null when nothing matches.
        /// </summary>
        private ContactItem GetContact(GetParams p_objGetParams, ContactID p_objContactID)
        {
            _isGetcontact = true;
            ContactItem contactItem = null;
            try
            {
                try
                {
                    contactItem = SqliteReader.PreviewContact(p_objGetParams, p_objContactID);
                    if (contactItem != null)
                        return contactItem;
                }
                catch (Exception)
                {
                }

                if (_scannedFiles.Count != 0)
                {
                    // As in GetFolderItems, the working dictionaries are emptied in snapshot mode.
                    AddressBook.Clear();
                    if (_contactListDictionary != null)
                        _contactListDictionary.Clear();
                    if (_distributionListDictionary != null)
                        _distributionListDictionary.Clear();

                    foreach (KeyValuePair<string, PersonalAddressBook> vkp in _scannedFiles)
                    {
                        if (p_objContactID.m_objFolderID.m_strFolderID != vkp.Key)
                            continue;

                        for (int nIndexr = 0; nIndexr < vkp.Value.AddressBook.Count; nIndexr++)
                        {
                            int key = vkp.Value.AddressBook.Keys.ElementAt(nIndexr);
                            if (vkp.Value.AddressBook[key].ContactId.strContactID == p_objContactID.strContactID)
                            {
                                AssignAddressbookFieldsToContactItem(out contactItem, vkp.Value.AddressBook[key]);
                                break;
                            }
                        }
                        // Only the snapshot with the contact's folder id is searched, and the loop
                        // then ends.
                        break;
                    }
                }
                else
                {
                    for (int nIndexr = 0; nIndexr < AddressBook.Count; nIndexr++)
                    {
                        int key = AddressBook.Keys.ElementAt(nIndexr);
                        if (p_objContactID.strContactID == AddressBook[key].ContactId.strContactID)
                        {
                            AssignAddressbookFieldsToContactItem(out contactItem, AddressBook[key]);
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _objLog.Error("GetContact()", e);
            }
            return contactItem;
        }

        #endregion

        #region Declarations
        internal Guid _guid;

        internal String _folderPath;

        /// <summary>
        /// One logger shared by all instances and used by the catch blocks that record errors.
        /// </summary>
        internal static log4net.ILog _objLog = log4net.LogManager.GetLogger("Mork Reader");

        /// <summary>
        /// Temporary folder path specified by the user
        /// </summary>
        internal string _strTempFolderPath = null;

        /// <summary>
        /// Reader's unique ID
        /// </summary>
        internal string _strReaderID = null;

        /// <summary>
        /// Folder id to Folder for each file turned into a folder; the ids are new Guids, so Add
        /// meets no duplicate.
        /// </summary>
        internal Dictionary<string, Folder> _mabFolders = new Dictionary<string, Folder>();

        /// <summary>
        /// Folder object for the selected file
        /// </summary>
        internal Folder _folder = null;

        /// <summary>
        /// Storage for user specified file path
        /// </summary>
        internal String _srcFilePath;

        #endregion

        #region IReader Members
#pragma warning disable
        /// <summary>
        /// Resets the reader state.
        /// </summary> 
        void TORTEZA.Reader.IReader.Reset()
        {
            Reset();
        }

        /// <summary>
        /// Scans the file or folder set in the source path and reports the mailbox, folders and address books found.
        /// </summary>
        /// <param name="p_objScanParams">Scan parameters</param>
        bool TORTEZA.Reader.IReader.Scan(ScanParams p_objScanParams)
        {
            // Runs the whole scan synchronously; every event it raises fires on the calling thread
            // before this returns.
            return Scan(p_objScanParams);
        }

        /// <summary>
        /// Stops Processing in Reader thread
        /// </summary>
        /// 
        /// <seealso cref="TORTEZA.Reader.IReader.Scan" />
        bool TORTEZA.Reader.IReader.StopProcess()
        {
            return StopProcess();
        }
        
        /// <summary>
        /// get the reader GUID (useful for testing the version of the reader)
        /// </summary>
        /// 
        /// <returns>
        /// The read only reader-guid identifier 
        /// </returns> 
        System.Guid IReader.GetReaderGuid()
        {
            return ReaderGuid;
        }
        string TORTEZA.Reader.IReader.m_strDestFolderPath
        {
            get
            {
                return DestFolderPath;
            }
            set
            {
                DestFolderPath = value;
            }
        }
        string TORTEZA.Reader.IReader.m_strSrcFilePath
        {
            get
            {
                return SrcFilePath;
            }
            set
            {
                SrcFilePath = value;
            }
        }
        System.Guid TORTEZA.Reader.IReader.m_ReaderGuid
        {
            get
            {
                return _guid;
            }
            set
            {
                _guid = value;
            }
        }
#pragma warning restore
        #endregion

        #region IReader Member - Folders
        /// <summary>
        /// Reports the contacts and distribution lists contained in the folder with the given ID.
        /// </summary>
        /// <param name="p_objGetParams">GetParams object</param>
        /// <param name="p_objFolderIds">folder ID</param>
        /// <returns>Returns the number of items found in the Folder.</returns>
        uint TORTEZA.Reader.Reader2.IReader2.GetFolderItems(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.FolderID p_objFolderIds)
        {
            // Works out the file behind the selected node, then sends folders listed in folderlist
            // to SqliteReader and the rest to the private GetFolderItems. The line after this
            // block overwrites its assignment, so the path is SelectedFile, with exportselected
            // used only when SelectedFile is null.
            if (ViewManager.exportselected != null)
            {
                OutlookStyleUIView.SelectedNode = ViewManager.exportselected;
            }

            OutlookStyleUIView.SelectedNode = OutlookStyleUIView.SelectedFile;

            if (OutlookStyleUIView.SelectedNode == null)
                OutlookStyleUIView.SelectedNode = ViewManager.exportselected;

          

            // Actualfilename maps the name after the last backslash to a real file name, which
            // replaces it. C:\Books\shown.mab, with shown.mab mapped to real.mab, gives
            // C:\Books\real.mab.
            if (ViewManager.Actualfilename != null && ViewManager.Actualfilename.Count != 0)
            {
                string rfilename = OutlookStyleUIView.SelectedNode.Substring(OutlookStyleUIView.SelectedNode.LastIndexOf(@"\"), OutlookStyleUIView.SelectedNode.Length - OutlookStyleUIView.SelectedNode.LastIndexOf(@"\"));
                rfilename = rfilename.Replace(@"\", "");
                if (ViewManager.Actualfilename.ContainsKey(rfilename))
                {
                    string actualfilename = ViewManager.Actualfilename[rfilename];
                    OutlookStyleUIView.SelectedNode = OutlookStyleUIView.SelectedNode.Substring(0, OutlookStyleUIView.SelectedNode.LastIndexOf(@"\"));
                    OutlookStyleUIView.SelectedNode = OutlookStyleUIView.SelectedNode + @"\" + actualfilename;
                }
            }

           

            foreach (string key in folderlist)
            {
                if (key.Equals(p_objFolderIds.m_strFolderID))
                {

                    // An export selection for this folder id supplies the path instead, with the
                    // same name mapping.
                    if (ExportModule.ExportOptionView.SelectedFilesList.ContainsKey(key))
                    {
                        OutlookStyleUIView.SelectedNode = ExportModule.ExportOptionView.SelectedFilesList[key];
                        string rfilenamee = OutlookStyleUIView.SelectedNode.Substring(OutlookStyleUIView.SelectedNode.LastIndexOf(@"\"), OutlookStyleUIView.SelectedNode.Length - OutlookStyleUIView.SelectedNode.LastIndexOf(@"\"));
                        rfilenamee = rfilenamee.Replace(@"\", "");
                        if (ViewManager.Actualfilename.ContainsKey(rfilenamee))
                        {
                            string actualfilename = ViewManager.Actualfilename[rfilenamee];
                            OutlookStyleUIView.SelectedNode = OutlookStyleUIView.SelectedNode.Substring(0, OutlookStyleUIView.SelectedNode.LastIndexOf(@"\"));
                            OutlookStyleUIView.SelectedNode = OutlookStyleUIView.SelectedNode + @"\" + actualfilename;

                            // A .mab name is swapped for the .sqlite file with the same base name
                            // in the same directory, so C:\Books\abook.mab becomes
                            // C:\Books\abook.sqlite.
                            if (OutlookStyleUIView.SelectedNode.EndsWith(".mab"))
                            {
                                string actualsqlitefilename = Path.GetFileNameWithoutExtension(OutlookStyleUIView.SelectedNode) + ".sqlite";
                                string pathname = OutlookStyleUIView.SelectedNode.Remove(OutlookStyleUIView.SelectedNode.LastIndexOf(@"\"));
                                OutlookStyleUIView.SelectedNode = pathname + @"\" + actualsqlitefilename;
                            }
                        }
                    }
                    else
                    {
                        if (OutlookStyleUIView.SelectedNode.EndsWith(".mab"))
                        {
                            string actualsqlitefilename = Path.GetFileNameWithoutExtension(OutlookStyleUIView.SelectedNode) + ".sqlite";
                            string pathname = OutlookStyleUIView.SelectedNode.Remove(OutlookStyleUIView.SelectedNode.LastIndexOf(@"\"));
                            OutlookStyleUIView.SelectedNode = pathname + @"\" + actualsqlitefilename;
                        }
                    }

                    // This runs outside any try, so a path that does not exist throws to the
                    // caller; a directory yields 0 items.
                    FileAttributes attr = System.IO.File.GetAttributes(OutlookStyleUIView.SelectedNode);

                    if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        return 0;
                    }

                    SqliteReader.Settings(p_objFolderIds, OutlookStyleUIView.SelectedNode);
                    if (SqliteReader.CheckSQLfile(OutlookStyleUIView.SelectedNode))
                    {
                        SqliteReader.ContactEntry.Clear();
                        SqliteReader.ReadDtbsCardsTable(OutlookStyleUIView.SelectedNode);
                        SysFrame.Tools.OutlookComponent.ViewManager.m_TotalMailCount = 0;
                        // The count returned is whatever ReadContactProperties reports.
                        return SqliteReader.ReadContactProperties(OutlookStyleUIView.SelectedNode);
                    }
                    else
                    {

                        // A file that fails the check sets the static InvalidFile flag, yet its
                        // properties are still read and that count is returned.
                        InvalidFile = true;
                        SqliteReader.ContactEntry.Clear();
                        return SqliteReader.ReadContactProperties(OutlookStyleUIView.SelectedNode);

                    }


                }
            }

            try
            {
                // For other folders a selected directory gives 0. Errors reading the attributes
                // are ignored, and the private GetFolderItems runs.
                FileAttributes attr = System.IO.File.GetAttributes(OutlookStyleUIView.SelectedNode);

                if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    return 0;
                }
            }
            catch(Exception)
            {

            }

            return GetFolderItems(p_objGetParams, p_objFolderIds);
        }
        #endregion

        #region IReader Member - Contacts
        /// <summary>
        /// Gets the contact object of a particular contact
        /// </summary>
        TORTEZA.SysMessagingItems.ContactItem IReader2.GetContact(GetParams p_objGetParams, ContactID p_objContactID)
        {
            return GetContact(p_objGetParams, p_objContactID);
        }

        /// <summary>
        /// Gets the distribution list object of a particular distribution list
        /// </summary>
        /// <param name="p_objGetParams">GetParams object</param>
        /// <param name="p_objDistributionListID">ID of the distributon list which has to be retrived</param>
        TORTEZA.SysMessagingItems.DistListItem IReader2.GetDistributionList(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.DistributionListID p_objDistributionListID)
        {
            return GetDistributionList(p_objGetParams, p_objDistributionListID);
        }
        #endregion

        /// <summary>
        /// Raised when an individual Calendar is found available to be processed. 
        /// </summary>
        /// <param name="p_objCalendarFound">Calendar Item</param>
        public event CalendarFound eventCalendarFound;

        /// <summary>
        /// Raised when an individual Contact is found available to be processed. 
        /// </summary>
        /// <param name="p_objMailFound">Contact Item</param>
        public event ContactFound eventContactFound;
  
        /// <summary>
        /// Raised when an individual distribution list is found.
        /// </summary>
        public event DistributionListFound eventDistListFound;

        /// <summary>
        /// Raised when an individual Journal is found available to be processed. 
        /// </summary>
        /// <param name="p_objMailFound">Journal Item</param>
        public event JournalFound eventJournalFound;

        /// <summary>
        /// Raised when an individual Note is found available to be processed. 
        /// </summary>
        /// <param name="p_objMailFound">Note Item</param>
        public event NoteFound eventNoteFound;

        /// <summary>
        /// Raised when an individual Task is found available to be processed. 
        /// </summary>
        /// <param name="p_objMailFound">Task Item</param>
        public event TaskFound eventTaskFound;

        /// <summary>
        /// Raised when a particular batch of folder i.e. its items is processed. 
        /// </summary>
        /// <param name="p_objFolder">Folder ID of the batch of folder completed</param>
        public event FolderItemsCompletion eFolderItemsCompletion;

        /// <summary>
        /// Raised when the data for an attachment that has just been completed accumulating is found. 
        /// </summary>
        /// <param name="p_objAttachmentFound">Attachment Found Structure</param>
        public event AttachmentFound eGetAttachment;

        /// <summary>
        /// Raised when an individual folder is found available to be processed. 
        /// </summary>
        /// <param name="p_objFolderFound">Folder Object</param>
        public event FolderFound eGetFolder;

        /// <summary>
        /// Raised when an individual mail is found available to be processed. 
        /// </summary>
        /// <param name="p_objMailFound">Mail Structure</param>
        public event MailFound eGetMail;

        /// <summary>
        /// Raised when an individual Mailbox is found available to be processed. 
        /// </summary>
        /// <param name="p_objMailboxFound">Mailbox Structure</param>
        public event MailboxFound eGetMailbox;

        /// <summary>
        /// Returns the overall scanning progress
        /// </summary>
        /// <param name="p_iPercentage">param holds the percentage of operation completed</param>
        public event UpdatePercentage eGetPercentage;
    }
}
