/*
 * Reads Mork-format address book files (.mab) byte by byte into nested dictionaries and turns
 * their rows into contact and distribution-list items for a host that drives it through the reader
 * interfaces. Scan creates a mailbox and then either one folder for a single file, or a folder per
 * directory plus one per .mab file, calling ScanAddressBook for each file. ScanAddressBook runs
 * Open and Parse, which fill _columns, _values and the _tableScope tree, then reads table scope
 * 128, row scope 128 as contacts and, through ExtractList, row scope 129 as lists. GetFolderItems,
 * GetContact and GetDistributionList later serve results from the working dictionaries or from the
 * per-file snapshots in _scannedFiles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MorkReader.Core;
using TORTEZA.MailExaminerCommon;
using TORTEZA.Reader;
using TORTEZA.SysMessagingItems;
using TORTEZA.Reader.Reader2;
using log4net;
using log4net.Config;

namespace MorkReader
{
    /// <summary>
    ///  This class contains all methods to scan address book
    ///  and provide details of scanned data according to framework
    /// </summary>
    public class MorkReader : IReader2, IReader, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Put in front of the mailbox name when FindAllFolders builds a folder path, giving the
        /// path its two-backslash prefix; FOLDER_PATH_SEP separates every part after it.
        /// </summary>
        internal const string MAILBOX_PATH_SEP = @"\\";
        /// <summary>
        /// Separates the mailbox name, the accumulated directory names and the trailing end of each
        /// folder path built by FindAllFolders.
        /// </summary>
        internal const string FOLDER_PATH_SEP = @"\";

        /// <summary>
        /// Set to DefectedFormat by Parse when it meets a top-level character it has no case for;
        /// parsing carries on with the next byte regardless.
        /// </summary>
        private MorkCore.MorkErrors _error;

        /// <summary>
        /// Index of the next byte NextByte hands out from _morkData. ScanAddressBook resets it to 0
        /// before each file is opened, and ParseDictionary moves it forward directly when it skips
        /// the column-dictionary marker.
        /// </summary>
        private int _morkPosition = 0;
        /// <summary>
        /// Number of NextByte calls since the last progress step; NextByte sets it back to 0 each
        /// time it reaches a quarter of the file length, and ScanAddressBook resets it per file.
        /// </summary>
        private int _count;
        /// <summary>
        /// Progress reported by NextByte, rising by 25 per quarter of the file: a 1000-byte file
        /// has a quarter of 250, so after 250, 500, 750 and 1000 reads it reports 25, 50, 75 and
        /// 100.
        /// </summary>
        private int _percentage = 0;

        /// <summary>
        /// Whole content of the file being parsed, loaded at once by Open; NextByte and
        /// ParseDictionary read from it, and ParseCell peeks at it to find the LF of a CR LF pair.
        /// </summary>
        private byte[] _morkData = null;

        /// <summary>
        /// Decides where ParseCell stores a cell: NPValues into _values, NPColumns into _columns,
        /// NPRows into the row being parsed. ParseDictionary sets NPValues or NPColumns and
        /// ParseRow sets NPRows, which stays in force until the next dictionary starts.
        /// </summary>
        private MorkCore.MorkParsingType? _currentParsingType = null;

        /// <summary>
        /// This list contains all columns of Mork file
        /// </summary>
        private Dictionary<int, string> _columns = null;

        /// <summary>
        /// This list contains all values of Mork file
        /// </summary>
        private Dictionary<int, string> _values = null;

        /// <summary>
        /// This list contains all current cells of Mork file
        /// </summary>
        private Dictionary<int, int> _currentCells = null;

        /// <summary>
        /// Dictionary to hold Id and values of all rows attributes.
        /// </summary>
        private Dictionary<int, Dictionary<int, int>> _rows = null;

        /// <summary>
        /// Dictionary to hold row scope id and values of all rows attributes.
        /// </summary>
        private Dictionary<int, Dictionary<int, Dictionary<int, int>>> _rowScope = null;

        /// <summary>
        /// Dictionary to hold table id rows scope id and values of all rows attributes.
        /// </summary>
        private Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>> _table = null;

        /// <summary>
        /// Dictionary to hold table id rows scope id and values of all rows attributes.
        /// This dictionary is required to access the values stored for any scope.
        /// Row scope would act as key for table scope.
        /// </summary>
        private Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>>> _tableScope = null;

        /// <summary>
        /// Id for the next inline cell value. Initialize sets it to int.MaxValue and ParseCell
        /// decrements before each use, so the first inline value gets 2147483646 and the next
        /// 2147483645, far above the small hex ids read from value dictionaries.
        /// </summary>
        private int _nextAddValueId = -1;

        /// <summary>
        /// Contacts of the file being scanned, keyed by Mork row id. ExtractList resolves list
        /// members against it, and ScanContacts copies it into a snapshot before the next file's
        /// scan clears it.
        /// </summary>
        private Dictionary<int, AddressBookFields> _addressBook;

        /// <summary>
        /// Column name to cell text for the one row being converted; ScanAddressBook refills it for
        /// every row and AddEntry reads it before the next row clears it.
        /// </summary>
        private Dictionary<string, string> _rawAddressBook;

        /// <summary>
        /// Every directory found under a source folder, keyed by the string from
        /// FolderID.GetUniqueFolderID; created by the first FindAllFolders call and walked by
        /// FolderScan.
        /// </summary>
        private Dictionary<string, FolderEntry> _scannedFolders;

        /// <summary>
        /// Copies of contacts and lists per .mab file, keyed by that file's folder id. It stays
        /// empty in single-file mode, and that emptiness is how GetFolderItems, GetContact and
        /// GetDistributionList choose between these snapshots and the working dictionaries.
        /// </summary>
        private Dictionary<string, PersonalAddressBook> _scannedFiles;

        private static MorkReader _instance = null;

        /// <summary>
        /// Substituted by SetCurrentRow for any table scope or row scope of 0, so rows written
        /// without a scope are filed under 128, the scope ScanAddressBook reads as contacts.
        /// </summary>
        private int _defaultScope = 128;

        /// <summary>
        /// Mailbox id created by Scan; its id string goes into every folder, contact and list id
        /// made later, so Scan has to run before any of those are built.
        /// </summary>
        private MailboxID _mailBoxId_Obj;

        private bool _isGetcontact;

        /// <summary>
        /// Set by StopProcess and checked only by the folder-walking loops, between directories and
        /// between files, so a file that is already being parsed runs to its end.
        /// </summary>
        private bool _isStopProcess;

        /// <summary>
        /// Mailbox created by Scan; its name and id become part of every Folder built during the
        /// scan.
        /// </summary>
        private Mailbox _mailbox;

        private bool _isReset;

        /// <summary>
        /// List id to DistListItem for the file just scanned, filled by ExtractList;
        /// _contactListDictionary uses exactly the same keys.
        /// </summary>
        private Dictionary<string, DistListItem> _distributionListDictionary;

        /// <summary>
        /// List id to the raw list data, name fields and member entries, that ExtractList built
        /// before turning it into a DistListItem.
        /// </summary>
        private Dictionary<string, AddressBookListClass> _contactListDictionary;
        #endregion Private Fields

        #region Internal Fields

        /// <summary>
        /// Contains unique reader id
        /// </summary>
        internal Guid _guid;

        /// <summary>
        /// Represents file folder path
        /// </summary>
        internal string _folderPath;

        /// <summary>
        /// One static log4net logger shared by every instance; almost all methods here log caught
        /// exceptions to it instead of rethrowing them.
        /// </summary>
        internal static ILog _objLog = LogManager.GetLogger("Mork Reader");

        /// <summary>
        /// Temporary Storage
        /// </summary>
        internal string _strTempFolderPath;

        /// <summary>
        /// Reader id string, set from ReaderGuid by the keyed constructor; it is the first part of
        /// every MailboxID, FolderID, ContactID and DistributionListID this class creates.
        /// </summary>
        internal string _strReaderID;

        /// <summary>
        /// Contains list of subfodlers married with mailbox
        /// </summary>
        internal Dictionary<string, Folder> _mabFolders;

        /// <summary>
        /// Folder Object
        /// </summary>
        internal Folder _folder;

        /// <summary>
        /// Store Source File path
        /// </summary>
        internal string _srcFilePath;

        #endregion Internal Fields

        #region Public Constructors

        /// <summary>
        /// Mork Reader.
        /// </summary>
        public MorkReader()
        {
            // Builds a reader with empty parse state and default scope 128, but leaves ReaderGuid
            // at Guid.Empty and the reader id and paths unset; only the keyed constructor fills
            // those.
            _currentParsingType = new MorkCore.MorkParsingType?();
            _scannedFiles = new Dictionary<string, PersonalAddressBook>();
            _mabFolders = new Dictionary<string, Folder>();
            Initialize();
            _defaultScope = 128;
        }

        private MorkReader(int defaultScope = 128)
        {
            _currentParsingType = new MorkCore.MorkParsingType?();
            _scannedFiles = new Dictionary<string, PersonalAddressBook>();
            _mabFolders = new Dictionary<string, Folder>();
            Initialize();
            _defaultScope = defaultScope;
        }

        /// <summary>
        /// This constructor used to Call Reader methods
        /// </summary>
        /// <param name="p_strkey">Reader key</param>
        /// <param name="p_strFilePath">Path to address book file or folder</param>
        /// <param name="p_tempStoragePath">Temporary Path</param>
        public MorkReader(string p_strkey, string p_strFilePath, string p_tempStoragePath)
        {
            _currentParsingType = new MorkCore.MorkParsingType?();
            _scannedFiles = new Dictionary<string, PersonalAddressBook>();
            _mabFolders = new Dictionary<string, Folder>();

            // A null or empty key throws ArgumentNullException and any key other than the fixed
            // string below throws a plain Exception; both happen before logging is configured and
            // before any field except the three dictionaries is set.
            if (string.IsNullOrEmpty(p_strkey))
            {
                throw new ArgumentNullException(p_strkey);
            }

            if (!("{01B5D572-D8B6-4ae0-95A2-01AA812F54B4}".Equals(p_strkey)))
            {
                throw new Exception();
            }

            // Configure Log
            XmlConfigurator.Configure();
            // Each keyed reader gets a fresh GUID, so two readers over the same file still produce
            // distinct ids.
            ReaderGuid = Guid.NewGuid();
            SrcFilePath = p_strFilePath;
            DestFolderPath = p_tempStoragePath;
            // The reader id and _strTempFolderPath both receive the GUID string, while
            // p_tempStoragePath goes only into DestFolderPath.
            _strTempFolderPath = _strReaderID = Convert.ToString(ReaderGuid);
            // Initialize runs after the paths are set and creates the parse dictionaries that
            // every later scan of this instance fills.
            Initialize();
            _defaultScope = 128;
        }

        #endregion Public Constructors
        private static MorkReader Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MorkReader();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Dictionary key 'Column_Id', Value of the corresponding
        /// column.
        /// Address book storage dictionary.
        /// </summary>
        private Dictionary<int, AddressBookFields> AddressBook
        {
            get
            {
                return _addressBook;
            }
        }

        #region Public Properties
        /// <summary>
        /// Represents Guid.
        /// </summary>
        public Guid ReaderGuid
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

        /// <summary>
        /// Represents file folder path
        /// </summary>
        public string DestFolderPath
        {
            get
            {
                return _folderPath;
            }

            set
            {
                _folderPath = value;
            }
        }

        /// <summary>
        /// Represents Source file path
        /// </summary>
        public string SrcFilePath
        {
            get
            {
                return _srcFilePath;
            }

            set
            {
                _srcFilePath = value;
            }
        }

        #endregion Public Properties

        #region Private Methods



        /// <summary>
        /// Address book scan method.
        /// </summary>
        /// <param name="path">source file path</param>
        /// <returns>true if successful else false.</returns>
        private bool ScanAddressBook(ref string path)
        {
            // Position and progress counters are reset first because the same instance parses one
            // file after another during a folder scan.
            _morkPosition = 0;
            _count = 0;
            _percentage = 0;

            bool result = false;
            // The working results of the previous file are dropped before this file is read, so
            // the dictionaries describe one file at a time.
            if (_contactListDictionary != null)
            {
                _contactListDictionary.Clear();
            }

            if (_distributionListDictionary != null)
            {
                _distributionListDictionary.Clear();
            }

            if (AddressBook != null)
            {
                AddressBook.Clear();
            }

            // After an earlier scan, _table and _rows point at dictionaries inside _tableScope, so
            // clearing them also empties those branches of the parse tree before the new file is
            // parsed into it.
            if (_table != null)
            {
                _table.Clear();
            }

            if (_rows != null)
            {
                _rows.Clear();
            }

            try
            {
                // Created on the first scan and reused, cleared above, for every later file.
                if (_addressBook == null)
                {
                    _addressBook = new Dictionary<int, AddressBookFields>();
                }

                // Open loads and parses the whole file; when it fails, false is returned before
                // any contact is built.
                if ((Open(ref path)) == false)
                {
                    return result;
                }

                // From here on result stays true; later failures are only logged by the catch
                // below.
                result = true;
                // GetTables points _table at _tableScope[128], which maps table id to row scope to
                // row id to cells. If scope 128 was never created, GetTables logs that and _table
                // keeps its earlier, just-cleared dictionary.
                GetTables(128, ref _table);

                if (null != _table)
                {
                    for (int i = 0; i < _table.Keys.Count; i++)
                    {
                        var tableId = _table.Keys.ElementAt(i);
                        // Table id 0 holds rows that appeared outside any table, because Parse
                        // calls ParseRow(0, 0) for them, so they are not read as contacts.
                        if (tableId == 0)
                        {
                            continue;
                        }

                        var table = _table[tableId];
                        // GetRows points _rows at the rows of row scope 128 in this table; when
                        // the table has no such scope it only logs, leaving _rows as it was.
                        GetRows(128, ref table, ref _rows);

                        if (null != _rows)
                        {
                            for (int j = 0; j < _rows.Count; j++)
                            {
                                var rowId = _rows.Keys.ElementAt(j);
                                // Row id 0 is skipped just as table id 0 is.
                                if (rowId == 0)
                                {
                                    continue;
                                }

                                if (_rawAddressBook == null)
                                {
                                    _rawAddressBook = new Dictionary<string, string>();
                                }
                                else
                                {
                                    _rawAddressBook.Clear();
                                }

                                AddressBookFields addressBookFields = new AddressBookFields();

                                string columnValue = null;

                                string value = null;

                                // Id holds the Mork row id as a decimal string;
                                // AssignAddressBookFieldToDistListItem later copies it into each
                                // list member's EntryID.
                                addressBookFields.Id = rowId.ToString();

                                // Each cell maps a column id to a value id and both are resolved
                                // to text, so a row cell parsed from (^83^9B) becomes
                                // _rawAddressBook[name of column 0x83] = _values[0x9B]; a value id
                                // without an entry yields null.
                                for (int k = 0; k < _rows[rowId].Count; k++)
                                {
                                    var keyId = _rows[rowId].Keys.ElementAt(k);
                                    GetColumnValue(keyId, out columnValue);

                                    var valueId = _rows[rowId].Values.ElementAt(k);
                                    GetValue(valueId, out value);

                                    // The indexer overwrites, so two column ids carrying the same
                                    // name leave only the later value in the raw entry.
                                    _rawAddressBook[columnValue] = value;
                                }

                                // Only rows with at least one cell are stored, keyed by their row
                                // id.
                                if (_rows[rowId].Count > 0)
                                {
                                    _addressBook[rowId] = addressBookFields;
                                }

                                // Progress is the share of rows already passed: at j = 3 of 10
                                // rows the float is 0.3 and 30 is reported. The first row gives 0,
                                // which is not sent.
                                float progress = (float)j / (float)_rows.Count;
                                int progressPercentage = (int)(progress * 100f);
                                if (progressPercentage > 0 && 100 >= progressPercentage && eGetPercentage != null)
                                {
                                    eGetPercentage(progressPercentage);
                                }

                                // AddEntry fills the stored fields object from the raw values. The
                                // contact id then joins this reader, the mailbox and the current
                                // _folder with a new GUID, so _folder must be set before this
                                // method runs.
                                if (_rawAddressBook.Count > 0)
                                {
                                    AddEntry(ref _rawAddressBook, ref addressBookFields);
                                    ContactID objContactId = new ContactID();
                                    objContactId = new ContactID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, _folder.m_objFolderID.m_strFolderID, Guid.NewGuid().ToString());
                                    AddressBook[rowId].ContactId = objContactId;
                                }
                            }
                        }
                    }

                    // ExtractList runs only after every contact exists, because list members are
                    // looked up in _addressBook by row id.
                    ExtractList();
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the scan of this file; rows converted before it stay in the
                // working dictionaries and result is still returned.
                _objLog.Error("ScanAddressBook()", ex);
            }

            return result;
        }

        /// <summary>
        /// Get folder items.
        /// </summary>
        /// <param name="p_objGetParams">Get parameters.</param>
        /// <param name="p_objFolderIds">Folder IDs.</param>
        /// <returns>count of items.</returns>
        private uint GetFolderItems(GetParams p_objGetParams, FolderID p_objFolderIds)
        {
            ContactItem objContactItem = null;
            int contactCount = 0;
            // A non-empty _scannedFiles means a folder was scanned: the working dictionaries are
            // emptied and only the snapshot whose key equals the requested folder id is read.
            if (_scannedFiles.Count != 0)
            {
                AddressBook.Clear();
                _distributionListDictionary.Clear();
                if (_contactListDictionary != null)
                {
                    _contactListDictionary.Clear();
                }

                foreach (var scannedFile in _scannedFiles)
                {
                    if (p_objFolderIds.m_strFolderID == scannedFile.Key)
                    {
                        // Each stored contact is converted and raised through eventContactFound,
                        // then each list through eventDistListFound. These events and
                        // eFolderItemsCompletion are invoked without a null check, so handlers
                        // have to be attached before this is called.
                        for (int i = 0; i < scannedFile.Value.AddressBook.Count; i++)
                        {
                            var addressBookId = scannedFile.Value.AddressBook.Keys.ElementAt(i);
                            AssignAddressbookFieldsToContactItem(out objContactItem, scannedFile.Value.AddressBook[addressBookId]);
                            eventContactFound(objContactItem);
                        }

                        foreach (var distListDictionary in scannedFile.Value.DistributionListDictionary)
                        {
                            eventDistListFound(distListDictionary.Value);
                        }

                        // TO Calculte the total number of folder item
                        contactCount = (scannedFile.Value.AddressBook.Count + scannedFile.Value.DistributionListDictionary.Count);

                            // The search stops at the first snapshot whose key matches.
                            break;
                    }
                }
            }
            else
            {
                // Single-file mode: contacts and lists come straight from the working dictionaries
                // filled by the last ScanAddressBook.
                if (AddressBook != null)
                {
                    for (int i = 0; i < AddressBook.Count; i++)
                    {
                        var addressBookId = AddressBook.Keys.ElementAt(i);
                        AssignAddressbookFieldsToContactItem(out objContactItem, AddressBook[addressBookId]);
                        eventContactFound(objContactItem);
                    }

                    // TO Calculte the total number of folder item
                    contactCount = contactCount + AddressBook.Count;
                }

                if (_distributionListDictionary != null)
                {
                    foreach (var item in _distributionListDictionary.Values)
                    {
                        eventDistListFound(item);
                    }

                    // TO Calculte the total number of folder item
                    contactCount = contactCount + _distributionListDictionary.Values.Count;
                }
            }


            // The completion event carries contacts plus lists, so 12 contacts and 2 lists give
            // 14; a folder id with no matching snapshot reports 0. The passed FolderID is marked
            // GAL before it is sent.
            ClsFolderCompletion objCompletion = new ClsFolderCompletion();
            p_objFolderIds.m_FolderType = FolderType.GAL;
            objCompletion.m_objFolderID = p_objFolderIds;
            objCompletion.m_uiFolderItemsCnt = (uint)contactCount;
            eFolderItemsCompletion(objCompletion);
            return (uint)contactCount;
        }

        /// <summary>
        /// Assigns distribution list item members.
        /// </summary>
        /// <param name="distListItem">Distribution list item.</param>
        /// <param name="addressBookListClass">Address book list class.</param>
        private void AssignDistributionListItemMembers(ref DistListItem distListItem, AddressBookListClass addressBookListClass)
        {
            ArrayList arrMemberList = new ArrayList();
            ContactItem contactItem; 
            foreach (var member in addressBookListClass.AddressBookList.Values)
            {
                contactItem = null;
                AssignAddressbookFieldsToContactItem(out contactItem, member);
                arrMemberList.Add(contactItem);
            }

            if (arrMemberList != null && arrMemberList.Count > 0)
            {
                distListItem.Members = arrMemberList;
            }
        }

        /// <summary>
        /// Dispose unused memory and variables.
        /// </summary>
        private void Dispose()
        {
            // Each parse dictionary is emptied before its reference is dropped. Because _table and
            // _rows can be branches of _tableScope, clearing them empties those shared branches
            // too. Initialize is not run again afterwards.
            if (_columns != null)
            {
                _columns.Clear();
            }

            _columns = null;
            if (_values != null)
            {
                _values.Clear();
            }

            _values = null;
            if (_currentCells != null)
            {
                _currentCells.Clear();
            }

            _currentCells = null;
            if (_rows != null)
            {
                _rows.Clear();
            }

            _rows = null;
            if (_rowScope != null)
            {
                _rowScope.Clear();
            }

            _rowScope = null;
            if (_table != null)
            {
                _table.Clear();
            }

            _table = null;
            if (_tableScope != null)
            {
                _tableScope.Clear();
            }

            _tableScope = null;
            _nextAddValueId = -1;
            if (_addressBook != null)
            {
                _addressBook.Clear();
            }

            _addressBook = null;
            if (_rawAddressBook != null)
            {
                _rawAddressBook.Clear();
            }

            _rawAddressBook = null;
        }

        /// <summary>
        /// This functions reset the property of the reader module.
        /// </summary>
        private void Reset()
        {
            // Only _isReset is cleared; the stop flag, the parsed data, the folders and the
            // snapshots stay as they are, so a stopped reader stays stopped.
            _isReset = false;
        }

        /// <summary>
        /// Scan method.
        /// </summary>
        /// <param name="p_objScanParams">ScanParams class object.</param>
        /// <returns>true if successful else false</returns>
        private bool Scan(ScanParams p_objScanParams)
        {
            string folderName = null;
            bool returnValue = false;
            FolderID objFolderID = null;
            DirectoryInfo objDirectoryInfo = null;

            // File.GetAttributes throws for a path that does not exist; the catch logs it and Scan
            // returns false.
            try
            {
                // Determine whether the source file is a file or a folder
                FileAttributes attr = File.GetAttributes(SrcFilePath);
                if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        // The source file is a folder. Check whether the specified file path exists
                        if (!Directory.Exists(SrcFilePath))
                        {
                            return returnValue;
                        }

                        // To generate unique mailbox Id
                        _mailBoxId_Obj = new TORTEZA.SysMessagingItems.MailboxID(_strReaderID, Guid.NewGuid().ToString());
                        // The directory name becomes the mailbox name and, through FindAllFolders,
                        // the name of the root folder as well.
                        objDirectoryInfo = new DirectoryInfo(SrcFilePath);
                        folderName = objDirectoryInfo.Name;

                        // To create New Mailbox
                        _mailbox = new Mailbox(_mailBoxId_Obj, folderName);

                        // To raise create mailbox event
                        if (eGetMailbox != null)
                        {
                            eGetMailbox(_mailbox);
                        }

                        // To do the directory scan
                        FolderScan();
                    }
                    else
                    {
                        // The source file is a file.
                        // To generate unique mailbox Id
                        _mailBoxId_Obj = new MailboxID(_strReaderID, Guid.NewGuid().ToString());

                        // To create New Mailbox
                        _mailbox = new Mailbox(_mailBoxId_Obj, Path.GetFileNameWithoutExtension(_srcFilePath));

                        // In both branches the mailbox is reported before any folder, so handlers
                        // can place folders under it.
                        if (eGetMailbox != null)
                        {
                            eGetMailbox(_mailbox);
                        }

                        // To create the object of DirectoryInfo
                        objDirectoryInfo = new DirectoryInfo(_srcFilePath);
                        // A single file gets one folder whose parent is the mailbox and whose name
                        // is the file name with extension. _folder has to be set here because
                        // ScanAddressBook builds contact and list ids from it.
                        objFolderID = new FolderID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, Guid.NewGuid().ToString());
                        _folder = new Folder(objFolderID, _mailbox.m_strMailboxName, _mailbox.m_objMailboxID.m_strMailboxID, objDirectoryInfo.Name);
                        _folder.m_FolderType = FolderType.GAL;

                        // To scan address book
                        ScanAddressBook(ref _srcFilePath);

                        // The folder path is set and the folder reported only after its file has
                        // been parsed.
                        _folder.m_folderPath = _mailbox.m_strMailboxName + @"\Contacts";

                        // _mabFolders collects every Folder built for .mab content, keyed by its
                        // folder id string.
                        _mabFolders.Add(_folder.m_objFolderID.m_strFolderID, _folder);
                        if (eGetFolder != null)
                        {
                            eGetFolder(_folder);
                        }
                    }
            }
            catch (Exception ex)
            {
                _objLog.Error("Scan()", ex);
                return returnValue;
            }

            // Scan returns true whenever no exception reaches the catch, whether or not the
            // address book itself could be parsed and whatever FolderScan returned.
            return true;
        }

        /// <summary>
        /// Stop Process
        /// </summary>
        /// <returns>True if succeeds.</returns>
        private bool StopProcess()
        {
            // Only raises the flag; the folder loops check it between directories and files, and
            // this returns true without waiting for them.
            RaiseStopEvent(true);
            return true;
        }

        /// <summary>
        /// Gets distribution list.
        /// </summary>
        /// <param name="p_objGetParams">GetParams class object.</param>
        /// <param name="p_objDistributionListId">DistributionListId class object.</param>
        /// <returns>DistList item on get distribution list.</returns>
        private DistListItem GetDistributionList(GetParams p_objGetParams, DistributionListID p_objDistributionListID)
        {
            DistListItem objDistListItem = null;
            // In folder mode the lists of every snapshot are searched, whatever folder they came
            // from, after the working dictionaries are emptied; an unknown id returns null.
            if (_scannedFiles.Count != 0)
            {
                AddressBook.Clear();
                _distributionListDictionary.Clear();
                if (_contactListDictionary != null)
                {
                    _contactListDictionary.Clear();
                }

                foreach (var scannedFile in _scannedFiles)
                {
                    foreach (var distListDictionary in scannedFile.Value.DistributionListDictionary)
                    {
                        if (p_objDistributionListID.strDistributionListID == distListDictionary.Key)
                        {
                            objDistListItem = distListDictionary.Value;
                            break;
                        }
                    }
                }
            }
            else
            {
                // In single-file mode the indexer throws KeyNotFoundException for an unknown id,
                // and nothing here catches it.
                objDistListItem = _distributionListDictionary[p_objDistributionListID.strDistributionListID];
            }

            return objDistListItem;
        }

        /// <summary>
        /// Initialize all variables.
        /// </summary>
        private void Initialize()
        {
            // Creates fresh parse dictionaries and keeps _currentCells if it already exists.
            // _columns and _values are not cleared between files, so entries from an earlier file
            // remain unless a later file reuses the same id.
            _morkPosition = 0;
            _currentParsingType = MorkCore.MorkParsingType.NPValues;
            if (null == _currentCells)
            {
                _currentCells = new Dictionary<int, int>();
            }

            // Inline values count down from here; see ParseCell.
            _nextAddValueId = int.MaxValue;
            _columns = new Dictionary<int, string>();
            _values = new Dictionary<int, string>();
            _rows = new Dictionary<int, Dictionary<int, int>>();
            _rowScope = new Dictionary<int, Dictionary<int, Dictionary<int, int>>>();
            _table = new Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>>();
            _tableScope = new Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>>>();
        }

        /// <summary>
        /// Open source file.
        /// </summary>
        /// <param name="path">source file path</param>
        /// <returns>true if file open successfully else false.</returns>
        private bool Open(ref string path)
        {
            try
            {
                // A missing file is turned into a MorkException so that it and any read error pass
                // through the same logging catch and return false.
                if (!File.Exists(path))
                {
                    throw new MorkCore.MorkException(MorkCore.MorkErrors.FailedToOpen);
                }

                // The whole file is read into memory; Parse then walks it from _morkPosition,
                // which the caller must already have reset.
                _morkData = File.ReadAllBytes(path);
            }
            catch (Exception ex)
            {
                _objLog.Error("Open()", ex);
                return false;
            }

            return Parse();
        }

        /// <summary>
        /// Return next byte.
        /// </summary>
        /// <returns>return byte.</returns>
        private byte NextByte()
        {
            // _count counts calls, not bytes delivered, so calls past the end of the data still
            // advance it.
            _count++;
            byte result = 0;
            try
            {
                // When _count reaches a quarter of the length, progress rises by 25. A file
                // shorter than 4 bytes has a quarter of 0, which _count never equals after its
                // increment, so no step is reported.
                if (_morkData.Length/4 == _count)
                {
                    _count = 0;
                    _percentage = _percentage + 25;
                    if (eGetPercentage != null)
                    {
                        eGetPercentage(_percentage);
                    }
                }

                // Past the end of the data 0 is returned, and every parse loop treats 0 as end of
                // input; a zero byte inside the file stops them the same way.
                if (_morkPosition < _morkData.Length)
                {
                    result = _morkData[_morkPosition];
                    _morkPosition++;
                }
            }
            catch (Exception ex)
            {
                _objLog.Error("NextByte()", ex);
            }

            return result;
        }

        /// <summary>
        /// Parse the source file.
        /// </summary>
        /// <returns>true if file is parsed successfully else false.</returns>
        private bool Parse()
        {
            // Top-level dispatcher: each construct is recognised by its first character and handed
            // to its parser, which consumes up to its closing character; the byte after that is
            // read at the bottom of the loop.
            bool result = true;
            try
            {
                char currentChar = '0';
                currentChar = (char)NextByte();

                // The loop ends at end of data or when a sub-parser returns false, for example
                // ParseComment on a single '/' or ParseRow on a character it does not expect.
                while (result && (currentChar != (char)0))
                {
                    if (Char.IsWhiteSpace(currentChar))
                    {
                        currentChar = (char)NextByte();
                        continue;
                    }

                    switch (currentChar)
                    {
                        case '<':
                            {
                                result = ParseDictionary();
                                break;
                            }

                        case '/':
                            {
                                result = ParseComment();
                                break;
                            }

                        case '{':
                            {
                                result = ParseTable();
                                break;
                            }

                        case '[':
                            {
                                // A row outside any table is filed under table scope 0 and table
                                // id 0; SetCurrentRow turns the scope into _defaultScope, and both
                                // the contact and the list loops skip table id 0.
                                result = ParseRow(0, 0);
                                break;
                            }

                        case '@':
                            {
                                result = ParseGroup();
                                break;
                            }

                        default:
                            {
                                // Unknown characters are recorded in _error and skipped; result
                                // stays true, so parsing continues with the next byte.
                                _error = MorkCore.MorkErrors.DefectedFormat;
                                break;
                            }
                    }

                    currentChar = (char)NextByte();
                }
            }
            catch (Exception ex)
            {
                _objLog.Error("Parse()", ex);
            }

            return result;
        }

        /// <summary>
        /// Parse dictionary.
        /// </summary>
        /// <returns>true if dictionary is parsed successfully else false.</returns>
        private bool ParseDictionary()
        {
            // Reads cells after the dictionary's '<' up to its closing '>'. Every dictionary
            // starts as NPValues, so its cells go to _values unless the column marker is met.
            char currentChar = (char)NextByte();
            bool result = true;
            _currentParsingType = MorkCore.MorkParsingType.NPValues;

            try
            {
                while (result && (currentChar != '>') && (currentChar != (char)0))
                {
                    if (Char.IsWhiteSpace(currentChar))
                    {
                        currentChar = (char)NextByte();
                        continue;
                    }

                    switch (currentChar)
                    {
                        case '(':
                            {
                                result = ParseCell();
                                break;
                            }

                        case '/':
                            {
                                result = ParseComment();
                                break;
                            }

                        case '<':
                            {
                                // _morkPosition is already one past this '<', so the 7 bytes from
                                // _morkPosition - 1 are compared case-insensitively with the
                                // marker; on a match the type switches to NPColumns and the other
                                // 6 marker bytes are skipped. Any other '<' is ignored. With fewer
                                // than 7 bytes left GetString throws and the catch logs it.
                                if (0 == String.Compare(Encoding.ASCII.GetString(_morkData, _morkPosition - 1, "<(a=c)>".Length), "<(a=c)>", true))
                                {
                                    _currentParsingType = MorkCore.MorkParsingType.NPColumns;
                                    _morkPosition += "<(a=c)>".Length - 1;
                                }

                                break;
                            }
                    }

                    currentChar = (char)NextByte();
                }
            }
            catch (Exception ex)
            {
                _objLog.Error("ParseDirectory()", ex);
            }

            return result;
        }

        /// <summary>
        /// Parse comment.
        /// </summary>
        /// <returns>True if comment is parsed successfully else false.</returns>
        private bool ParseComment()
        {
            char currentChar = (char)NextByte();
            try
            {
                if ('/' != currentChar)
                {
                    return false; // "//" must exist for comments.
                }

                // The rest of the line is skipped; the CR or LF that ends it is consumed here, and
                // the caller reads the byte after it.
                currentChar = (char)NextByte();
                while ((currentChar != '\r') && (currentChar != '\n') && (currentChar != (char)0))
                {
                    currentChar = (char)NextByte();
                }
            }
            catch (Exception ex)
            {
                _objLog.Error("ParseComment()", ex);
            }

            return true; // True on every condition.
        }

        /// <summary>
        /// Parse cell.
        /// </summary>
        /// <param name="tableScope">Table scope id.</param>
        /// <param name="tableId">Table Id.</param>
        /// <param name="rowScope">Row scope Id.</param>
        /// <param name="rowId">Row Id.</param>
        /// <returns>True if parsed successfully else false.</returns>
        private bool ParseCell(int tableScope = -1, int tableId = -1, int rowScope = -1, int rowId = -1)
        {
            // Reads one cell after its '(' up to ')'. Text before the first '=' or second '^' is
            // the hex id; text after it is the value, kept both as a string in setMark and as raw
            // bytes for UTF-8 decoding. doesReferToRow marks a value that is an id into _values
            // rather than literal text.
            bool result = true;
            bool doesReferToRow = false;
            // True while the id part is being read; the first '=' or the second '^' clears it.
            bool equalFound = true;
            int foundCounter = 0;

            try
            {
                string cellValueId = "";
                string setMark = "";
                List<byte> valueInBytes = new List<byte>(); // It holds the byte value of Cell Value.

                byte currentmorkData = NextByte();
                char currentChar = (char)currentmorkData;

                while (result && (currentChar != ')') && (currentChar != (char)0))
                {
                    switch (currentChar)
                    {
                        // The first '^' is the id's prefix and is dropped; the second ends the id
                        // and makes the rest a value id, so (^83^9B) gives id 83 and reference 9B.
                        // Any later caret is kept as text.
                        case '^':
                            {
                                foundCounter++;
                                if (1 == foundCounter)
                                {
                                    break;
                                }

                                // This handles the case that there was no hex prefix on this ID.
                                // We need to call it an ID value before we encounter an hex number.
                                if (2 == foundCounter)
                                {
                                    equalFound = false;
                                    doesReferToRow = true;
                                }
                                else
                                {
                                    setMark = setMark + currentChar;
                                    valueInBytes.Add(currentmorkData);
                                }

                                break;
                            }

                        case '=':
                            {
                                // Only the first '=' separates id and value; later ones belong to
                                // the value, so (81=a=b) stores a=b.
                                if (equalFound)
                                {
                                    equalFound = false;
                                }
                                else
                                {
                                    setMark = setMark + currentChar;
                                    valueInBytes.Add(currentmorkData);
                                }

                                break;
                            }

                        // A backslash keeps the next byte literally, so an escaped ')' does not
                        // end the cell. A backslash before CR or LF is a line continuation: both
                        // are dropped, including the LF of a CR LF pair.
                        case '\\':
                            {
                                currentmorkData = NextByte();
                                if ((13 != currentmorkData) && (10 != currentmorkData))
                                {
                                    setMark = setMark + (char)currentmorkData;
                                    valueInBytes.Add(currentmorkData);
                                }
                                else if ((13 == currentmorkData) && (_morkPosition < _morkData.Length) && (10 == _morkData[_morkPosition]))
                                {
                                    // The LF of a CR LF line break.
                                    currentmorkData = NextByte();
                                }

                                break;
                            }

                        case '$':
                            {
                                // "$" and two hex digits stand for one byte, so "$C3$A9" is the UTF-8 of one accented letter.
                                string hexByte = string.Empty + (char)NextByte() + (char)NextByte();
                                // byte.Parse throws on digits that are not hex; the outer catch
                                // logs it and the cell is dropped.
                                currentmorkData = byte.Parse(hexByte, System.Globalization.NumberStyles.HexNumber);
                                // Values are decoded from valueInBytes as UTF-8 so multi-byte
                                // sequences combine, while column names and reference ids come
                                // from setMark, which holds one char per byte.
                                setMark = setMark + (char)currentmorkData;
                                valueInBytes.Add(currentmorkData);
                                break;
                            }

                        default:
                            {
                                // Ordinary characters go to the id until the separator is seen,
                                // then to the value.
                                if (equalFound)
                                {
                                    cellValueId = cellValueId + currentChar;
                                }
                                else
                                {
                                    setMark = setMark + currentChar;
                                    valueInBytes.Add(currentmorkData);
                                }

                                break;
                            }
                    }

                    currentmorkData = NextByte();
                    currentChar = (char)currentmorkData;
                }

                // The id is hex, so 80 gives column or value id 128. An empty or non-hex id throws
                // here, the catch logs it and the cell is dropped while parsing continues.
                int columnId = int.Parse(cellValueId, System.Globalization.NumberStyles.HexNumber);

                if (_currentParsingType != MorkCore.MorkParsingType.NPRows)
                {
                    // Cells whose value is empty or whitespace only are not stored at all.
                    if (!string.IsNullOrWhiteSpace(setMark))
                    {
                        if (MorkCore.MorkParsingType.NPColumns == _currentParsingType)
                        {
                            _columns[columnId] = setMark;
                        }
                        else
                        {
                            _values[columnId] = Encoding.UTF8.GetString(valueInBytes.ToArray());
                        }
                    }
                }
                else
                {
                    // Inside a row the id is a column id. A reference value is parsed as hex and,
                    // when that fails, recorded as -1, which GetValue later resolves to null.
                    if (!string.IsNullOrWhiteSpace(setMark))
                    {
                        int valueInHex = -1;
                        try
                        {
                            valueInHex = int.Parse(setMark, System.Globalization.NumberStyles.HexNumber);
                        }
                        catch (Exception)
                        {
                            valueInHex = -1;
                        }

                        if (doesReferToRow)
                        {
                            SetCurrentRow(tableScope, tableId, rowScope, rowId, columnId, valueInHex);
                        }
                        else
                        {
                            _nextAddValueId--;
                            _values[_nextAddValueId] = Encoding.UTF8.GetString(valueInBytes.ToArray());
                            SetCurrentRow(tableScope, tableId, rowScope, rowId, columnId, _nextAddValueId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _objLog.Error("ParseCell()", ex);
            }

            return result;
        }

        /// <summary>
        /// Parse table.
        /// </summary>
        /// <returns>True if table is parsed successfully else false.</returns>
        private bool ParseTable()
        {
            // Reads a table after its '{': first the id text up to a row, a meta block or the
            // closing brace, then rows until '}'.
            bool result = true;
            string tableId = string.Empty;
            // id and scope start at 0, so an id text without ':' leaves scope 0, which
            // SetCurrentRow turns into _defaultScope.
            int id = 0, scope = 0;

            try
            {
                char currentChar = (char)NextByte();

                // Parse table id.
                while (currentChar != '{' && (currentChar != '[' && (currentChar != '}' && currentChar != (char)0)))
                {
                    if (Char.IsWhiteSpace(currentChar))
                    {
                        currentChar = (char)NextByte();
                        continue;
                    }

                    // Whitespace is dropped, so "{ 1:^80 [" yields 1:^80, which ParseScopeId
                    // splits into id 1 and scope 0x80 = 128.
                    tableId = tableId + currentChar;
                    currentChar = (char)NextByte();
                }

                // Cache table id and scope.
                ParseScopeId(tableId, ref id, ref scope);

                // Parse table rows.
                while (result && (currentChar != '}') && (currentChar != (char)0))
                {
                    if (Char.IsWhiteSpace(currentChar))
                    {
                        currentChar = (char)NextByte();
                        continue;
                    }

                    switch (currentChar)
                    {
                        // The '+' and '-' markers are skipped; continue bypasses the bottom
                        // NextByte, so the next byte is read here.
                        case '+':
                            {
                                currentChar = (char)NextByte();
                                continue;
                            }

                        case '-':
                            {
                                currentChar = (char)NextByte();
                                continue;
                            }

                        // Rows inside the table carry its id and scope, so they are filed under
                        // _tableScope[scope][id].
                        case '[':
                            {
                                // Update rows list.
                                result = ParseRow(id, scope);
                                break;
                            }

                        case ',':
                        default:
                            {
                                string addressBookId = String.Empty;

                                while (Char.IsWhiteSpace(currentChar) && (currentChar != (char)0))
                                {
                                    addressBookId += currentChar;
                                    currentChar = (char)NextByte();

                                    if ('}' == currentChar)
                                    {
                                        return result;
                                    }
                                }

                                int addressBookValue = 0, addressBookScope = 0;

                                ParseScopeId(addressBookId, ref addressBookValue, ref addressBookScope);
                                SetCurrentRow(scope, id, addressBookScope, addressBookValue);
                                break;
                            }

                        // A nested '{' starts a meta block, which is skipped up to the first '}'
                        // that follows.
                        case '{':
                            {
                                result = ParseMeta('}');
                                break;
                            }
                    }

                    currentChar = (char)NextByte();
                }
            }
            catch (Exception ex)
            {
                _objLog.Error("ParseTable()", ex);
            }

            return result;
        }

        /// <summary>
        /// Parse row.
        /// </summary>
        /// <param name="tableId">Table Id.</param>
        /// <param name="tableScope">Table scope.</param>
        /// <returns>True if row is parsed successfully else false.</returns>
        private bool ParseRow(int tableId, int tableScope)
        {
            // Reads a row after its '[': the row id text up to the first cell, meta block or ']',
            // then cells until ']'. It switches the parsing type to NPRows, which stays in effect
            // until the next dictionary.
            bool result = true;

            try
            {
                string rowScope = string.Empty;
                int id = 0, scope = 0;
                _currentParsingType = MorkCore.MorkParsingType.NPRows;
                char currentChar = (char)NextByte();

                // Parse row scope id.
                while (currentChar != '(' && (currentChar != ']' && (currentChar != '[' && currentChar != (char)0)))
                {
                    if (Char.IsWhiteSpace(currentChar))
                    {
                        currentChar = (char)NextByte();
                        continue;
                    }

                    // [1:^80 gives id 1 and scope 128; [5 gives id 5 and leaves scope 0, which
                    // SetCurrentRow replaces with _defaultScope.
                    rowScope = rowScope + currentChar;
                    currentChar = (char)NextByte();
                }

                // Cache table id and scope.
                ParseScopeId(rowScope, ref id, ref scope);

                // Initialize the data structures.
                SetCurrentRow(tableScope, tableId, scope, id);

                // Parse row cells.
                while (result && (currentChar != ']') && (currentChar != (char)0))
                {
                    if (Char.IsWhiteSpace(currentChar))
                    {
                        currentChar = (char)NextByte();
                        continue;
                    }

                    switch (currentChar)
                    {
                        // SetCurrentRow, called above without a column, gave this row a new empty
                        // _currentCells; each ParseCell here adds its column to that same
                        // dictionary.
                        case '(':
                            {
                                result = ParseCell(tableScope, tableId, scope, id);
                                break;
                            }

                        case '[':
                            {
                                result = ParseMeta(']');
                                break;
                            }

                        // Any other character inside a row ends the row and, through the false
                        // result, the whole Parse loop.
                        default:
                            {
                                result = false;
                                break;
                            }
                    }

                    currentChar = (char)NextByte();
                }
            }
            catch (Exception ex)
            {
                _objLog.Error("ParseRow()", ex);
            }

            return result;
        }

        /// <summary>
        /// Set current row.
        /// </summary>
        /// <param name="tableScope">Table scope.</param>
        /// <param name="tableId">Table Id.</param>
        /// <param name="rowScope">Row scope.</param>
        /// <param name="rowId">Row Id.</param>
        /// <param name="columnId">Column Id.</param>
        /// <param name="valueId">Value Id.</param>
        private void SetCurrentRow(int tableScope, int tableId, int rowScope, int rowId, int columnId = -1, int valueId = -1)
        {
            // A zero scope means none was given and is replaced by _defaultScope.
            if (rowScope == 0)
            {
                rowScope = _defaultScope;
            }

            if (tableScope == 0)
            {
                tableScope = _defaultScope;
            }

            try
            {
                // Without a column the call starts a row and _currentCells becomes a new
                // dictionary. With a column it records column id to value id in the current one,
                // so a later cell with the same column overwrites the earlier one.
                if (columnId == -1 && valueId == -1)
                {
                    _currentCells = new Dictionary<int, int>();
                }
                else
                {
                    _currentCells[columnId] = valueId;
                }

                // The lookup throws KeyNotFoundException when any level of the path is missing,
                // and the catch builds it. When the row already exists its cells are replaced by
                // _currentCells, so a repeated row id and scope keeps only the cells parsed after
                // it.
                if (null == _tableScope[tableScope][tableId][rowScope][rowId])
                {
                    return;
                }

                _tableScope[tableScope][tableId][rowScope][rowId] = _currentCells;
            }
            catch (KeyNotFoundException)
            {
                // Each level is created on demand and existing branches are reused, giving
                // _tableScope[table scope][table id][row scope][row id] = cells; a row id already
                // present is not replaced in this path.
                if (!_tableScope.Keys.Contains(tableScope))
                {
                    _tableScope.Add(tableScope, null);
                }

                if (_tableScope[tableScope] == null)
                {
                    _tableScope[tableScope] = new Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>>();
                }

                if (!_tableScope[tableScope].Keys.Contains(tableId))
                {
                    _tableScope[tableScope].Add(tableId, null);
                }

                if (_tableScope[tableScope][tableId] == null)
                {
                    _tableScope[tableScope][tableId] = new Dictionary<int, Dictionary<int, Dictionary<int, int>>>();
                }

                if (!_tableScope[tableScope][tableId].Keys.Contains(rowScope))
                {
                    _tableScope[tableScope][tableId].Add(rowScope, null);
                }

                if (_tableScope[tableScope][tableId][rowScope] == null)
                {
                    _tableScope[tableScope][tableId][rowScope] = new Dictionary<int, Dictionary<int, int>>();
                }

                if (!_tableScope[tableScope][tableId][rowScope].Keys.Contains(rowId))
                {
                    _tableScope[tableScope][tableId][rowScope].Add(rowId, _currentCells);
                }
            }
        }

        /// <summary>
        /// Parse scope id.
        /// </summary>
        /// <param name="textId">string containing scope id and column id.</param>
        /// <param name="id">Column id.</param>
        /// <param name="scope">Scope id.</param>
        private void ParseScopeId(string textId, ref int id, ref int scope)
        {
            // Splits text such as 1:^80 at ':' into an id and a scope, dropping one leading '^'
            // from the scope, so id 1 and scope 0x80 = 128. Without ':' only id is set and scope
            // keeps the caller's value.
            int scopeSeparator = textId.IndexOf(':');
            string columnId = string.Empty, scopeId = string.Empty;

            if (-1 != scopeSeparator)
            {
                columnId = textId.Substring(0, scopeSeparator);
                scopeId = textId.Substring(scopeSeparator + 1, textId.Length - scopeSeparator - 1);

                if (scopeId.Length > 1 && '^' == scopeId[0])
                {
                    scopeId = scopeId.Remove(0, 1);
                }

                try
                {
                    // Ids are read as hex first, then decimal, then -1: -5 fails as hex because a
                    // sign is not allowed there and gives -5 as decimal, while xyz gives -1.
                    id = int.Parse(columnId, System.Globalization.NumberStyles.HexNumber);
                }
                catch (FormatException)
                {
                    try
                    {
                        id = int.Parse(columnId);
                    }
                    catch (Exception)
                    {
                        id = -1;
                    }
                }

                // The scope has no fallback; non-hex text throws out of this method into the
                // caller's catch.
                scope = int.Parse(scopeId, System.Globalization.NumberStyles.HexNumber);
            }
            else
            {
                try
                {
                    id = int.Parse(textId, System.Globalization.NumberStyles.HexNumber);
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
        /// Parse row.
        /// </summary>
        /// <param name="currentValue">current value</param>
        /// <returns>true if data is parsed else false</returns>
        private bool ParseMeta(char currentValue)
        {
            // Skips bytes up to and including currentValue, or to end of data, and returns true in
            // every case, so skipped content never stops parsing.
            try
            {
                char currentChar = (char)NextByte();
                while (currentChar != currentValue && currentChar != (char)0)
                {
                    currentChar = (char)NextByte();
                }
            }
            catch (Exception ex)
            {
                _objLog.Error("ParseMeta()", ex);
            }

            return true;
        }

        /// <summary>
        /// Parse group.
        /// </summary>
        /// <returns>True if group is parsed successfully else false.</returns>
        private bool ParseGroup()
        {
            // Skips only up to the next '@', so content between group markers is read by Parse as
            // ordinary top-level content, and the closing marker is skipped the same way.
            return ParseMeta('@');
        }

        /// <summary>
        /// Get tables.
        /// </summary>
        /// <param name="tableScope">Table scope.</param>
        /// <param name="table">Tables collection.</param>
        private void GetTables(int tableScope, ref Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>> table)
        {
            // Points table at _tableScope[tableScope] when that scope exists and is not null. A
            // missing scope is added with a null value and logged, leaving table unchanged.
            try
            {
                if (null == _tableScope[tableScope])
                {
                    return;
                }

                table = _tableScope[tableScope];
            }
            catch (KeyNotFoundException ex)
            {
                if (!_tableScope.Keys.Contains(tableScope))
                {
                    _tableScope.Add(tableScope, null);
                }

                _objLog.Error("GetTables()", ex);
            }
        }

        /// <summary>
        /// Get rows.
        /// </summary>
        /// <param name="rowScope">Row scope.</param>
        /// <param name="table">Table collection.</param>
        /// <param name="rows">Rows collection.</param>
        private void GetRows(int rowScope, ref Dictionary<int, Dictionary<int, Dictionary<int, int>>> table, ref Dictionary<int, Dictionary<int, int>> rows)
        {
            // Points rows at table[rowScope]; a missing scope is logged and rows keeps the
            // reference it had.
            try
            {
                rows = table[rowScope];
            }
            catch (Exception ex)
            {
                _objLog.Error("GetRows()", ex);
            }
        }

        /// <summary>
        /// Get value.
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="value">value</param>
        private void GetValue(int id, out string value)
        {
            // Returns null for ids without an entry, including -1 from unreadable references.
            value = null;

            if (_values.Keys.Contains(id))
            {
                value = _values[id];
            }
        }

        /// <summary>
        /// Gets column value.
        /// </summary>
        /// <param name="id">Column id.</param>
        /// <param name="value">Column value.</param>
        private void GetColumnValue(int id, out string value)
        {
            // Returns null for column ids that no column dictionary defined.
            value = null;

            if (_columns.Keys.Contains(id))
            {
                value = _columns[id];
            }
        }

        /// <summary>
        /// Add entry for each address book.
        /// </summary>
        /// <param name="rawAddressBook">To retrieve raw address book.</param>
        /// <param name="addressBookFields">To store address book entry.</param>
        private void AddEntry(ref Dictionary<string, string> rawAddressBook, ref AddressBookFields addressBookFields)
        {
            // Copies known columns by exact, case-sensitive name into the fields; a column absent
            // from the row sets its field to null.
            string paramValue = null;

            try
            {
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "RecordKey", out paramValue);
                addressBookFields.RecordKey = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "DisplayName", out paramValue);
                addressBookFields.DisplayName = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "FirstName", out paramValue);
                addressBookFields.FirstName = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "LastName", out paramValue);
                addressBookFields.LastName = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "NickName", out paramValue);
                addressBookFields.NickName = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "PrimaryEmail", out paramValue);
                addressBookFields.Email = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "SecondEmail", out paramValue);
                addressBookFields.AdditionalEmail = paramValue;

                if (string.IsNullOrEmpty(addressBookFields.DisplayName))
                {
                    string displayName;
                    if (!ExtractNameFromEmail(addressBookFields.Email, out displayName))
                    {
                        ExtractNameFromEmail(addressBookFields.AdditionalEmail, out displayName);
                    }

                    addressBookFields.DisplayName = displayName;
                }

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "FaxNumber", out paramValue);
                addressBookFields.Fax = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "CellularNumber", out paramValue);
                addressBookFields.Mobile = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "HomePhone", out paramValue);
                addressBookFields.HomeTelephone = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WorkPhone", out paramValue);
                addressBookFields.WorkPhone = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "Notes", out paramValue);
                // Notes is written only when non-empty, so otherwise the field keeps whatever
                // AddressBookFields starts with.
                if (!string.IsNullOrEmpty(paramValue))
                {
                    addressBookFields.Notes = paramValue;
                }

                // WebPage2 is used as the private page and WebPage1 as the work page.
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WebPage2", out paramValue);
                addressBookFields.PrivateWebPage = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WebPage1", out paramValue);
                addressBookFields.WorkWebPage = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "HomeAddress", out paramValue);
                addressBookFields.HomeAddress = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "HomeAddress2", out paramValue);
                addressBookFields.HomeAddress2 = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "HomeCity", out paramValue);
                addressBookFields.HomeCity = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "HomeState", out paramValue);
                addressBookFields.HomeState = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "HomeZipCode", out paramValue);
                addressBookFields.HomeZipCode = paramValue;

                // Birthday parts stay as text here; AssignAddressbookFieldsToContactItem parses
                // them.
                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "BirthDay", out paramValue);
                addressBookFields.Day = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "BirthMonth", out paramValue);
                addressBookFields.Month = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "BirthYear", out paramValue);
                addressBookFields.Year = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "HomeCountry", out paramValue);
                addressBookFields.HomeCountry = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WorkAddress", out paramValue);
                addressBookFields.WorkAddress = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WorkAddress2", out paramValue);
                addressBookFields.WorkAddress2 = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WorkCity", out paramValue);
                addressBookFields.WorkCity = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WorkState", out paramValue);
                addressBookFields.WorkState = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WorkZipCode", out paramValue);
                addressBookFields.WorkZipCode = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "WorkCountry", out paramValue);
                addressBookFields.WorkCountry = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "JobTitle", out paramValue);
                addressBookFields.JobTitle = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "Department", out paramValue);
                addressBookFields.Department = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "Company", out paramValue);
                addressBookFields.Company = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "PagerNumber", out paramValue);
                addressBookFields.PagerNumber = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "Custom1", out paramValue);
                addressBookFields.Custom1 = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "Custom2", out paramValue);
                addressBookFields.Custom2 = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "Custom3", out paramValue);
                addressBookFields.Custom3 = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "Custom4", out paramValue);
                addressBookFields.Custom4 = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_GoogleTalk", out paramValue);
                addressBookFields.GoogleTalk = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_AimScreenName", out paramValue);
                addressBookFields.AIM = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_Yahoo", out paramValue);
                addressBookFields.Yahoo = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_Skype", out paramValue);
                addressBookFields.Skype = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_QQ", out paramValue);
                addressBookFields.QQ = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_MSN", out paramValue);
                addressBookFields.MSN = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_ICQ", out paramValue);
                addressBookFields.ICQ = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_JabberId", out paramValue);
                addressBookFields.JabberID = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "_IRC", out paramValue);
                addressBookFields.IRCNick = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "Photoname", out paramValue);
                addressBookFields.PhotoName = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "PhotoType", out paramValue);
                addressBookFields.PhotoType = paramValue;

                ExtractValueFromRawAddressBookEntry(ref rawAddressBook, "PhotoURI", out paramValue);
                addressBookFields.PhotoURI = paramValue;
            }
            catch (Exception ex)
            {
                // A failure leaves the fields filled up to the column that failed.
                _objLog.Error("AddEntry()", ex);
            }
        }

        /// <summary>
        /// Extracts name from email id.
        /// </summary>
        /// <param name="email">email.</param>
        /// <param name="displayName">Display name obtained from email id.</param>
        /// <returns>true if display name details is find else returns false.</returns>
        private bool ExtractNameFromEmail(string email, out string displayName)
        {
            // Returns true only when an '@' is found, giving the text before it; otherwise
            // displayName is the whole address, or null for null input, and false lets the caller
            // try another address.
            displayName = null;
            bool returnValue = false;
            if (email == null)
            {
                return returnValue;
            }

            int index = email.IndexOf("@");
            if (index != -1)
            {
                returnValue = true;
                displayName = email.Substring(0, index);
                return returnValue;
            }

            displayName = email;

            return returnValue;
        }

        /// <summary>
        /// Extract value from raw address book.
        /// </summary>
        /// <param name="rawAddressBook">Raw address book.</param>
        /// <param name="paramTitle">Parameter title.</param>
        /// <param name="value">Parameter value.</param>
        private void ExtractValueFromRawAddressBookEntry(ref Dictionary<string, string> rawAddressBook, string paramTitle, out string value)
        {
            // Returns null when the column is absent, so every caller can assign the result
            // directly.
            value = null;

            try
            {
                if (rawAddressBook.ContainsKey(paramTitle))
                {
                    value = rawAddressBook[paramTitle];
                }
            }
            catch (Exception ex)
            {
                _objLog.Error("ExtractValueFromRawAddressBookEntry()", ex);
            }
        }

        /// <summary>
        /// Extract value from raw address book list.
        /// </summary>
        /// <param name="rawAddressBook">Raw address book.</param>
        /// <param name="paramTitle">Parameter title.</param>
        /// <param name="value">Parameter value.</param>
        private void ExtractValueFromRawAddressBookListEntry(ref Dictionary<string, string> rawAddressBook, string paramTitle, out string value)
        {
            value = null;
            if (rawAddressBook.ContainsKey(paramTitle))
            {
                value = rawAddressBook[paramTitle];
            }
        }

        /// <summary>
        /// Generate contact id.
        /// </summary>
        /// <param name="contactItem">Contact item.</param>
        /// <param name="indexOfRow">Index of row.</param>
        private void GenerateContactId(ref ContactItem contactItem, int indexOfRow)
        {
            try
            {
                ContactID objContactId = new ContactID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, _folder.m_objFolderID.m_strFolderID, Guid.NewGuid().ToString());
                contactItem.Contact_ID = objContactId;
            }
            catch (Exception ex)
            {
                _objLog.Error("GenerateContactId()", ex);
            }
        }

        /// <summary>
        /// To assign address book fields to contact item.
        /// </summary>
        /// <param name="contactItem">Contact item.</param>
        /// <param name="addressBookFields">Address book fields.</param>
        private void AssignAddressbookFieldsToContactItem(out ContactItem contactItem, AddressBookFields addressBookFields)
        {
            try
            {
                // Maps one stored entry to a ContactItem. The ContactID is taken from the entry
                // and its folder type set to GAL; an entry without a ContactId makes this throw,
                // and the catch returns null.
                contactItem = new ContactItem();
                contactItem.Contact_ID = addressBookFields.ContactId;
                contactItem.m_objIPMClassType = IPMClassType.ContactItem;
                contactItem.Contact_ID.m_objFolderID.m_FolderType = FolderType.GAL;
                // FirstName falls back to DisplayName, so an entry holding only an address gets
                // the derived name as first name; FullName is first name, a space and last name,
                // leaving a trailing space when there is no last name.
                contactItem.FirstName = string.IsNullOrEmpty(addressBookFields.FirstName) ? addressBookFields.DisplayName : addressBookFields.FirstName;

                contactItem.LastName = addressBookFields.LastName;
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

                // Telephone numbers
                contactItem.BusinessTelephoneNumber = addressBookFields.WorkPhone;
                contactItem.HomeTelephoneNumber = addressBookFields.HomeTelephone;
                contactItem.BusinessFaxNumber = addressBookFields.Fax;
                contactItem.PagerNumber = addressBookFields.PagerNumber;
                contactItem.MobileTelephoneNumber = addressBookFields.Mobile;

                // Home address
                contactItem.HomeAddressCity = addressBookFields.HomeCity;
                contactItem.HomeAddressState = addressBookFields.HomeState;
                contactItem.HomeAddressPostalCode = addressBookFields.HomeZipCode;
                contactItem.HomeAddressCountry = addressBookFields.HomeCountry;

                contactItem.PersonalHomePage = addressBookFields.PrivateWebPage;

                try
                {
                    // Birthday is set only when year, month and day are all present; they are
                    // parsed as decimal, and an impossible date such as month 13 throws and gives
                    // DateTime.MinValue.
                    if (!string.IsNullOrEmpty(addressBookFields.Month)
                        && !string.IsNullOrEmpty(addressBookFields.Year)
                        && !string.IsNullOrEmpty(addressBookFields.Day))
                    {
                        contactItem.Birthday = new DateTime(int.Parse(addressBookFields.Year), int.Parse(addressBookFields.Month), int.Parse(addressBookFields.Day));
                    }
                }
                catch (Exception ex)
                {
                    _objLog.Error("AssignAddressbookFieldsToContactItem() : Bithday field",ex);
                    contactItem.Birthday = DateTime.MinValue;
                }

                contactItem.JobTitle = addressBookFields.JobTitle;
                contactItem.Title = addressBookFields.JobTitle;
                contactItem.Department = addressBookFields.Department;
                contactItem.CompanyName = addressBookFields.Company;

                // Business Address
                contactItem.BusinessAddressCity = addressBookFields.WorkCity;
                contactItem.BusinessAddressState = addressBookFields.WorkState;
                contactItem.BusinessAddressCountry = addressBookFields.WorkCountry;
                contactItem.BusinessAddressPostalCode = addressBookFields.WorkZipCode;

                contactItem.WebPage = addressBookFields.WorkWebPage;
                contactItem.Custom1 = addressBookFields.Custom1;
                contactItem.Custom2 = addressBookFields.Custom2;
                contactItem.Custom3 = addressBookFields.Custom3;
                contactItem.Custom4 = addressBookFields.Custom4;
                contactItem.Notes = addressBookFields.Notes;

                // The photo is attached only when PhotoURI is a path to an existing local file;
                // its bytes are copied into a new array and the attachment is marked as contact
                // photo.
                if (!(string.IsNullOrEmpty(addressBookFields.PhotoURI)) && File.Exists(addressBookFields.PhotoURI))
                {
                    var contactAttachment = new Attachment();
                    contactItem.HasPicture = true;
                    var photoByteValue = File.ReadAllBytes(addressBookFields.PhotoURI);
                    contactAttachment.AsArray = new byte[photoByteValue.Length];
                    photoByteValue.CopyTo(contactAttachment.AsArray, 0);
                    contactAttachment.AttachmentContactPhoto = true;
                    contactAttachment.FileName = addressBookFields.PhotoURI;
                    if (contactItem.Attachments == null)
                    {
                        contactItem.Attachments = new ArrayList();
                    }

                    contactItem.Attachments.Add(contactAttachment);
                }

                // Home address lines are joined from the non-empty parts: street 1 Main St, city
                // Springfield, state IL and zip 62701 give 1 Main St, a line break, Springfield,
                // IL 62701 and a line break; the private web page comes last.
                contactItem.HomeAddress = (string.IsNullOrEmpty(addressBookFields.HomeAddress) ? string.Empty : addressBookFields.HomeAddress + "\n")
                                          + (string.IsNullOrEmpty(addressBookFields.HomeAddress2) ? string.Empty : addressBookFields.HomeAddress2 + "\n")
                                          + (string.IsNullOrEmpty(addressBookFields.HomeCity) ? string.Empty : addressBookFields.HomeCity + ", ")
                                          + (string.IsNullOrEmpty(addressBookFields.HomeState) ? string.Empty : addressBookFields.HomeState + " ")
                                          + (string.IsNullOrEmpty(addressBookFields.HomeZipCode) ? string.Empty : addressBookFields.HomeZipCode + "\n")
                                          + (string.IsNullOrEmpty(addressBookFields.HomeCountry) ? string.Empty : addressBookFields.HomeCountry + "\n")
                                          + (string.IsNullOrEmpty(addressBookFields.PrivateWebPage) ? string.Empty : addressBookFields.PrivateWebPage);

                // The business address is built the same way but starts with job title, department
                // and company on their own lines before the street lines.
                contactItem.BusinessAddress = (string.IsNullOrEmpty(addressBookFields.JobTitle) ? string.Empty : addressBookFields.JobTitle + "\n")
                                             + (string.IsNullOrEmpty(addressBookFields.Department) ? string.Empty : addressBookFields.Department + "\n")
                                             + (string.IsNullOrEmpty(addressBookFields.Company) ? string.Empty : addressBookFields.Company + "\n")
                                             + (string.IsNullOrEmpty(addressBookFields.WorkAddress) ? string.Empty : addressBookFields.WorkAddress + "\n")
                                             + (string.IsNullOrEmpty(addressBookFields.WorkAddress2) ? string.Empty : addressBookFields.WorkAddress2 + "\n")
                                             + (string.IsNullOrEmpty(addressBookFields.WorkCity) ? string.Empty : addressBookFields.WorkCity + ", ")
                                             + (string.IsNullOrEmpty(addressBookFields.WorkState) ? string.Empty : addressBookFields.WorkState + " ")
                                             + (string.IsNullOrEmpty(addressBookFields.WorkZipCode) ? string.Empty : addressBookFields.WorkZipCode + "\n")
                                             + (string.IsNullOrEmpty(addressBookFields.WorkCountry) ? string.Empty : addressBookFields.WorkCountry + "\n")
                                             + (string.IsNullOrEmpty(addressBookFields.WorkWebPage) ? string.Empty : addressBookFields.WorkWebPage);
            }
            catch (Exception ex)
            {
                // On any failure contactItem is null; GetFolderItems passes that null on to
                // eventContactFound and GetContact returns it.
                _objLog.Error("AssignAddressbookFieldsToContactItem()", ex);
                contactItem = null;
            }
        }

        /// <summary>
        /// Retrieve folder paths.
        /// </summary>
        /// <returns>if captured folder paths succesfully.</returns>
        private bool FolderScan()
        {
            // Builds the folder tree first, then scans .mab files folder by folder. Progress is 20
            // after discovery, then 80 shared evenly: with 3 folders each adds 80 / 3 = 26, ending
            // at 98 because of integer division.
            bool status = false;

            //This holds the parent folder path
            string parentFolderPath = null;

            //Current progress value
            int progressBarCounter = 0;
            int subFolderSteps = 0;
            List<string> ExtensionList = new List<string>();

            try
            {
                FindAllFolders(_srcFilePath, null, parentFolderPath);
                progressBarCounter = 20;
                if (eGetPercentage != null)
                {
                    eGetPercentage(progressBarCounter);
                }

                // With no folders progress jumps to 100 and the method returns true.
                if (_scannedFolders.Count == 0)
                {
                    progressBarCounter = progressBarCounter + 80;
                    if (eGetPercentage != null)
                    {
                        eGetPercentage(progressBarCounter);
                    }

                    return true;
                }

                subFolderSteps = 80 / _scannedFolders.Count;

                //Scan the extension after finding the folders
                ExtensionList.Add(".mab");
                // Folders are scanned in dictionary order; a stop request ends the loop before the
                // next folder and makes the result false.
                foreach (var folderId in _scannedFolders.Keys)
                {
                    if (_isStopProcess)
                    {
                        break;
                    }

                    // ScanFolderContacts receives the folder's key and entry so that the files
                    // found become children of this folder.
                    ScanFolderContacts(folderId, _scannedFolders[folderId], ExtensionList);
                    progressBarCounter = progressBarCounter + subFolderSteps;
                    if (eGetPercentage != null)
                    {
                        eGetPercentage(progressBarCounter);
                    }
                }

                if (_isStopProcess)
                {
                    status = false;
                }
                else
                {
                    status = true;
                }
            }
            catch (Exception)
            {
            }

            return status;
        }

        /// <summary>
        /// Gets all folder within the given path.
        /// </summary>
        /// <param name="FolderPath">Folder path.</param>
        /// <param name="ParentFolderId">Parent folder id.</param>
        private void FindAllFolders(string FolderPath, FolderID ParentFolderId, string pParentFolderPath)
        {
            // Walks the directory tree depth-first, giving each directory a Folder with a new id,
            // registering it in _scannedFolders and raising eGetFolder before its children are
            // visited.
            DirectoryInfo objDirectoryInfo = null;
            DirectoryInfo[] arrDirectoryInfo = null;
            Folder objFolder = null;
            FolderID objFolderId = null;
            FolderEntry objFolderEntry = null;
            string folderIds = null;
            try
            {
                if (_isStopProcess)
                {
                    return;
                }

                objDirectoryInfo = new DirectoryInfo(FolderPath);
                objFolderId = new FolderID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, Guid.NewGuid().ToString());
                // The root folder's parent is the mailbox; every other folder's parent is the
                // folder of its containing directory.
                if (ParentFolderId == null)
                {
                    objFolder = new Folder(objFolderId, _mailbox.m_strMailboxName, _mailbox.m_objMailboxID.m_strMailboxID, objDirectoryInfo.Name);
                }
                else
                {
                    objFolder = new Folder(objFolderId, _mailbox.m_strMailboxName, ParentFolderId.m_strFolderID, objDirectoryInfo.Name);
                }

                // The path accumulates names from the root: for mailbox and root directory Books
                // with subfolder Work it goes from null to \Books and then \Books\Work, and the
                // folder path becomes \\Books\\Books\Work\.
                pParentFolderPath = pParentFolderPath + FOLDER_PATH_SEP + objDirectoryInfo.Name;
                // RemoveInvalidChar runs on the whole accumulated path, so earlier parts are
                // cleaned again at each level; backslashes are kept.
                pParentFolderPath = RemoveInvalidChar(pParentFolderPath);
                objFolder.m_folderPath = MAILBOX_PATH_SEP + _mailbox.m_strMailboxName + FOLDER_PATH_SEP + pParentFolderPath + FOLDER_PATH_SEP;
                folderIds = objFolderId.GetUniqueFolderID();
                objFolderEntry = new FolderEntry();
                objFolderEntry.folder = objFolder;
                objFolderEntry.FolderPath = objDirectoryInfo.FullName;
                objFolderEntry.folderEntryPath = objFolder.m_folderPath;
                if (_scannedFolders == null)
                {
                    _scannedFolders = new Dictionary<string, FolderEntry>();
                }

                // Only the first entry for a key is kept.
                if (_scannedFolders.ContainsKey(folderIds) == false)
                {
                    _scannedFolders.Add(folderIds, objFolderEntry);
                }

                if (eGetFolder != null)
                {
                    eGetFolder(objFolder);
                }

                // GetDirectories can throw, for example when access is denied; the catch logs it
                // and that subtree is skipped while the caller's loop still visits the siblings.
                arrDirectoryInfo = objDirectoryInfo.GetDirectories();

                // Once we got list, we don't need directory Object to enhance memory.
                objDirectoryInfo = null;
                if ((arrDirectoryInfo != null) && (arrDirectoryInfo.Length != 0))
                {
                    for (int i = 0; i < arrDirectoryInfo.Length; i++)
                    {
                        if (_isStopProcess)
                        {
                            break;
                        }

                        // The child receives this folder's id as parent and the path built so far.
                        FindAllFolders(arrDirectoryInfo[i].FullName, objFolderId, pParentFolderPath);
                    }
                }
            }
            catch (Exception ex)
            {
                _objLog.Error("FindAllFolders()", ex);
            }

            // Release objects.
            objDirectoryInfo = null;
            arrDirectoryInfo = null;
            objFolderId = null;
            objFolder = null;
        }

        /// <summary>
        /// Remove invalid char.
        /// </summary>
        /// <param name="FolderName">Folder name.</param>
        /// <returns>valid folder name</returns>
        private string RemoveInvalidChar(string FolderName)
        {
            Char[] arrInvalidChars = null;
            string validPath = null;

            try
            {
                // Each character from Path.GetInvalidFileNameChars except backslash becomes '_',
                // so the separators added by FindAllFolders survive.
                validPath = FolderName;
                arrInvalidChars = Path.GetInvalidFileNameChars();
                foreach (Char objCharToReplace in arrInvalidChars)
                {
                    if (objCharToReplace != '\\')
                    {
                        validPath = validPath.Replace(objCharToReplace, '_');
                    }
                }
            }
            catch (Exception)
            {
            }

            arrInvalidChars = null;
            return validPath;
        }

        /// <summary>
        /// Scan folder contacts.
        /// </summary>
        /// <param name="folderIds">Folder ids.</param>
        /// <param name="folderEntry">Folder entry.</param>
        /// <param name="ExtensionList">Extension list.</param>
        private void ScanFolderContacts(string folderIds, FolderEntry folderEntry, List<string> ExtensionList)
        {
            // Lists files matching each extension directly inside the folder, not its subfolders,
            // which FindAllFolders registered separately, and hands them to ScanContacts; errors
            // here are swallowed.
            string[] arrContactFiles = null;
            try
            {
                if (_isStopProcess)
                {
                    return;
                }

                // Folder must exists
                if (Directory.Exists(folderEntry.FolderPath))
                {
                    for (int i = 0; i < ExtensionList.Count; i++)
                    {
                        arrContactFiles = Directory.GetFiles(folderEntry.FolderPath, "*" + ExtensionList[i]);
                        ScanContacts(folderIds, folderEntry, arrContactFiles);
                    }
                }
            }
            catch (Exception)
            {
            }

            arrContactFiles = null;
        }

        /// <summary>
        /// Scan contacts.
        /// </summary>
        /// <param name="folderIds">Folder Ids.</param>
        /// <param name="folderEntry">Folder entry.</param>
        /// <param name="f_ContactFiles">f_Contact files.</param>
        private void ScanContacts(string folderIds, FolderEntry folderEntry, string[] f_ContactFiles)
        {
            // Turns every matched file into its own Folder under the directory's folder, parses it
            // and stores copies of the resulting contacts and lists in _scannedFiles under the new
            // folder id.
            FolderID objFolderIDs = null;
            DirectoryInfo objDirectoryInfo = null;
            try
            {
                if (_isStopProcess)
                {
                    return;
                }

                if (Directory.Exists(folderEntry.FolderPath))
                {
                    FolderID objFolderID = FolderID.GetFolderObject(folderIds);

                    for (int i = 0; i < f_ContactFiles.Length; i++)
                    {
                        if (_isStopProcess)
                        {
                            break;
                        }

                        try
                        {
                            objDirectoryInfo = new DirectoryInfo(f_ContactFiles[i]);
                            objFolderIDs = new FolderID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, Guid.NewGuid().ToString());
                            // _folder is replaced before ScanAddressBook so that contact and list
                            // ids built during the parse point to this file's folder.
                            _folder = new Folder(objFolderIDs, _mailbox.m_strMailboxName, _mailbox.m_objMailboxID.m_strMailboxID, objDirectoryInfo.Name);
                            _folder.m_parentFolderID = folderEntry.folder.m_objFolderID.m_strFolderID;
                            _folder.m_FolderType = FolderType.GAL;
                            ScanAddressBook(ref f_ContactFiles[i]);
                            // After parsing, the folder path is set to the mailbox name alone.
                            _folder.m_folderPath = _mailbox.m_strMailboxName;
                            _mabFolders.Add(_folder.m_objFolderID.m_strFolderID, _folder);
                            if (eGetFolder != null)
                            {
                                eGetFolder(_folder);
                            }

                            // The working dictionaries are copied into new ones because the next
                            // file's ScanAddressBook clears them; the entry objects themselves are
                            // carried over as they are.
                            Dictionary<int, AddressBookFields> addressBook = new Dictionary<int, AddressBookFields>();
                            foreach (var addbook in AddressBook)
                            {
                                if (!addressBook.ContainsKey(addbook.Key))
                                {
                                    addressBook.Add(addbook.Key, addbook.Value);
                                }
                            }

                            Dictionary<string, DistListItem> disteListDictionary = new Dictionary<string, DistListItem>();
                            foreach (var adBook in _distributionListDictionary)
                            {
                                disteListDictionary.Add(adBook.Key, adBook.Value);
                            }

                            Dictionary<string, AddressBookListClass> contactListDict = new Dictionary<string, AddressBookListClass>();
                            foreach (var listItem in _contactListDictionary)
                            {
                                contactListDict.Add(listItem.Key, listItem.Value);
                            }

                            _scannedFiles.Add(_folder.m_objFolderID.m_strFolderID.ToString(), new PersonalAddressBook() { AddressBook = addressBook, DistributionListDictionary = disteListDictionary, ContactListDictionary = contactListDict });
                        }
                        catch (Exception ex)
                        {
                            // A failing file is logged and the loop continues with the next file.
                            _objLog.Error("ScanContacts()", ex);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            f_ContactFiles = null;
        }

        private void GetDirectories(string[] directory, ref List<string> directories)
        {
            if (directory.Length != 0)
            {
                foreach (var dir in directory)
                {
                    directories.Add(dir);
                    var subDir = Directory.GetDirectories(dir);
                    if (subDir.Length != 0)
                    {
                        GetDirectories(subDir, ref directories);
                    }
                }
            }
        }

        /// <summary>
        /// RaiseStopEvent to indicate the stopping of reader module.
        /// </summary>
        /// <param name="p_StopProcess">FAlse, when stop process is complete, else true.</param>
        private void RaiseStopEvent(bool p_StopProcess)
        {
            try
            {
                // Only stores the flag in _isStopProcess; nothing else is signalled.
                _isStopProcess = p_StopProcess;
            }
            catch (Exception ex)
            {
                _objLog.Error(ex.Message);
                _objLog.Error(ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Extract data from RAW data.
        /// </summary>
        /// <returns>True on successful extraction of data.</returns>
        private bool ExtractList()
        {
            // Reads lists from row scope 129 of each table, mirroring the contact loop in
            // ScanAddressBook, and stores each list as a DistListItem and as its raw
            // AddressBookListClass under one new list id.
            bool result = false;

            if (_rows != null)
            {
                // _rows still points at contact rows from the loop in ScanAddressBook; clearing it
                // empties that branch of _tableScope, which is no longer needed since the contacts
                // are already built.
                _rows.Clear();
            }

            GetTables(128, ref _table);

            if (null != _table)
            {
                for (int k = 0; k < _table.Keys.Count; k++)
                {
                    var tableId = _table.Keys.ElementAt(k);
                    if (tableId == 0)
                    {
                        continue;
                    }

                    var table = _table[tableId];
                    // Row scope 129 holds the lists; a table without it leaves _rows as it was
                    // after GetRows logs the miss.
                    GetRows(129, ref table, ref _rows);

                    if (null != _rows)
                    {
                        if (_distributionListDictionary == null)
                        {
                            _distributionListDictionary = new Dictionary<string, DistListItem>();
                        }

                        if (_contactListDictionary == null)
                        {
                            _contactListDictionary = new Dictionary<string, AddressBookListClass>();
                        }

                        for (int j = 0; j < _rows.Count; j++)
                        {
                            var rowId = _rows.Keys.ElementAt(j);
                            // Row id 0 is skipped as in the contact loop.
                            if (rowId == 0)
                            {
                                continue;
                            }

                            // A fresh list object per row collects name fields and members from
                            // that row's cells.
                            AddressBookListClass addressBookListClass = new AddressBookListClass();

                            string columnValue = null;

                            string value = null;

                            // Each cell is resolved to column name and text and passed to
                            // ExtractData, which fills the name fields or adds a member.
                            for (int i = 0; i < _rows[rowId].Count; i++)
                            {
                                var keyId = _rows[rowId].Keys.ElementAt(i);
                                GetColumnValue(keyId, out columnValue);

                                var valueId = _rows[rowId].Values.ElementAt(i);
                                GetValue(valueId, out value);

                                ExtractData(ref columnValue, ref value, ref addressBookListClass);
                            }

                            DistListItem distListItem = new DistListItem();
                            AssignAddressBookFieldToDistListItem(addressBookListClass, ref distListItem);

                            // Both dictionaries use the new list id, so a list and its raw data
                            // are found by the same key.
                            _contactListDictionary.Add(distListItem.DistList_ID.strDistributionListID, addressBookListClass);

                            _distributionListDictionary.Add(distListItem.DistList_ID.strDistributionListID, distListItem);
                        }
                    }
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        private void AssignAddressBookFieldToDistListItem(AddressBookListClass addressBookListClass, ref DistListItem distListItem)
        {
            // Replaces the passed item with a new one whose id joins reader, mailbox and current
            // _folder with a new GUID; each member becomes an SMTP entry carrying the contact's
            // address, display name and row id. Members stays null for a list with no resolved
            // members.
            distListItem = new DistListItem();
            distListItem.DistList_ID = new DistributionListID(_strReaderID, _mailBoxId_Obj.m_strMailboxID, _folder.m_objFolderID.m_strFolderID, Guid.NewGuid().ToString(), FolderType.GAL);
            distListItem.DLName = addressBookListClass.Name;
            distListItem.m_objIPMClassType = IPMClassType.DistributionList;
            foreach (var items in addressBookListClass.AddressBookList.Values)
            {
                DistListEntry objEntry = new DistListEntry();
                objEntry.EmailID = items.Email;
                objEntry.Name = items.DisplayName;
                objEntry.EntryID = items.Id;
                objEntry.Type = "SMTP";
                if (distListItem.Members == null)
                {
                    distListItem.Members = new ArrayList();
                }

                distListItem.Members.Add(objEntry);
            }
        }

        /// <summary>
        /// Extracts data from list.
        /// </summary>
        /// <param name="columnValue">Column value.</param>
        /// <param name="value">Cell value.</param>
        /// <param name="addressBookListClass">Address book list class.</param>
        private void ExtractData(ref string columnValue, ref string value, ref AddressBookListClass addressBookListClass)
        {
            // The four name fields are matched case-insensitively, and first, because
            // ListTotalAddresses also contains Address and would otherwise fall into the member
            // branch.
            if (string.Equals(columnValue, "ListName", StringComparison.InvariantCultureIgnoreCase))
            {
                //For List name
                addressBookListClass.Name = value;
            }
            else if (string.Equals(columnValue, "ListNickName", StringComparison.InvariantCultureIgnoreCase))
            {
                //For Nick name
                addressBookListClass.NickName = value;
            }
            else if (string.Equals(columnValue, "LowercaseListName", StringComparison.InvariantCultureIgnoreCase))
            {
                //For LowercaseList name
                addressBookListClass.LowerCaseName = value;
            }
            else if (string.Equals(columnValue, "ListTotalAddresses", StringComparison.InvariantCultureIgnoreCase))
            {
                //to know the List total Addresses
                addressBookListClass.ListTotalAddress = value;
            }
            else if (columnValue.Contains("Address"))
            {
                //To Read name of the Address
                int index = columnValue.IndexOf("Address");

                // Any other column containing Address is a member slot: for Address3 with value 1A
                // the member number is 3 and the contact row id 0x1A = 26, so _addressBook[26] is
                // stored at position 3.
                if (index != -1)
                {
                    // The number is taken from the text after the first seven characters; a parse
                    // failure, or a row id missing from _addressBook, is ignored and that member
                    // is left out.
                    try
                    {
                        int indexNum = int.Parse(columnValue.Substring("Address".Length));
                        int indexValue = int.Parse(value, System.Globalization.NumberStyles.HexNumber);
                        addressBookListClass[indexNum] = _addressBook[indexValue];
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Get contact.
        /// </summary>
        /// <param name="p_objGetParams">GetParams object.</param>
        /// <param name="p_objContactId">ContactID object.</param>
        /// <returns>Contact details.</returns>
        private ContactItem GetContact(GetParams p_objGetParams, ContactID p_objContactID)
        {
            // Finds a contact by id: in folder mode only the snapshot keyed by the contact's
            // folder id is searched, otherwise the working AddressBook. Returns null when nothing
            // matches.
            _isGetcontact = true;
            ContactItem objContactItem = null;

            try
            {
                if (_scannedFiles.Count != 0)
                {
                    // The working dictionaries are emptied in folder mode, as GetFolderItems does.
                    AddressBook.Clear();
                    if (_contactListDictionary != null)
                    {
                        _contactListDictionary.Clear();
                    }

                    _distributionListDictionary.Clear();
                    foreach (var scannedFile in _scannedFiles)
                    {
                        if (p_objContactID.m_objFolderID.m_strFolderID == scannedFile.Key)
                        {
                            for (int i = 0; i < scannedFile.Value.AddressBook.Count; i++)
                            {
                                var addressBookId = scannedFile.Value.AddressBook.Keys.ElementAt(i);
                                // Matching compares the contact id strings stored by
                                // ScanAddressBook with the requested one.
                                if (p_objContactID.strContactID == scannedFile.Value.AddressBook[addressBookId].ContactId.strContactID)
                                {
                                    AssignAddressbookFieldsToContactItem(out objContactItem, scannedFile.Value.AddressBook[addressBookId]);
                                    break;
                                }
                            }

                            // The search ends after the matching snapshot even when no contact in
                            // it matched, so null is returned in that case.
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < AddressBook.Count; i++)
                    {
                        var addressBookId = AddressBook.Keys.ElementAt(i);
                        if (p_objContactID.strContactID == AddressBook[addressBookId].ContactId.strContactID)
                        {
                            AssignAddressbookFieldsToContactItem(out objContactItem, AddressBook[addressBookId]);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _objLog.Error("GetContact()", ex);
            }

            return objContactItem;
        }

        #endregion Private Methods

        #region IDisposable Members

        /// <summary>
        /// Explicit IDisposable implementation forwarding to the private Dispose, which clears the
        /// parse state.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose();
        }

        #endregion IDisposable Members

        #region IReader Members

        /// <summary>
        /// Of the item members, this reader serves contacts, lists and folder items; the calendar,
        /// journal, mail, note and task members, the id-array variants and the other IReader
        /// members below throw NotSupportedException.
        /// </summary>
        AppointmentItem IReader2.GetCalendar(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.AppointmentID p_objCalendarID)
        {
            throw new NotSupportedException();
        }

        uint IReader2.GetCalendarList(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.AppointmentID[] p_objCalendarIDs)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Forwards to the private implementation, which reads the snapshots or the working
        /// dictionaries.
        /// </summary>
        ContactItem IReader2.GetContact(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.ContactID p_objContactID)
        {
            return GetContact(p_objGetParams, p_objContactID);
        }

        uint IReader2.GetContactList(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.ContactID[] p_objContactIDs)
        {
            throw new NotSupportedException();
        }

        uint IReader2.GetDistributionItemsList(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.DistributionListID[] p_objMailId)
        {
            throw new NotSupportedException();
        }

        DistListItem IReader2.GetDistributionList(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.DistributionListID p_objDistributionListID)
        {
            return GetDistributionList(p_objGetParams, p_objDistributionListID);
        }

        uint IReader2.GetFolderItems(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.FolderID p_objFolderIds)
        {
            return GetFolderItems(p_objGetParams, p_objFolderIds);
        }

        JournalItem IReader2.GetJournal(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.JournalID p_objJournalID)
        {
            throw new NotSupportedException();
        }

        uint IReader2.GetJournalList(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.JournalID[] p_objJournalIDs)
        {
            throw new NotSupportedException();
        }

        Mail IReader2.GetMail(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.MailID p_objMailId)
        {
            throw new NotSupportedException();
        }

        uint IReader2.GetMailList(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.MailID[] p_objMailId)
        {
            throw new NotSupportedException();
        }

        NoteItem IReader2.GetNote(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.NoteID p_objNoteID)
        {
            throw new NotSupportedException();
        }

        uint IReader2.GetNoteList(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.NoteID[] p_objNotesIDs)
        {
            throw new NotSupportedException();
        }

        TaskItem IReader2.GetTask(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.TaskID p_objTaskID)
        {
            throw new NotSupportedException();
        }

        uint IReader2.GetTaskList(TORTEZA.MailExaminerCommon.GetParams p_objGetParams, TORTEZA.SysMessagingItems.TaskID[] p_objTaskIDs)
        {
            throw new NotSupportedException();
        }

        bool IReader.DeSerialize(string p_strDeSerialiseFilePath)
        {
            throw new NotSupportedException();
        }

        uint IReader.GetAllFolders(TORTEZA.SysMessagingItems.MailboxID p_objMailBoxId)
        {
            throw new NotSupportedException();
        }

        uint IReader.GetAllMailBoxes()
        {
            throw new NotSupportedException();
        }

        Attachment IReader.GetAttachment(TORTEZA.SysMessagingItems.AttachmentID p_objAttachmentID)
        {
            throw new NotSupportedException();
        }

        uint IReader.GetAttachmentsFromAttachmentIds(TORTEZA.SysMessagingItems.AttachmentID[] p_objAttachmentIds)
        {
            throw new NotSupportedException();
        }

        uint IReader.GetFolderItems(TORTEZA.SysMessagingItems.FolderID p_objFolderIds)
        {
            throw new NotSupportedException();
        }

        Mail IReader.GetMail(TORTEZA.SysMessagingItems.MailID p_objMailId)
        {
            throw new NotSupportedException();
        }

        uint IReader.GetMailList(TORTEZA.SysMessagingItems.MailID[] p_objMailId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the GUID set by the keyed constructor, or Guid.Empty for a reader built without
        /// a key.
        /// </summary>
        Guid IReader.GetReaderGuid()
        {
            return ReaderGuid;
        }

        string IReader.GetReaderSubType()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Forwards to Reset, which leaves the stop flag and the scanned data in place.
        /// </summary>
        void IReader.Reset()
        {
            Reset();
        }

        /// <summary>
        /// Scan has to run before any Get member, since it creates the mailbox, folders and parsed
        /// data those read.
        /// </summary>
        bool IReader.Scan(TORTEZA.MailExaminerCommon.ScanParams p_objScanParams)
        {
            return Scan(p_objScanParams);
        }

        bool IReader.Serialize(string p_strSerialiseFilePath)
        {
            throw new NotSupportedException();
        }

        bool IReader.StopProcess()
        {
            return StopProcess();
        }

        #endregion IReader Members

        #region IReader Members

        /// <summary>
        /// These interface properties use the same backing fields as ReaderGuid, DestFolderPath and
        /// SrcFilePath, so setting either form updates both.
        /// </summary>
        Guid IReader.m_ReaderGuid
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

        string IReader.m_strDestFolderPath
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

        string IReader.m_strSrcFilePath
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

        public event TORTEZA.Reader.Reader2.CalendarFound eventCalendarFound;

        /// <summary>
        /// Raised once per contact by GetFolderItems; nothing raises it during Scan.
        /// </summary>
        public event TORTEZA.Reader.Reader2.ContactFound eventContactFound;

        /// <summary>
        /// Raised once per list by GetFolderItems.
        /// </summary>
        public event TORTEZA.Reader.Reader2.DistributionListFound eventDistListFound;

        public event TORTEZA.Reader.Reader2.JournalFound eventJournalFound;

        public event TORTEZA.Reader.Reader2.NoteFound eventNoteFound;

        public event TORTEZA.Reader.Reader2.TaskFound eventTaskFound;

        /// <summary>
        /// Raised once at the end of every GetFolderItems call with the folder's item count.
        /// </summary>
        public event TORTEZA.Reader.FolderItemsCompletion eFolderItemsCompletion;

        public event TORTEZA.Reader.AttachmentFound eGetAttachment;

        /// <summary>
        /// Raised for each directory found, for each .mab file in folder mode and for the single
        /// source file.
        /// </summary>
        public event TORTEZA.Reader.FolderFound eGetFolder;

        public event TORTEZA.Reader.MailFound eGetMail;

        /// <summary>
        /// Raised once per Scan, before any folder.
        /// </summary>
        public event TORTEZA.Reader.MailboxFound eGetMailbox;

        /// <summary>
        /// Progress comes from NextByte in steps of 25 per quarter of a file, from ScanAddressBook
        /// per contact row and from FolderScan per folder, each on its own 0 to 100 count.
        /// </summary>
        public event TORTEZA.Reader.UpdatePercentage eGetPercentage;

        #endregion IReader Members
    }
}
