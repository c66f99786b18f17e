using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Reflection;
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;
using TORTEZA.ADExchangeManager;
using GalneVan.Tools;
using Logger;
using static ExportModule.Settings;
using static ExportModule.Settings.Common;
using System.Configuration;
using TORTEZA.Writer.SysWriterCommon;
using ExportModule.UserControls;



namespace ExportModule
{
    public partial class ExportOptionView : Form
    {
        /// <summary>
        /// Passed as the class argument to every LogError call in this form.
        /// </summary>
        private const string CLASS_NAME = "ExportOptionView";
        public delegate void ExportBtnClick(bool BtnClick);
        public event ExportBtnClick ExportBtnVisible;

        /// <summary>
        /// Loaded only by setPropertiesFromXML. It stays null when the settings file is absent, and
        /// each XML reader that runs later then throws inside its own try and logs instead of
        /// filling anything.
        /// </summary>
        private XmlDocument m_xmlDoc;
        /// <summary>
        /// Scratch node list shared by all the XML readers; each reader overwrites it with its own
        /// GetElementsByTagName result, so it must not be relied on across calls.
        /// </summary>
        XmlNodeList f_nodeList;
        private List<string> m_lstExportType;
        /// <summary>
        /// Export type name, exactly as written in the XML name attribute, mapped to its
        /// description. The grid gets one row per entry. A repeated name makes Add throw, and types
        /// listed after it are not read.
        /// </summary>
        private Dictionary<string, string> m_dictExportTypes;
        /// <summary>
        /// Static, so every instance of the form writes to the same logger.
        /// </summary>
        public static ExceptionLogger m_objLogFile = new ExceptionLogger("");
        /// <summary>
        /// Advanced settings dialog object. It is recreated on each Adv. Settings click, and
        /// created with (true, null) by the Export click when the dialog was never opened.
        /// </summary>
        private ExportSettings m_objExportSettings;
        /// <summary>
        /// Mapping step control. Next creates it when it is null and shows it in the middle row of
        /// the main table; Back and Cancel dispose it and set it back to null, so the next Next
        /// builds a fresh one.
        /// </summary>
        private MailboxMappingGridControl ctrlMailboxMapping;
        /// <summary>
        /// Source mailbox name from column 0 of the mapping CSV, mapped to the destination
        /// credentials read from the same row. readCSVFile adds to it without clearing; Back clears
        /// it only while ExpAs is EXCHANGE.
        /// </summary>
        private Dictionary<string, UserCredentials> m_dictMailboxToExchMailbox;
        /// <summary>
        /// Set only by the constructor that takes just the bool; the other constructors leave it
        /// false. It decides whether Exchange types use the two-step Next flow or the inline
        /// UserValidationControl, and whether Export demands checked folders.
        /// </summary>
        private bool m_bShowTreeView = false;
        /// <summary>
        /// Collects the sixth backslash-separated segment of the path of each node checked through
        /// the tree. Unchecking a node never removes a name.
        /// </summary>
        private List<string> m_lstMailBoxNames;
        /// <summary>
        /// Static backing field for ExpAs, so the chosen format is shared by every instance and by
        /// any code that reads ExportOptionView.ExpAs.
        /// </summary>
        internal static Settings.ExportAs expAs;

        /// <summary>
        /// Filled by InitImgLst with eleven resource images at indexes 0 to 10, in the order they
        /// are added there.
        /// </summary>
        private ImageList m_imgLst;
        /// <summary>
        /// Shown instead of the destination group for Exchange and Office 365 when the tree is
        /// hidden. SetExportToExchangeView disposes any previous one and makes a new one on each
        /// selection.
        /// </summary>
        private UserValidationControl ctrlUserValidation;
        /// <summary>
        /// Created by SetExportToExchangeView only when the tree is shown and the control is not
        /// already in sysPnlControls. Because other types remove it from the panel, coming back to
        /// an Exchange type builds a new one for the current ExpAs.
        /// </summary>
        private ExchangeExportControl ctrlExchangeExport;
        /// <summary>
        /// Reader ID of each mailbox that has a checked folder, mapped to the FilePath of the first
        /// such folder met in the tree walk. CheckIfMailsSelectedForExport clears and refills it.
        /// </summary>
        Dictionary<string, string> m_dictMailboxNames_FilePath;
        /// <summary>
        /// Keyed by the same reader IDs as m_dictMailboxNames_FilePath and added in the same step,
        /// so both dictionaries always hold the same keys; the value is the folder's mailbox name.
        /// </summary>
        private Dictionary<string, string> m_dictFolderID_MailBoxName;
        private bool expCanceled;

        /// <summary>
        /// Result flag of the tree walk; CollectCheckedFolders only ever sets it to true and
        /// returns it.
        /// </summary>
        bool m_FolderSelected = false;
        /// <summary>
        /// Reset at the start of readCSVFile and set by ValidateMailboxNameFromCSVFile when a CSV
        /// row names a mailbox that has no checked folder.
        /// </summary>
        bool m_bMailboxNotFound;
        /// <summary>
        /// A new instance is made for each CSV data row; after reading it refers to the last row's
        /// credentials.
        /// </summary>
        UserCredentials m_objUserCredentials = null;
        /// <summary>
        /// Row of the export type last chosen; the Adv. Settings click reapplies the view for this
        /// row after its dialog closes.
        /// </summary>
        private int m_IntSelectedExportOptionIndex;

        /// <summary>
        /// Visibility of the option check boxes as read from the ExportOptionVisibility XML
        /// element. They stay true when that element is missing, and the type-specific view code
        /// reads them instead of hard-coding visibility.
        /// </summary>
        private bool m_UseOutlookVisibility = true, m_SkipSystemFolderVisibility = true, m_MaintainFolderHirarchy = true;
        private bool m_MergeVcardInToSingleFile = true;
        /// <summary>
        /// Created once, on the first hover over the destination box; later hovers do nothing, so
        /// the tip keeps showing the path as it was at that first hover.
        /// </summary>
        ToolTip txtBxToolTip = null;
        #region Export MailBox To PST File

        /// <summary>
        /// The selected format, shared statically; grid selection and its helpers assign it, and
        /// the Next and Export handlers branch on it.
        /// </summary>
        public static Settings.ExportAs ExpAs
        {
            get
            {
                return expAs;
            }
            set
            {
                expAs = value;
            }
        }

        /// <summary>
        /// The setter closes the form. Cancel sets it to true and a completed Export sets it to
        /// false, so the caller reads this after the form closes to learn how it ended.
        /// </summary>
        public bool ExportCanceled
        {
            get
            {
                return expCanceled;
            }
            set
            {
                expCanceled = value;
                this.Close();
            }
        }

        /// <summary>
        /// Only this constructor builds the export grid and honours the tree flag. The order
        /// matters: init loads m_xmlDoc before FillListViewWithSupportedExportTypes reads types
        /// from it, and the grid is built last so that the dictionary is already filled.
        /// </summary>
        public ExportOptionView(bool p_showTreeView)
        {
            m_lstExportType = new List<string>();
            m_dictExportTypes = new Dictionary<string, string>();
            m_dictMailboxToExchMailbox = new Dictionary<string, UserCredentials>();
            m_lstMailBoxNames = new List<string>();
            m_dictMailboxNames_FilePath = new Dictionary<string, string>();
            m_dictFolderID_MailBoxName = new Dictionary<string, string>();            
            this.m_bShowTreeView = p_showTreeView;

            // Uses only resources, so it can run before InitializeComponent creates the designer
            // controls.
            InitImgLst();
            InitializeComponent();
            init();
            FillListViewWithSupportedExportTypes();
            
            // Without a tree the form loses the folder panel's width; with the designer sizes that
            // is 719 - 251 = 468. Column 0 is switched from a 35 percent share to an absolute
            // width of zero so the options column takes the whole body.
            if (!m_bShowTreeView)
            {
                //Remove TreeView
                this.Width -= sysPnl_FolderTree.Width;
                sysTblMainBody.ColumnStyles[0].SizeType = SizeType.Absolute;
                sysTblMainBody.ColumnStyles[0].Width = 0;

                //Change Button Location
                this.Dock = DockStyle.Left;
                // Export and Cancel are moved to x = 290 and x = 370 so that both still fall
                // inside the narrower form.
                sysBtnExport.Location = new System.Drawing.Point(290, 3);
                sysBtnCancle.Location = new System.Drawing.Point(370, 3);

                //Remove Exchange Export Control from sysPnlControls 
                sysPnlControls.Controls.Remove(ctrlExchangeExport);
            }

            // The argument is the empty list created above; the rows come from m_dictExportTypes,
            // which FillListViewWithSupportedExportTypes has already filled.
            LoadExportGridView(m_lstExportType);
        }

        /// <summary>
        /// Appends the eleven images on every call; the null check only decides whether a new
        /// ImageList is made first.
        /// </summary>
        private  void InitImgLst()
        {
            if (m_imgLst == null)
            {
                m_imgLst = new ImageList();
            }
            m_imgLst.Images.Add(global::ExportModule.Properties.Resources.folder16);
            m_imgLst.Images.Add(global::ExportModule.Properties.Resources.Inbox);
            m_imgLst.Images.Add(global::ExportModule.Properties.Resources.Mailbox);
            m_imgLst.Images.Add(global::ExportModule.Properties.Resources.notes16);
            m_imgLst.Images.Add(global::ExportModule.Properties.Resources.Search);
            m_imgLst.Images.Add(global::ExportModule.Properties.Resources.SentItems);
            m_imgLst.Images.Add(global::ExportModule.Properties.Resources.tasks16);
            m_imgLst.Images.Add(global::ExportModule.Properties.Resources.Root_Folder);
            m_imgLst.Images.Add(global::ExportModule.Properties.Resources.journal16);
            m_imgLst.Images.Add(global::ExportModule.Properties.Resources.Drafts);
            m_imgLst.Images.Add(global::ExportModule.Properties.Resources.DeletedItems);
        }

      
      
    /// <summary>
    /// Builds three columns in a fixed order: the check column (index 0, painted as a radio
    /// button), the type name (index 1) and the description (index 2). LoadAllExportTypesInGridView
    /// and the click handlers address cells by these indexes. It then fakes a content click on row
    /// 0 so that the first type is selected and its view applied.
    /// </summary>
    private void LoadExportGridView(List<string> m_lstExportType)
   {
        DataGridViewCheckBoxColumn Col1 = null;
        DataGridViewTextBoxColumn textCol = null;

        try
        {
            Col1 = new DataGridViewCheckBoxColumn();
            Col1.Name = Constant.m_strGridColoumExportAs;
            Col1.ValueType = typeof(bool);
            // A fixed 20 pixels wide with AutoSizeMode None, so the grid's Fill sizing spreads the
            // remaining width over the text columns only.
            Col1.Width = 20;
            Col1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            sysDataGridViewExportOptionHolder.Columns.Add(Col1);

            textCol = new DataGridViewTextBoxColumn();
            textCol.Name = Constant.m_strGridColoumExportType;
            textCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            sysDataGridViewExportOptionHolder.Columns.Add(textCol);

            textCol = new DataGridViewTextBoxColumn();
            // Column headers are hidden in the designer, so this name never shows; the click and
            // paint code look columns up by the Constant names instead.
            textCol.Name = "Export type Discryption";
            sysDataGridViewExportOptionHolder.Columns.Add(textCol);

            LoadAllExportTypesInGridView();


            // Arguments are (column 0, row 0). If the grid has no rows, Rows[0] throws inside the
            // handler's own try and is logged, and no type gets selected.
            sysDataGridViewExportOptionHolder_CellContentClick(sysDataGridViewExportOptionHolder, new DataGridViewCellEventArgs(0, 0));
        }
        catch (Exception ex)
        {
            m_objLogFile.LogError(CLASS_NAME, "LoadExportGridView", ex.Message);
        }
    }



    /// <summary>
    /// Adds one row per entry of m_dictExportTypes with its check cell set to true. The simulated
    /// click on row 0 that follows clears all the others. For example, rows pst, eml and msg all
    /// start true, the click finds row 0 checked and sets rows 1 and 2 to false.
    /// </summary>
    private void LoadAllExportTypesInGridView()
    {
        DataGridViewRow dgvRow = null;
        try
        {
            if (m_dictExportTypes.Count > 0)
            {
                string strValue;
                foreach (string strExportTypeName in m_dictExportTypes.Keys)
                {
                    dgvRow = new DataGridViewRow();
                    // Gives the row one cell per grid column, so the Cells indexes 0 to 2 below
                    // match the three columns added earlier.
                    dgvRow.CreateCells(this.sysDataGridViewExportOptionHolder);
                    dgvRow.DefaultCellStyle.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    dgvRow.Cells[0].Value = true;
                    dgvRow.Cells[1].ValueType = typeof(string);
                    dgvRow.Cells[1].Value = strExportTypeName;

                    dgvRow.Cells[2].ValueType = typeof(string);
                    // The key comes from the dictionary's own Keys, so this lookup always finds a
                    // value.
                    m_dictExportTypes.TryGetValue(strExportTypeName, out strValue);
                    dgvRow.Cells[2].Value = strValue;
                    this.sysDataGridViewExportOptionHolder.Rows.Add(dgvRow);

                }
            }
        }
        catch (Exception ex)
        {
            m_objLogFile.LogError(CLASS_NAME, "LoadAllExportTypesInGridView", ex.Message);
        }
    }

        /// <summary>
        /// Reads the XML and collects the export types like the bool-only constructor, but builds
        /// no grid columns or rows and leaves m_bShowTreeView false.
        /// </summary>
        public ExportOptionView(bool p_showTreeView, TreeView p_treeView)
        {
            m_lstExportType = new List<string>();
            m_dictExportTypes = new Dictionary<string, string>();
            m_dictMailboxToExchMailbox = new Dictionary<string, UserCredentials>();
            m_lstMailBoxNames = new List<string>();
            m_dictMailboxNames_FilePath = new Dictionary<string, string>();
            m_dictFolderID_MailBoxName = new Dictionary<string, string>();            

            InitializeComponent();
            init();
            FillListViewWithSupportedExportTypes();
        }

        /// <summary>
        /// Same set-up as the TreeView overload: XML read and types collected, no grid built, tree
        /// flag left false.
        /// </summary>
        public ExportOptionView(DataGridView p_DataGridFileMapping)
        {
            m_lstExportType = new List<string>();
            m_dictExportTypes = new Dictionary<string, string>();
            m_dictMailboxToExchMailbox = new Dictionary<string, UserCredentials>();
            m_lstMailBoxNames = new List<string>();
            m_dictMailboxNames_FilePath = new Dictionary<string, string>();
            m_dictFolderID_MailBoxName = new Dictionary<string, string>();

            InitializeComponent();
            init();
            FillListViewWithSupportedExportTypes();
        }

        /// <summary>
        /// Same set-up as the other multi-argument constructors; no grid is built and the tree flag
        /// stays false.
        /// </summary>
        public ExportOptionView(TreeView p_TreeView, DataGridView p_DataGridFileMapping)
        {
            m_lstExportType = new List<string>();
            m_dictExportTypes = new Dictionary<string, string>();
            m_dictMailboxToExchMailbox = new Dictionary<string, UserCredentials>();
            m_lstMailBoxNames = new List<string>();
            m_dictMailboxNames_FilePath = new Dictionary<string, string>();
            m_dictFolderID_MailBoxName = new Dictionary<string, string>();

            InitializeComponent();
            init();
            FillListViewWithSupportedExportTypes();
        }

        /// <summary>
        /// Fill List view with supported export types
        /// </summary>
        private void FillListViewWithSupportedExportTypes()
        {
            readSupportedExportTypesFromXml();  //read supported export types and discription,along with visibility info
        }

        /// <summary>
        /// read supported export types and discription,along with visibility info
        /// </summary>
        private void readSupportedExportTypesFromXml()
        {
            // Any exception ends the whole read and is logged. Types added before it stay in the
            // dictionary, and the ones after it are lost.
            try
            {
                //Adding ExportTypes and data in to protected ArrayList and DictionarY
                f_nodeList = m_xmlDoc.GetElementsByTagName(XMLDoc.m_strExportType);
                // Every matching element counts, and each one's children are read as individual
                // export types.
                if (f_nodeList != null && f_nodeList.Count > 0)
                {
                    foreach (XmlNode elementNode in f_nodeList)
                    {
                        //If the element has child nodes, use the XmlNode.HasChildNodes property to test if the last child is an element.
                        if (elementNode.HasChildNodes)
                        {
                            foreach (XmlNode xsnNd in elementNode)
                            {                                
                                // A type is listed only when its visibility attribute is "true",
                                // compared without case. A child with no such attribute, or a
                                // non-element child such as an XML comment, which has no attribute
                                // collection, throws and ends the read.
                                if (xsnNd.Attributes[XMLDoc.m_strVisibility].Value.ToString().ToLower() == "true")
                                {
                                    // IntPtr.Size is 8 only in a 64-bit process, so an nsf entry
                                    // is skipped there even when it is marked visible.
                                    if ((xsnNd.Attributes[XMLDoc.m_strAttribName].Value.ToString().ToLower() == "nsf") && (System.IntPtr.Size == 8))
                                    {
                                        continue;
                                    }
                                    // The name attribute is kept with its original casing. It
                                    // becomes the grid text and
                                    // GeneralSettings.m_strSelectedExportType, and later checks
                                    // compare it after ToLower.
                                    m_dictExportTypes.Add(xsnNd.Attributes[XMLDoc.m_strAttribName].Value.ToString(),
                                        xsnNd.Attributes[XMLDoc.m_strAttribDiscription].Value.ToString());
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "readSupportedExportTypesFromXml", ex.Message);
            }
        }

        //Init : would load ConfigFile, set properties
        private void init()
        { 
            setPropertiesFromXML();
        }

        /// <summary>
        /// Nothing here catches errors. A malformed file makes Load throw into the constructor,
        /// while a missing file only logs and leaves m_xmlDoc null. Header, footer and visibility
        /// are applied in that order before the export types are read.
        /// </summary>
        internal void setPropertiesFromXML()
        {
            //Read values from Config.XML
            //File exists?
            if (File.Exists(XMLDoc.m_strBasicExportSettings))
            {
                FileInfo info = new FileInfo(XMLDoc.m_strBasicExportSettings);
                // Resets the file's attributes to Normal before loading, which clears flags such
                // as read-only and hidden on the settings file.
                info.Attributes = FileAttributes.Normal;
                m_xmlDoc = new XmlDocument();
                m_xmlDoc.Load(XMLDoc.m_strBasicExportSettings);

                ReadHeaderPropertiesFromXml();

                ReadFooterPropertiesFromXml();

                SetUIVisibility();
            }
            else
            {
                m_objLogFile.LogError(CLASS_NAME, "setPropertiesFromXML", "BasicExportSettings.xml is not present");
            }
        }

        /// <summary>
        /// Reads only the first ExportOptionVisibility element, since the loop breaks after one
        /// pass. Its children are taken by position: 0 Use Outlook, 1 skip system folders, 2
        /// maintain hierarchy, 3 merge vCard. Each value attribute goes through bool.Parse, so
        /// "True" or "false" works and any other text throws; flags assigned before the failing
        /// child keep their new values.
        /// </summary>
        private void SetUIVisibility()
        {
            try
            {
                f_nodeList = m_xmlDoc.GetElementsByTagName(XMLDoc.m_ExportOptionVisibility);
                if (f_nodeList != null && f_nodeList.Count > 0)
                {
                    foreach (XmlNode exOptionVisibility in f_nodeList)
                    {

                        sysChkUseOutlook.Visible = m_UseOutlookVisibility = bool.Parse(exOptionVisibility.ChildNodes[0].Attributes[XMLDoc.m_strAttribValue].Value);

                        sysChkSkipSystemFolders.Visible = m_SkipSystemFolderVisibility = bool.Parse(exOptionVisibility.ChildNodes[1].Attributes[XMLDoc.m_strAttribValue].Value);

                        sysChkBxMaintainFolderHirarchy.Visible = m_MaintainFolderHirarchy = bool.Parse(exOptionVisibility.ChildNodes[2].Attributes[XMLDoc.m_strAttribValue].Value);

                        sysChkMergeVcard.Visible = m_MergeVcardInToSingleFile = bool.Parse(exOptionVisibility.ChildNodes[3].Attributes[XMLDoc.m_strAttribValue].Value);

                        // The help link is shown only when the skip-system-folders box is.
                        lnkLblSystemFolders.Visible = sysChkSkipSystemFolders.Visible;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "SetUIVisibility", ex.Message);
                m_objLogFile.LogError(CLASS_NAME, "SetUIVisibility", ex.StackTrace);
            }
        }

        /// <summary>
        /// Each header element gets its own try, so a missing attribute or image file stops that
        /// element partway, keeping what was already set, and the next element is still read. Image
        /// paths are taken relative to the folder of the executing assembly, not the working
        /// directory.
        /// </summary>
        private void ReadHeaderPropertiesFromXml()
        {
            //Loading Header
            f_nodeList = m_xmlDoc.GetElementsByTagName(XMLDoc.m_strTagBasicExportSettings_Header);
            if (f_nodeList != null && f_nodeList.Count > 0)
            {
                Color clr;
                Image img;
                string str;

                foreach (XmlNode xmlNd in f_nodeList)
                {
                    try
                    {
                        //Set Background Image 
                        img = Image.FromFile(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), xmlNd.Attributes["Background"].Value.ToString()));
                        sysPnl_Title.BackgroundImage = img;

                        //Set Background Icon
                        img = Image.FromFile(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), xmlNd.Attributes["Icon"].Value.ToString()));
                        sysTitleIcon.BackgroundImage = img;

                        //Image Style
                        str = xmlNd.Attributes["ImageStyle"].Value.ToString();
                        // The attribute is matched after ToLower, so "Zoom" and "ZOOM" both give
                        // Zoom; any value not listed falls back to Stretch.
                        switch (str.ToLower())
                        {
                            case "stretch":
                                sysPnl_Title.BackgroundImageLayout = ImageLayout.Stretch;
                                break;
                            case "center":
                                sysPnl_Title.BackgroundImageLayout = ImageLayout.Center;
                                break;
                            case "tile":
                                sysPnl_Title.BackgroundImageLayout = ImageLayout.Tile;
                                break;
                            case "zoom":
                                sysPnl_Title.BackgroundImageLayout = ImageLayout.Zoom;
                                break;
                            case "none":
                                sysPnl_Title.BackgroundImageLayout = ImageLayout.None;
                                break;
                            default:
                                sysPnl_Title.BackgroundImageLayout = ImageLayout.Stretch;
                                break;
                        }

                        //Title
                        sysLblTitle.Text = "Export Options";
                        // Also sets the shared product name used as the caption of every alert in
                        // this form. If either app setting is missing, AppSettings returns null,
                        // ToString throws, and the font and colour below are not applied.
                        Settings.Constant.m_Product = ConfigurationManager.AppSettings["Company"].ToString()
                                                                    + " "
                                                                    + ConfigurationManager.AppSettings["Product"].ToString();
                        // Only the font family comes from XML; the size is fixed at 9 and the
                        // style at bold.
                        sysLblTitle.Font = new Font(xmlNd.Attributes["Font"].Value.ToString(), 9, FontStyle.Bold);

                        //Color for Title
                        clr = Color.FromName(xmlNd.Attributes["ForeColor"].Value.ToString());
                        sysLblTitle.ForeColor = clr;
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError(CLASS_NAME, "ReadHeaderPropertiesFromXml", ex.Message);
                        m_objLogFile.LogError(CLASS_NAME, "ReadHeaderPropertiesFromXml", ex.StackTrace);
                    }

                }
            }
        }

        /// <summary>
        /// Reads positional children of each footer element: child 0 supplies the background image
        /// and its layout, child 1 supplies the Cancel caption. The Export caption is fixed to
        /// "Export", replacing the designer's "Save".
        /// </summary>
        private void ReadFooterPropertiesFromXml()
        {
            //Loading Footer
            f_nodeList = m_xmlDoc.GetElementsByTagName(XMLDoc.m_strTagBasicExportSettings_Footer);
            if (f_nodeList != null && f_nodeList.Count > 0)
            {
                Image img;
                string str;
                foreach (XmlNode xmlNd in f_nodeList)
                {
                    try
                    {
                        if (xmlNd.HasChildNodes)
                        {
                            //Set Background Image 
                            img = Image.FromFile(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), xmlNd.ChildNodes[0].Attributes["Background"].Value.ToString()));
                            sysPnl_Bottom.BackgroundImage = img;

                            //Image Style
                            str = xmlNd.ChildNodes[0].Attributes["ImageStyle"].Value.ToString();
                            // Same mapping as the header: compared after ToLower, and unknown
                            // values fall back to Stretch.
                            switch (str.ToLower())
                            {
                                case "stretch":
                                    sysPnl_Bottom.BackgroundImageLayout = ImageLayout.Stretch;
                                    break;
                                case "center":
                                    sysPnl_Bottom.BackgroundImageLayout = ImageLayout.Center;
                                    break;
                                case "tile":
                                    sysPnl_Bottom.BackgroundImageLayout = ImageLayout.Tile;
                                    break;
                                case "zoom":
                                    sysPnl_Bottom.BackgroundImageLayout = ImageLayout.Zoom;
                                    break;
                                case "none":
                                    sysPnl_Bottom.BackgroundImageLayout = ImageLayout.None;
                                    break;
                                default:
                                    sysPnl_Bottom.BackgroundImageLayout = ImageLayout.Stretch;
                                    break;
                            }

                            //btnExport
                            sysBtnExport.Text = "Export";

                            //btnCancel
                            sysBtnCancle.Text = xmlNd.ChildNodes[1].Attributes["Text"].Value.ToString();
                        }

                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError(CLASS_NAME, "ReadFooterPropertiesFromXml", ex.Message);
                        m_objLogFile.LogError(CLASS_NAME, "ReadFooterPropertiesFromXml", ex.StackTrace);
                    }

                }
            }
        }

        /// <summary>
        /// cancel clicked, do not export files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysBtnCancle_Click(object sender, EventArgs e)
        {
            // Setting this closes the form, and the rest of the handler still runs: the CSV
            // mapping flag is reset, the mapping step control disposed and the shared Office 365
            // mailbox dictionary emptied.
            ExportCanceled = true;
            GeneralSettings.m_strExchUseCSV = false;
            
            if (ctrlMailboxMapping != null)
            {
                ctrlMailboxMapping.Dispose();
                ctrlMailboxMapping = null;
            }

            if (GeneralSettings.m_dictMbName_O365Object.Count > 0)
            {
                GeneralSettings.m_dictMbName_O365Object.Clear();
            }
        }

        /// <summary>
        /// Draws the check column as a radio button, so the grid looks like a single choice; the
        /// click handlers keep only one row true. Header cells (row index -1) keep their default
        /// painting.
        /// </summary>
        private void sysDataGridViewExportOptionHolder_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            
            try
            {
                if (e.ColumnIndex == sysDataGridViewExportOptionHolder.Columns[Constant.m_strGridColoumExportAs].Index && e.RowIndex >= 0)
                {
                    e.PaintBackground(e.ClipBounds, true);
                    Rectangle rectangle = new Rectangle();
                    rectangle.Width = 14;
                    rectangle.Height = 14;
                    // Centres a 14 by 14 box in the cell. For a 20 by 22 cell at x = 100, y = 40
                    // the box starts at (103, 44).
                    rectangle.X = e.CellBounds.X + (e.CellBounds.Width - rectangle.Width) / 2;
                    rectangle.Y = e.CellBounds.Y + (e.CellBounds.Height - rectangle.Height) / 2;

                    // A null value counts as not selected, so a row whose check cell was never set
                    // draws as an empty radio button.
                    if (e.Value == null || Convert.ToBoolean(e.Value) == false)
                    {
                        ControlPaint.DrawRadioButton(e.Graphics, rectangle, ButtonState.Normal);
                    }
                    else
                    {
                        ControlPaint.DrawRadioButton(e.Graphics, rectangle, ButtonState.Checked);
                    }
                    // Only the focus rectangle is painted on top, and Handled stops the grid from
                    // also drawing its own check box over the radio button.
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.Focus);
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "sysDataGridViewExportOptionHolder_CellPainting", ex);
            }
        }

        /// <summary>
        /// Forces single selection: whether or not the clicked row was already true, it ends true
        /// and every other row false. The grid is read-only, so the check cell changes only through
        /// this code. A click on cell content raises both this event and CellMouseClick, which run
        /// the same steps with the same result.
        /// </summary>
        private void sysDataGridViewExportOptionHolder_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            bool IsChecked = false;
            string colName = null;
            try
            {
                colName = Constant.m_strGridColoumExportAs;
                // For a header click RowIndex is -1, so this indexer throws and the catch logs it
                // without changing the selection.
                IsChecked = Convert.ToBoolean(sysDataGridViewExportOptionHolder.Rows[e.RowIndex].Cells[0].Value);

                if (IsChecked)
                {
                    int ExceptRowIndex = e.RowIndex;
                    for (int i = 0; i <= sysDataGridViewExportOptionHolder.Rows.Count - 1; i++)
                    {
                        if (i != ExceptRowIndex)
                        {
                            sysDataGridViewExportOptionHolder.Rows[i].Cells[colName].Value = false;
                        }
                    }
                }
                else
                {
                    sysDataGridViewExportOptionHolder.Rows[e.RowIndex].Cells[colName].Value = true;
                    int ExceptRowIndex = e.RowIndex;
                    for (int i = 0; i <= sysDataGridViewExportOptionHolder.Rows.Count - 1; i++)
                    {
                        if (i != ExceptRowIndex)
                        {
                            sysDataGridViewExportOptionHolder.Rows[i].Cells[colName].Value = false;
                        }
                    }
                }
                // Remembered so that the Adv. Settings click can reapply the same view after its
                // dialog closes.
                m_IntSelectedExportOptionIndex = e.RowIndex;
                SetExportViewAccordingToSelectedExportType(e.RowIndex);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "sysDataGridViewExportOptionHolder_CellContentClick", ex);
            }
        }

        /// <summary>
        /// Same single-selection logic as the content click, but it fires for a click anywhere in a
        /// row, including the description text, so any part of a row selects its type.
        /// </summary>
        private void sysDataGridViewExportOptionHolder_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            bool IsChecked = false;
            string colName = null;
            try
            {
                colName = Constant.m_strGridColoumExportAs;
                IsChecked = Convert.ToBoolean(sysDataGridViewExportOptionHolder.Rows[e.RowIndex].Cells[0].Value);

                if (IsChecked)
                {
                    int ExceptRowIndex = e.RowIndex;
                    for (int i = 0; i <= sysDataGridViewExportOptionHolder.Rows.Count - 1; i++)
                    {
                        if (i != ExceptRowIndex)
                        {
                            sysDataGridViewExportOptionHolder.Rows[i].Cells[colName].Value = false;
                        }
                    }
                }
                else
                {
                    sysDataGridViewExportOptionHolder.Rows[e.RowIndex].Cells[colName].Value = true;
                    int ExceptRowIndex = e.RowIndex;
                    for (int i = 0; i <= sysDataGridViewExportOptionHolder.Rows.Count - 1; i++)
                    {
                        if (i != ExceptRowIndex)
                        {
                            sysDataGridViewExportOptionHolder.Rows[i].Cells[colName].Value = false;
                        }
                    }
                }

                m_IntSelectedExportOptionIndex = e.RowIndex;
                SetExportViewAccordingToSelectedExportType(e.RowIndex);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "sysDataGridViewExportOptionHolder_CellMouseClick()", ex);
            }
        }

        /// <summary>
        /// Reads the type name from column 1 of the row, makes that cell current so the row is
        /// highlighted, and stores the name in GeneralSettings.m_strSelectedExportType, which Adv.
        /// Settings and Export read. Exchange and Office 365 set ExpAs here; every other name is
        /// passed on lower-cased. An index outside the rows throws and is logged.
        /// </summary>
        private void SetExportViewAccordingToSelectedExportType(int p_intIndex)
        {
            try
            {
                // Convert.ToString gives an empty string for a null cell, so an empty row falls
                // through to the default branch.
                string exportType = Convert.ToString(sysDataGridViewExportOptionHolder.Rows[p_intIndex].Cells[Constant.m_strGridColoumExportType].Value);

                sysDataGridViewExportOptionHolder.CurrentCell = sysDataGridViewExportOptionHolder[1, p_intIndex];

                GeneralSettings.m_strSelectedExportType = exportType;

                switch (exportType.ToLower())
                {
                    case "exchange":
                        ExpAs = ExportAs.EXCHANGE;
                        SetExportToExchangeView(ExportAs.EXCHANGE);
                        break;
                    case "office365":
                        ExpAs = ExportAs.Office365;
                        SetExportToExchangeView(ExportAs.Office365);
                        break;
                    default:
                        SetOtherExportOptionView(exportType.ToLower());
                        break;
                }
                // Set on every selection, so an EXCHANGE export is refused by the Export click as
                // long as this flag stays true.
                GeneralSettings.m_bIsMailboxNameInvalid = true;
                // Redraws the lower panel after its children have been added, removed or moved.
                sysPnlControls.Refresh();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "SetExportViewAccordingToSelectedExportType", ex);
            }
        }

        /// <summary>
        /// Swaps the Exchange control out and puts the destination group back at its designer
        /// position (3, 70). Every type assigns ExpAs here, the types other than pst through
        /// SetSelectedExportType.
        /// </summary>
        private void SetOtherExportOptionView(string p_strSelectedExportType)
        {

            try
            {
                // The inline validation control is only hidden, not removed, until an Exchange
                // selection replaces it.
                if (ctrlUserValidation != null)
                {
                    ctrlUserValidation.Visible = false;
                }

                sysBtnExport.Visible = true;
                sysBtnNext.Visible = false;
                sysChkBxMaintainFolderHirarchy.Visible = m_MaintainFolderHirarchy;
                if (sysPnlControls.Controls.Contains(ctrlExchangeExport))
                {
                    sysPnlControls.Controls.Remove(ctrlExchangeExport);
                }
                if (!sysPnlControls.Controls.Contains(sysGrpDestination))
                    {
                        sysPnlControls.Controls.Add(sysGrpDestination);
                        // Puts the group back at the spot it had in the designer after an Exchange
                        // view removed it.
                        sysGrpDestination.Location = new System.Drawing.Point(3, 70);
                    }
                
                //Toggling Controls
               if (p_strSelectedExportType != "pst")
                {
                    SetSelectedExportType(p_strSelectedExportType);
                    sysBtnExport.Visible = true;
                    sysBtnNext.Visible = false;
                    
                    if (ctrlExchangeExport != null)
                    {
                        ctrlExchangeExport.Visible = false;
                    }
                    sysChkUseOutlook.Visible = false;
                    GeneralSettings.m_bUseOutlook = false;

                    // vCard shows the merge box according to its XML flag and hides the
                    // system-folder options.
                    if (p_strSelectedExportType.ToLower() == "vcard")
                    {
                        ExpAs = ExportAs.vCard;
                        sysBtnAdvSettings.Visible = false;
                        sysChkMergeVcard.Visible = m_MergeVcardInToSingleFile;
                        sysChkSkipSystemFolders.Visible = lnkLblSystemFolders.Visible = false;
                    }
                    else
                    {
                        // Every remaining non-pst type, such as eml, msg or pdf, hides the
                        // advanced button and the merge box. Only csv also hides the system-folder
                        // options; for the others those keep whatever visibility they had.
                        sysBtnAdvSettings.Visible = false;
                        sysChkMergeVcard.Visible = false;
                        sysChkBxMaintainFolderHirarchy.Visible = false;
                        if (string.Equals(p_strSelectedExportType, "csv", StringComparison.InvariantCultureIgnoreCase))
                        {
                          ExpAs = ExportAs.CSV;
                          sysChkSkipSystemFolders.Visible = lnkLblSystemFolders.Visible = false;
                        }
                    }
                }
                else
                {
                    // pst brings back the Outlook and system-folder options per their XML flags.
                    ExpAs = ExportAs.PST;


                    sysChkUseOutlook.Visible = m_UseOutlookVisibility;
                    sysChkMergeVcard.Visible = false;
                    sysChkSkipSystemFolders.Visible = lnkLblSystemFolders.Visible =  m_SkipSystemFolderVisibility;
                    if (!sysBtnAdvSettings.Visible)
                    {
                        sysBtnAdvSettings.Visible = true;
                    }
                    // CheckedChanged only fires on a change, so the current check states are
                    // copied into the shared settings here; otherwise a value left from before
                    // this view was applied would not reach them.
                    GeneralSettings.m_bUseOutlook = sysChkUseOutlook.Checked;
                    GeneralSettings.m_bSkipSystemFolder = sysChkSkipSystemFolders.Checked;
                }
               // Print needs no destination folder, so only Print hides the group; the Export
               // click also skips the destination check for it.
               if (ExpAs != ExportAs.PRINT)
               {
                   sysGrpDestination.Visible = true;
               }
               else
               {
                   sysGrpDestination.Visible = false;
               }
                // Cleared for every type handled here, csv included.
                Constant.m_IsCSVOptonSelected = false;
               // The maintain-hierarchy box ends up hidden only for csv; for eml and the other
               // non-vcard types it was hidden just above and is shown again here when its XML
               // flag is true.
               if (p_strSelectedExportType.ToLower() != "csv")
               {
                   sysChkBxMaintainFolderHirarchy.Visible = m_MaintainFolderHirarchy;
               }
            }
            catch (Exception ex)
            {

                m_objLogFile.LogError(CLASS_NAME, "SetOtherExportOptionView", ex);
            }
         }

        /// <summary>
        /// Matched after ToLower. A name not listed, such as an unknown type in the XML, leaves
        /// ExpAs as it was; pst is not listed because the caller sets it directly.
        /// </summary>
        private void SetSelectedExportType(string p_strSelectedExportType)
        {
            try
            {
                switch (p_strSelectedExportType.ToLower())
                {
                    case "eml":
                        ExpAs = ExportAs.EML;
                        break;
                    case "pdf":
                        ExpAs = ExportAs.PDF;
                        break;
                    case "msg":
                        ExpAs = ExportAs.MSG;
                        break;
                    case "print":
                        ExpAs = ExportAs.PRINT;
                        break;
                    case "html":
                        ExpAs = ExportAs.HTML;
                        break;
                    case "nsf":
                        ExpAs = ExportAs.NSF;
                        break;
                    case "mbox":
                        ExpAs = ExportAs.MBOX;
                        break;
                    case "csv":
                        ExpAs = ExportAs.CSV;
                        break;
                    case "vcard":
                        ExpAs = ExportAs.vCard;
                        break;
                }

            }
            catch (Exception ex)
            {

                m_objLogFile.LogError(CLASS_NAME, "SetSelectedExportType", ex);
            }
        }

        /// <summary>
        /// Two layouts. With the tree, an ExchangeExportControl replaces the destination group at
        /// (12, 50) and Next replaces Export, starting the two-step mapping flow. Without the tree,
        /// a new UserValidationControl takes the destination group's place and the Export button is
        /// left as it is. Outlook use is switched off in both.
        /// </summary>
        private void SetExportToExchangeView(ExportAs p_ExpAs)
        {
            try
            {
                GeneralSettings.m_bUseOutlook = false;
                sysChkUseOutlook.Visible = false;
                if (!sysBtnAdvSettings.Visible)
                {
                    sysBtnAdvSettings.Visible = true;
                }
                
                if (m_bShowTreeView)
                {
                    if (!sysPnlControls.Controls.Contains(ctrlExchangeExport))
                    {
                        // Built with the format passed in, and only when the panel does not
                        // already hold one, so an existing control keeps the format it was created
                        // with.
                        ctrlExchangeExport = new ExportModule.UserControls.ExchangeExportControl(p_ExpAs);

                        if (sysPnlControls.Controls.Contains(sysGrpDestination))
                        {
                            sysPnlControls.Controls.Remove(sysGrpDestination);
                        }
                        sysPnlControls.Controls.Add(ctrlExchangeExport);            
                    }

                    ctrlExchangeExport.Location = new Point(12, 50);
                    sysBtnExport.Visible = false;
                    sysBtnNext.Visible = true;
                    ctrlExchangeExport.Visible = true;
                    sysGrpDestination.Visible = false;
                    sysChkBxMaintainFolderHirarchy.Visible = false;
                    sysChkMergeVcard.Visible = false;
                }
                else
                {
                    // The previous validation control is removed and disposed before a new one is
                    // made, so at most one is ever in the panel.
                    if (sysPnlControls.Controls.Contains(ctrlUserValidation))
                    {
                        sysPnlControls.Controls.Remove(ctrlUserValidation);
                        ctrlUserValidation.Dispose();
                        ctrlUserValidation = null;
                    }
                    ctrlUserValidation = new UserValidationControl();
                    if (!sysPnlControls.Controls.Contains(ctrlUserValidation))
                    {
                        sysPnlControls.Controls.Add(ctrlUserValidation);
                    }

                    sysPnlControls.Controls.Remove(sysGrpDestination);


                    // With Exchange impersonation on, the control sits at y = 70 instead of y =
                    // 50.
                    if (GeneralSettings.m_useImpersonationExch)
                    {
                        ctrlUserValidation.Location = new Point(3, 70);
                    }
                    else
                    {
                        ctrlUserValidation.Location = new Point(3, 50);
                    }
                    ctrlUserValidation.BringToFront();
                    ctrlUserValidation.Visible = true;
                }
            }
            catch (Exception ex)
            {

                m_objLogFile.LogError(CLASS_NAME, "SetExportToExchangeView", ex);
            }
        }

        /// <summary>
        /// Step one of the two-step Exchange and Office 365 flow; other formats ignore the click.
        /// The checks run in a fixed order, each stopping with an alert: folders checked,
        /// credentials for the target, then the CSV file when CSV mapping is chosen. Only when all
        /// of them pass is the mapping grid shown.
        /// </summary>
        private void sysBtnNext_Click(object sender, EventArgs e)
        {
            if (ExpAs == ExportAs.EXCHANGE || ExpAs == ExportAs.Office365)
            {
                try
                {
                    // Also rebuilds the reader-ID dictionaries that the CSV check and the mapping
                    // control use, so it has to run before both.
                    if (!CheckIfMailsSelectedForExport())
                    {
                        SysUtil.ShowAlert( "", Constant.m_Product, Settings.Message.m_SelectFolderForExport);
                        return;
                    }

                   

                    //Get destination mailboxes
                    if (ExpAs == ExportAs.EXCHANGE)
                    {
                        // EXCHANGE needs Exchange credentials and is refused when Office 365
                        // impersonation is on.
                        if (GeneralSettings.m_objExchangeUserCredentials == null)
                        {
                            SysUtil.ShowAlert( "", Constant.m_Product, Settings.Message.m_strErrorExchangeSettings);
                            return;
                        }
                        else if (GeneralSettings.m_UseImpersonationO365)
                        {
                            SysUtil.ShowAlert("", Constant.m_Product, Settings.Message.m_strErrorO365Settings);
                            return;
                        }
                    }
                    else
                    {
                        // Office 365 is refused only when impersonation is on and no Office 365
                        // credentials exist.
                        if ((GeneralSettings.m_objO365UserCredentials == null) && (GeneralSettings.m_UseImpersonationO365))
                        {
                            SysUtil.ShowAlert("", Constant.m_Product, Settings.Message.m_strErrorO365Settings);
                            return;
                        }
                    }

                    if (GeneralSettings.m_strExchUseCSV)
                    {
                        if (string.IsNullOrEmpty(GeneralSettings.m_strExchCSVFilePath))
                        {
                            SysUtil.ShowAlert("", Constant.m_Product, "Please select CSV File");
                            return;
                        }

                        // A file that cannot be opened, or a data row with fewer than two fields,
                        // makes readCSVFile return false. A row naming an unchecked mailbox only
                        // sets m_bMailboxNotFound, and the user may then choose to go on without
                        // it.
                        if (!readCSVFile(GeneralSettings.m_strExchCSVFilePath))
                        {
                            SysUtil.ShowAlert("", Constant.m_Product, Settings.Message.m_strCsvFileError);
                            return;
                        }
                        else
                        {
                            if (m_bMailboxNotFound)
                            {
                                DialogResult result = SysUtil.ShowAlert(Constant.m_Company, Constant.m_Product, Settings.Message.m_MailboxNotFound, Choice.YesNo, IconType.Information);
                                if (result == DialogResult.No)
                                {
                                    return;
                                }
                            }
                        }
                    }

                    if (ctrlMailboxMapping == null)
                    {
                        // Created on the first Next and kept until Back or Cancel disposes it; it
                        // receives the CSV credential map and both reader-ID maps.
                        ctrlMailboxMapping = new MailboxMappingGridControl(m_dictMailboxToExchMailbox, m_dictMailboxNames_FilePath, m_dictFolderID_MailBoxName);
                    }
                    sysPanelMainContainer.Visible = false;
                    // The main body is hidden and the mapping control placed in the middle row of
                    // the main table, which the body occupied.
                    sysTblLayPnl_Main.Controls.Add(ctrlMailboxMapping, 0, 1);

                    sysBtnBack.Visible = true;
                    sysBtnNext.Visible = false;
                    sysBtnExport.Visible = true;
                    
                }
                catch (Exception ex)
                {

                    m_objLogFile.LogError(CLASS_NAME, "sysBtnNext_Click", ex);
                }

            }
        }

        /// <summary>
        /// Clears the flag and both reader-ID maps first, so each call reflects only the boxes
        /// checked now. Since CollectCheckedFolders returns the shared flag, the result is true as
        /// soon as any root's walk has found a checked folder node.
        /// </summary>
        private bool CheckIfMailsSelectedForExport()
        {
            bool bMailsSelected = false;
            try
            {
                m_FolderSelected = false;
                m_dictMailboxNames_FilePath.Clear();
                m_dictFolderID_MailBoxName.Clear();

               for (int i = 0; i < this.sysTreeView_ExportList.Nodes.Count; i++)
               {
                   if (CollectCheckedFolders(this.sysTreeView_ExportList.Nodes[i]))
                       bMailsSelected = true;
               }
            }
            catch (Exception ex)
            {

                m_objLogFile.LogError(CLASS_NAME, "CheckIfMailsSelectedForExport", ex);
            }
            return bMailsSelected;
        }

        /// <summary>
        /// Walks the whole subtree and visits children whether or not their parent is checked. The
        /// return value is the m_FolderSelected field, not a result for this subtree. It only ever
        /// turns true here, and CheckIfMailsSelectedForExport clears it before walking. A checked
        /// node whose text is an existing file path does not set it, though its folder info is
        /// still collected.
        /// </summary>
        private bool CollectCheckedFolders(TreeNode p_TreeNode)
        {
            try
            {
                if (p_TreeNode != null)
                {
                    if (p_TreeNode.Checked)
                    {
                        if (!File.Exists(p_TreeNode.Text))
                        {
                            m_FolderSelected = true;
                        }

                        getMailboxNamesOfSelectedFolders(p_TreeNode);

                    }
                    if (p_TreeNode.Nodes.Count > 0)
                    {

                        foreach (TreeNode node in p_TreeNode.Nodes)
                        {
                            CollectCheckedFolders(node);
                        }

                    }
                }
            }
            catch (Exception ex)
            {

                m_objLogFile.LogError(CLASS_NAME, "CollectCheckedFolders", ex);
            }
            return m_FolderSelected;
        }


        /// <summary>
        /// Shows the current path beside the box. Because the tooltip is created only once, only
        /// the first hover shows it; later hovers find the field already set.
        /// </summary>
        private void txtbxDestinationPath_MouseHover(object sender, EventArgs e)
        {            
            if (txtBxToolTip == null)
            {
                TextBox txtbx = (System.Windows.Forms.TextBox)sender;
                txtBxToolTip = new System.Windows.Forms.ToolTip();
                txtBxToolTip.Show(txtbx.Text, txtbx);
                txtbx = null;
            }
        }

        /// <summary>
        /// Records the mailbox of a checked folder node. The node's Tag must be a NodeInfo of type
        /// Folder whose mailbox ID carries both a reader ID and a mailbox ID. The first folder met
        /// for a reader ID decides its file path and mailbox name; later folders of the same
        /// mailbox are ignored.
        /// </summary>
        private void getMailboxNamesOfSelectedFolders(TreeNode p_TreeNode)
        {
            NodeInfo objNodeInfo = null;
            try
            {
                if (p_TreeNode != null && p_TreeNode.Tag != null)
                {
                    try
                    {
                        // A failed cast is swallowed and leaves objNodeInfo null, so the type
                        // check below throws and the outer catch logs it.
                        objNodeInfo = (NodeInfo)p_TreeNode.Tag;
                    }
                    catch (Exception)
                    {
                    }
                    if (objNodeInfo.Nodetype == NodeType.Folder)
                    {
                        Folder objFolder = objNodeInfo.Fldr as Folder;
                        string strReaderID = objFolder.m_objFolderID.m_objMailboxId.m_strReaderID;
                        string strMailboxID = objFolder.m_objFolderID.m_objMailboxId.m_strMailboxID;
                        if (!string.IsNullOrEmpty(strReaderID) && !string.IsNullOrEmpty(strMailboxID))
                        {
                            if (!m_dictMailboxNames_FilePath.ContainsKey(strReaderID))
                            {
                                m_dictMailboxNames_FilePath.Add(strReaderID, objNodeInfo.FilePath);
                                m_dictFolderID_MailBoxName.Add(strReaderID, objFolder.m_strMailboxName);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                m_objLogFile.LogError(CLASS_NAME, "getMailboxNamesOfSelectedFolders", ex);
            }
        }

        /// <summary>
        /// Reads the mapping CSV line by line and skips the first line as a header. Column 0 is the
        /// source mailbox, matched against the reader IDs of checked folders; column 1 is the user
        /// name and an optional column 2 the password. For the line "box1,dest@host,pw", with box1
        /// checked, box1 maps to user dest@host with password pw. Rows for unchecked mailboxes only
        /// set m_bMailboxNotFound, and a repeated name keeps its first row.
        /// </summary>
        private bool readCSVFile(string p_CSVFilePath)
        {
            bool bReturn = false;
            FileStream fs = null;
            StreamReader sr = null;
            int counter = 0;
            m_bMailboxNotFound = false;
            try
            {
                fs = new FileStream(p_CSVFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                sr = new StreamReader(fs);
                string[] strArr = new string[] {};
                while (!sr.EndOfStream)
               {
                   counter++;
                   string s = sr.ReadLine();
                   // Plain comma split: a field that itself contains a comma shifts the columns
                   // after it.
                   strArr = s.Split(',');
                   if (counter != 1)
                   {
                       // ValidateMailboxNameFromCSVFile returns true when the name is not found,
                       // so only names that match a checked mailbox get credentials.
                       if (!ValidateMailboxNameFromCSVFile(strArr[0]))
                       {
                           m_objUserCredentials = new UserCredentials();
                           if (!m_dictMailboxToExchMailbox.ContainsKey(strArr[0]))
                           {
                               // A data row with only one field throws here; the catch makes the
                               // whole read return false, and rows added before it stay in the
                               // map.
                               m_objUserCredentials.UserName = strArr[1];
                               if (strArr.Length > 2)
                               {
                                   m_objUserCredentials.UserPass = strArr[2];
                               }
                               m_dictMailboxToExchMailbox.Add(strArr[0], m_objUserCredentials);
                           }
                       }
                   }
               }
               // Reached only after every line has been read, so true means the whole file parsed
               // even if some mailboxes were missing.
               bReturn = true;
            }
            catch (Exception ex)
            {
                bReturn = false;
                m_objLogFile.LogError(CLASS_NAME, "readCSVFile", ex);
            }
            finally
            {
                // Closing the reader also closes the stream under it, so the stream is closed on
                // its own only when the reader was never created.
                if (sr != null)
                {
                    sr.Close();
                }
                else if (fs != null)
                {
                    fs.Close();
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Returns true, and sets m_bMailboxNotFound, when the CSV name is not among the reader IDs
        /// of checked folders; false means the name was found. An exception is logged and counts as
        /// found.
        /// </summary>
        private bool ValidateMailboxNameFromCSVFile(string p_strMailboxNameFromCSV)
        {
            bool bReturn = false;
            try
            {
                if (!m_dictMailboxNames_FilePath.ContainsKey(p_strMailboxNameFromCSV))
                {
                    m_bMailboxNotFound = true;
                    bReturn = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "ValidateMailboxNameFromCSVFile", ex);
            }
            return bReturn;
        }



        /// <summary>
        /// Replaces any earlier dialog with a new one for the selected type and opens it on that
        /// type's tab. After it closes, the view for the remembered row is applied again, so
        /// settings that affect the layout, such as the impersonation flag that sets the validation
        /// control's position, take effect at once.
        /// </summary>
        private void sysBtnAdvSettings_Click(object sender, EventArgs e)
        {
            try
            {
                m_objExportSettings?.Dispose();
                m_objExportSettings = new ExportSettings(false, Settings.GeneralSettings.m_strSelectedExportType);
                m_objExportSettings.GetSelectedTab(Settings.GeneralSettings.m_strSelectedExportType);
                m_objExportSettings.ShowDialog();

                SetExportViewAccordingToSelectedExportType(this.m_IntSelectedExportOptionIndex);
            }
            catch (Exception ex)
            {

                m_objLogFile.LogError(CLASS_NAME, "sysBtnAdvSettings_Click", ex);
            }
        }

        private void lnkLblSystemFolders_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shown modally and disposed as soon as it closes.
            SystemFolder sysFldrDialog = new SystemFolder();
            sysFldrDialog.ShowDialog();
            sysFldrDialog.Dispose();
        }

        /// <summary>
        /// Mirrors the box into the shared setting; pst selection also copies it once, because this
        /// only fires on changes.
        /// </summary>
        private void sysChkUseOutlook_CheckedChanged(object sender, EventArgs e)
        {
            if (sysChkUseOutlook.Checked)
            {
                GeneralSettings.m_bUseOutlook = true;
            }
            else
            {
                GeneralSettings.m_bUseOutlook = false;
            }
        }

        /// <summary>
        /// Mirrors the box into the shared setting, as the Use Outlook handler does for its box.
        /// </summary>
        private void sysChkSkipSystemFolders_CheckedChanged(object sender, EventArgs e)
        {
            if (sysChkSkipSystemFolders.Checked)
            {
                GeneralSettings.m_bSkipSystemFolder = true;
            }
            else
            {
                GeneralSettings.m_bSkipSystemFolder = false;
            }
        }

        /// <summary>
        /// The path box is read-only, so this dialog is the only way to set the destination. A
        /// cancelled dialog or an empty selection leaves both the shared path and the box
        /// unchanged.
        /// </summary>
        private void sysBtnDestination_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbDialog = new FolderBrowserDialog();
            if (DialogResult.OK == fbDialog.ShowDialog())
            {
                if (fbDialog.SelectedPath != string.Empty)
                {
                    GeneralSettings.m_strDestinationFolderPath = fbDialog.SelectedPath;
                    this.txtbxDestinationPath.Text = fbDialog.SelectedPath;
                }
            }
            fbDialog.Dispose();
        }

        /// <summary>
        /// Final step for every format. With the tree, at least one folder must be checked and the
        /// tree is handed to GeneralSettings. Then the destination rule applies by format, a
        /// settings object is ensured, and the Exchange and Office 365 mapping rows are checked.
        /// Only then does ExportSettings.ExportBtnClicked run and the form close through
        /// ExportCanceled = false.
        /// </summary>
        private void sysBtnExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_bShowTreeView)
                {
                    m_FolderSelected = false;
                    if (!CheckIfMailsSelectedForExport())
                    {
                        SysUtil.ShowAlert("", Constant.m_Product, Settings.Message.m_SelectFolderForExport);
                        return;
                    }

                    GeneralSettings.m_TreeNodeView = this.sysTreeView_ExportList;    
                }

                // Exchange is recognised here by the stored type name; it needs Exchange
                // credentials instead of a destination folder.
                if (GeneralSettings.m_strSelectedExportType.ToLower().Equals("exchange"))
                {
                    if (GeneralSettings.m_objExchangeUserCredentials == null)
                    {
                        SysUtil.ShowAlert("", Constant.m_Product, Settings.Message.m_strErrorExchangeSettings);
                        return;
                    }
                }
                else if (string.IsNullOrEmpty(this.txtbxDestinationPath.Text) && ExpAs != ExportAs.PRINT && ExpAs != ExportAs.Office365)
                {
                    SysUtil.ShowAlert("", Constant.m_Product, Settings.Message.m_strErrorDestination);
                    return;
                }



                // When Adv. Settings was never opened, a settings object is made here with (true,
                // null), so ExportBtnClicked always has an instance to work on.
                if (m_objExportSettings == null)
                {
                    m_objExportSettings = new ExportSettings(true, null);
                }

                // This flag is raised on every grid selection, so an EXCHANGE export is refused
                // until it has been cleared.
                if (ExpAs == ExportAs.EXCHANGE && GeneralSettings.m_bIsMailboxNameInvalid)
                {
                    SysUtil.ShowAlert(Constant.m_Product, Settings.Message.m_MailboxNameInvalid);
                    return;
                }

                if (ExpAs == ExportAs.Office365)
                {
                    if (ctrlMailboxMapping != null)
                    {
                        if (!GeneralSettings.m_UseImpersonationO365)
                        {
                            // With impersonation off, each mapping row needs cell 4's Tag to read
                            // "Valid". It also needs either a non-empty Tag in cell 3, which is
                            // copied into a cell 3 Value, or a name in cell 2 other than the
                            // MailboxMappingGridControl.m_strEnterMailboxName placeholder. Any other row stops the
                            // export with an alert. A null Tag in cell 3 or a null value in cell 2
                            // throws and is logged, and the export does not start.
                            int i = 0;
                            // i goes up once for each row accepted, and any rejected row returns
                            // at once, so Rows[i] is always the row being visited.
                            foreach (DataGridViewRow row in ctrlMailboxMapping.sysDataGridMailbox.Rows)
                            {
                                if (row.Cells[4].Tag != null && row.Cells[4].Tag.ToString() == "Valid")
                                {
                                    if (!string.IsNullOrEmpty(row.Cells[3].Tag.ToString()))
                                    {
                                        this.ctrlMailboxMapping.sysDataGridMailbox.Rows[i].Cells[3].Value = row.Cells[3].Tag;
                                        i = i + 1;
                                    }
                                    else
                                    {
                                        if ((row.Cells[2].Value.ToString() != MailboxMappingGridControl.m_strEnterMailboxName) && !string.IsNullOrEmpty(row.Cells[2].Value.ToString()))
                                        {
                                            i = i + 1;
                                            continue;
                                        }
                                        else
                                        {
                                            SysUtil.ShowAlert(Constant.m_Product, Settings.Message.m_MailboxNameInvalid);
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    SysUtil.ShowAlert(Constant.m_Product, Settings.Message.m_MailboxNameInvalid);
                                    return;
                                }
                            }
                        }
                    }
                }
                else if (ExpAs == ExportAs.EXCHANGE)
                {
                    if (ctrlMailboxMapping != null)
                    {
                        // Same per-row rules as the Office 365 loop above, but gated by the
                        // Exchange impersonation flag instead of the Office 365 one.
                        if (!GeneralSettings.m_useImpersonationExch)
                        {
                            int i = 0;
                            foreach (DataGridViewRow row in ctrlMailboxMapping.sysDataGridMailbox.Rows)
                            {
                                if (row.Cells[4].Tag != null && row.Cells[4].Tag.ToString() == "Valid")
                                {
                                    if (!string.IsNullOrEmpty(row.Cells[3].Tag.ToString()))
                                    {
                                        this.ctrlMailboxMapping.sysDataGridMailbox.Rows[i].Cells[3].Value = row.Cells[3].Tag;
                                        i = i + 1;
                                    }
                                    else
                                    {
                                        if ((row.Cells[2].Value.ToString() != MailboxMappingGridControl.m_strEnterMailboxName) && !string.IsNullOrEmpty(row.Cells[2].Value.ToString()))
                                        {
                                            i = i + 1;
                                            continue;
                                        }
                                        else
                                        {
                                            SysUtil.ShowAlert(Constant.m_Product, Settings.Message.m_MailboxNameInvalid);
                                            return;
                                        }

                                    }
                                }
                                else
                                {
                                    SysUtil.ShowAlert(Constant.m_Product, Settings.Message.m_MailboxNameInvalid);
                                    return;
                                }
                            }
                        }
                    }
                }
                // Runs before the form closes and before the Office 365 mailbox dictionary is
                // cleared.
                m_objExportSettings.ExportBtnClicked();
                ExportCanceled = false;

                if (GeneralSettings.m_dictMbName_O365Object.Count > 0)
                {
                    GeneralSettings.m_dictMbName_O365Object.Clear();
                }
            }
            catch (Exception ex)
            {

                m_objLogFile.LogError(CLASS_NAME, "sysBtnExport_Click", ex);
            }

        }

        /// <summary>
        /// Leaves the mapping step. The mapping control is disposed and its stop-validation flag
        /// reset, the main body shown again, and the buttons put back to Next-only. In CSV mode the
        /// shared CSV settings are cleared and the Exchange control switched back to per-mailbox
        /// entry. For EXCHANGE the CSV credential map is also emptied, so the next Next reads the
        /// file afresh.
        /// </summary>
        private void sysBtnBack_Click(object sender, EventArgs e)
        {
            if (ctrlMailboxMapping != null)
            {
                ctrlMailboxMapping.Dispose();
                ctrlMailboxMapping = null;
                Constant.m_boolStopValidation = false;
            }

            sysPanelMainContainer.Visible = true;
            // ctrlMailboxMapping is already null by now, so nothing is removed here by reference.
            sysTblLayPnl_Main.Controls.Remove(ctrlMailboxMapping);

            sysBtnBack.Visible = false;
            sysBtnNext.Visible = true;
            sysBtnExport.Visible = false;

            if (GeneralSettings.m_dictMbName_O365Object.Count > 0)
            {
                GeneralSettings.m_dictMbName_O365Object.Clear();
            }

            if (GeneralSettings.m_strExchUseCSV)
            {
                GeneralSettings.m_strExchUseCSV = false;
                GeneralSettings.m_strExchCSVFilePath = string.Empty;
                if (ctrlExchangeExport != null)
                {
                    ctrlExchangeExport.txtExportToExchangeCSVFile.Text = string.Empty;
                    ctrlExchangeExport.rdoBtnCsv.Checked = false;
                    ctrlExchangeExport.rdoBtnMailbox.Checked = true;
                    ctrlExchangeExport.txtExportToExchangeCSVFile.Enabled = false;
                    ctrlExchangeExport.btnCsvBrowse.Enabled = false;
                }
            }
            if (ExpAs == ExportAs.EXCHANGE)
            {
                if (m_dictMailboxToExchMailbox != null)
                {
                    m_dictMailboxToExchMailbox.Clear();
                }
            }
        }
        #endregion


        #region Show TreeView
        /// <summary>
        /// Shows/Copy pre-created Treeview for selecting export folders
        /// </summary>
        /// <param name="p_FolderTree">TreeView of MailExaminer</param>
        public void ShowFolderSelTreeView(TreeNodeCollection p_FolderTree,ImageList p_ImgLst)
        {
            int nodeIndex = 0;
            if (p_FolderTree != null)
            {
                sysTreeView_ExportList.ImageList = p_ImgLst;
                foreach (TreeNode node in p_FolderTree)
                {
                    try
                    {
                        sysTreeView_ExportList.Nodes.Add((TreeNode)node.Clone());
                        sysTreeView_ExportList.Nodes[nodeIndex].Expand();
                        // nodeIndex is advanced only after a root has been added and expanded, so
                        // it names the node just added.
                        ExpandUptoLevel(sysTreeView_ExportList.Nodes[nodeIndex++], 4);
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError(CLASS_NAME, "ShowFolderSelTreeView", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Expands the first child of tn and recurses into it until level reaches zero or a node
        /// has no children, returning the last node reached. With level 4 from a root, the first
        /// child, that node's first child, and so on are expanded down to the fourth level.
        /// </summary>
        private TreeNode ExpandUptoLevel(TreeNode tn, int level)
        {
            try
            {
                if(level != 0)
                {
                    level--;
                    if (tn.FirstNode != null)
                    {
                        tn.Nodes[0].Expand();
                        return ExpandUptoLevel(tn.FirstNode, level);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "ExpandUptoLevel", ex);
            }
            return tn;
        }


        private void MainForm_Load()
        {
            GalneVan.Tools.SysTreeView.SysTreeView dirsTreeView = new GalneVan.Tools.SysTreeView.SysTreeView();
            try
            {
                // Populate with drive letters the first level for the Tree
                // making sure we test if the drive is actually ready first
                string[] drives = System.Environment.GetLogicalDrives();
                foreach (string dr in drives)
                {
                    System.IO.DriveInfo di = new System.IO.DriveInfo(dr);

                    TreeNode rootNode = new System.Windows.Forms.TreeNode(dr.Substring(0, 1));
                    rootNode.Tag = dr;
                   
                    if (di.IsReady == true)
                    {
                        rootNode.Nodes.Add("...");
                    }

                    dirsTreeView.Nodes.Add((TreeNode)rootNode.Clone());

                }
                dirsTreeView_BeforeExpand(dirsTreeView);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "MainForm_Load", ex);
            }
        }

        private void dirsTreeView_BeforeExpand(TreeView dirsTreeView)
        {
            int drivCounts = dirsTreeView.Nodes.Count;
            int i = 0;

            if (dirsTreeView.Nodes.Count > 0)
            {
               while (drivCounts > 0)
                {
                    if (dirsTreeView.Nodes[i].Text == "E")
                    {
                        string[] dirs = Directory.GetDirectories(dirsTreeView.Nodes[i].Text.ToString() + ":");
                        AddSubNodes(dirsTreeView.Nodes[i], dirs, i);
                    }
                    drivCounts--;
                    i++;
                }
            }
        }

        private static void AddSubNodes(TreeNode tn, string[] dirs, int i)
        {
            foreach (string dir in dirs)
            {
                DirectoryInfo di = new DirectoryInfo(dir);
                TreeNode dirNode = new TreeNode(di.Name, 0, 1);
                try
                {

                    dirNode.Tag = dir;
                    if (di.GetDirectories().Length > 0)
                    {
                        tn.Nodes.Add(dirNode);
                        AddSubNodes(dirNode, Directory.GetDirectories(di.FullName), i);

                    }
                    else
                    {
                        tn.Nodes.Add(dirNode);
                    }

                }
                catch (UnauthorizedAccessException)
                {
                    dirNode.ImageIndex = 12;
                    dirNode.SelectedImageIndex = 12;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "DirectoryLister", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }

            
        }



        /// <summary>
        /// Checking or unchecking a node sets its direct children to the same state. Each of those
        /// assignments raises AfterCheck, which calls this method again, so the whole subtree
        /// follows. Parents are not updated when a child changes.
        /// </summary>
        internal void CheckChildNodes(TreeNode p_TreeNodeObj, bool p_ChkValue)
        {
            try
            {
                if (p_TreeNodeObj == null)
                {
                    m_objLogFile.LogError(CLASS_NAME, "CheckChildNodes", "TreeNode is null");
                    return;
                }
                foreach (TreeNode node in p_TreeNodeObj.Nodes)
                {
                    node.Checked = p_ChkValue;
                }
                string[] splitter = { "\\" };
                // FullPath joins node texts with the tree's path separator, backslash by default.
                // For "Root\A\B\C\D\Mbx\Inbox" the sixth segment, Mbx, is recorded when a node is
                // checked.
                string[] nodeStructure = p_TreeNodeObj.FullPath.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                if (nodeStructure.Length > 5)
                {
                    if (!m_lstMailBoxNames.Contains(nodeStructure[5]) && p_ChkValue != false)
                    {
                        m_lstMailBoxNames.Add(nodeStructure[5]);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "CheckChildNodes", ex);
            }
        }

        private void sysTreeView_ExportList_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Also runs for each change made by CheckChildNodes, which is how a check reaches
            // grandchildren and deeper nodes.
            CheckChildNodes(e.Node, e.Node.Checked);
        }

        /// <summary>
        /// Does nothing until a settings object exists, which happens after Adv. Settings has been
        /// opened or Export clicked. The parameter hides the static ExpAs property within this
        /// method.
        /// </summary>
        public void ReadAllExportSettings(ExportAs ExpAs)
        {
            if (this.m_objExportSettings != null)
            {
                m_objExportSettings.ReadAllExportSettings(ExpAs);
            }
        }

        #endregion

        /// <summary>
        /// Returns a new object each call, filled from the static default PDF settings and the
        /// shared internet-message-header flag; it does not read any values from this form's
        /// controls.
        /// </summary>
        public PDFSettings GetPdfSettings()
        {
            var pdfSettings = new PDFSettings();
            pdfSettings.Bottom_Margin = DefalutPDFSettings.BottomMargin;
            pdfSettings.Left_Margin = DefalutPDFSettings.LeftMargin;
            pdfSettings.Right_Margin = DefalutPDFSettings.RightMargin;
            pdfSettings.Top_Margin = DefalutPDFSettings.TopMargin;

            pdfSettings.Paper_Orientation = DefalutPDFSettings.PaperOrientation;
            pdfSettings.Paper_Size = DefalutPDFSettings.PaperSize;

            pdfSettings.BatesNumbering = DefalutPDFSettings.f_usePDFBatesNumbering;
            pdfSettings.PdfBatesNum = DefalutPDFSettings.f_objPDFBatesNum;
            pdfSettings.MIMEView = GeneralSettings.m_bInternetMessageHeader;
            return pdfSettings;
        }

        #region Duplicate code for Export dialog
        private void ExportOptionView_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void ExportOptionView_KeyDown(object sender, KeyEventArgs e)
        {
            // Any A key press that reaches the form opens the advanced settings dialog as if the
            // button had been clicked; modifier keys are not checked.
            if (e.KeyCode == Keys.A)
            {
                sysBtnAdvSettings_Click(sysBtnAdvSettings, new System.EventArgs());
            }
        }

        /// <summary>
        /// Mirrors the box into the shared setting, in the same way as the other check box
        /// handlers.
        /// </summary>
        private void sysChkBxMaintainFolderHirarchy_CheckedChanged(object sender, EventArgs e)
        {
            if (sysChkBxMaintainFolderHirarchy.Checked)
            {
                GeneralSettings.m_bMaintainFolderHirarchy = true;
            }
            else
            {
                GeneralSettings.m_bMaintainFolderHirarchy = false;
            }
        }

        private void txtbxDestinationPath_MouseEnter(object sender, EventArgs e)
        {
        }

        private void txtbxDestinationPath_MouseLeave(object sender, EventArgs e)
        {
        }


        private void ExportOptionView_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Mirrors the box into the shared setting read when exporting contacts to vCard.
        /// </summary>
        private void sysChkMergeVcard_CheckedChanged(object sender, EventArgs e)
        {
            if (sysChkMergeVcard.Checked)
            {
                GeneralSettings.m_ExportInToSingleVcard = true;
            }
            else
            {
                GeneralSettings.m_ExportInToSingleVcard = false;
            }
        }
        #endregion
    }
}
