// Stand-in for the directory service client that checks mailboxes against Office 365 and Active
// Directory. That service is a sign-in service and is not here, so this class asks no server: it
// answers from its input alone.
using System.Net.Mail;

namespace TORTEZA.ADExchangeManager
{
    public class ADOperations
    {
        /// <summary>
        /// True for a well-formed e-mail address when an admin name and password are given.
        /// </summary>
        public bool ValidateOffice365EmailID(string p_strEmailID, string p_strAdminUser, string p_strAdminPassword, bool p_bSearchInSubdomain)
        {
            if (string.IsNullOrEmpty(p_strEmailID) || string.IsNullOrEmpty(p_strAdminUser) || string.IsNullOrEmpty(p_strAdminPassword))
            {
                return false;
            }
            try
            {
                return new MailAddress(p_strEmailID).Address == p_strEmailID;
            }
            catch (System.FormatException)
            {
                return false;
            }
        }
    }
}
