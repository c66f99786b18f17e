/*
 * Holds an address book in memory. PersonalAddressBook exposes three settable dictionaries:
 * individual entries keyed by integer, and distribution lists and contact lists keyed by string.
 * Its own code never creates them, so they stay null until a caller assigns them.
 * AddressBookListClass describes one contact list, keeping its members in an integer-keyed
 * dictionary built in the constructor, plus naming fields and a stored total.
 */
using TORTEZA.SysMessagingItems;
using System;
using System.Collections.Generic;

namespace MorkReader
{
    public class PersonalAddressBook
    {
        #region Fields

        private Dictionary<string, DistListItem> _distList;
        private Dictionary<int, AddressBookFields> _addressBook;
        private Dictionary<string, AddressBookListClass> _contactLists;

        #endregion

        #region Properties

        public Dictionary<string, DistListItem> DistributionListDictionary
        {
            get { return _distList; }
            set { _distList = value; }
        }

        public Dictionary<int, AddressBookFields> AddressBook
        {
            get { return _addressBook; }
            set { _addressBook = value; }
        }

        public Dictionary<string, AddressBookListClass> ContactListDictionary
        {
            get { return _contactLists; }
            set { _contactLists = value; }
        }
        #endregion
    }

    public class AddressBookListClass
    {
        #region Fields

        //Set to ushort.  We dont expect a e-mail list would have
        //over 65,000 entries.
        private ushort _count;
        private Dictionary<int,AddressBookFields> _addressBookIds;
        private string _name;
        private string _lowerCaseName;
        private string _nickName;
        private string _description;


        #endregion

        #region Properties
        
        public string Name
        {
            get { return _name;}
            set { _name = value; }
        }
        public string LowerCaseName
        {
            get { return _lowerCaseName; }
            set { _lowerCaseName  = value; }
        }
        public string ListTotalAddress
        {
            get { return _count.ToString(); }
            // Text that does not parse as a ushort, such as "70000", "abc" or null, sets the
            // stored total to 0 instead of throwing, while "12" stores 12.
            set { try { _count = ushort.Parse(value); } catch(Exception){_count=0;} }
        }
        public string NickName
        {
            get { return _nickName; }
            set { _nickName = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public AddressBookFields this[int index]
        {
            // Reading an index that is not in the list throws KeyNotFoundException.
            get { return _addressBookIds[index]; }
            set
            {
                // Assigning to an index already present replaces that member, and a new index adds
                // one.
                try { _addressBookIds[index] = value; }
                catch (Exception) { _addressBookIds.Add(index,value); }
            }
            
        }
        public int Count
        {
            // Counts the members actually held, independently of ListTotalAddress, which reports
            // only the value last set there.
            get { return _addressBookIds.Count; }
        }
        public Dictionary<int, AddressBookFields> AddressBookList
        {
            // Returns the live dictionary, so changes made through it also show in the indexer and
            // Count.
            get { return _addressBookIds; }
        }
        #endregion

        #region Constructors

        public AddressBookListClass()
        {
            _addressBookIds = new Dictionary<int, AddressBookFields>();
        }

        #endregion
    }
    
}
