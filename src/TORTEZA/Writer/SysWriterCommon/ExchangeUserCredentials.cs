namespace TORTEZA.Writer.SysWriterCommon
{
    /// <summary>
    /// Where and as whom an export to Exchange or Office 365 signs in.
    /// </summary>
    public class ExchangeUserCredentials
    {
        public Credentials UserAdmin;
        public string ExchangeServerIP;
        public string ExchangeActDirIP;
    }

    /// <summary>
    /// A user name with its password.
    /// </summary>
    public class Credentials
    {
        public string UserName;
        public string Password;

        public Credentials(string p_strUserName, string p_strPassword)
        {
            UserName = p_strUserName;
            Password = p_strPassword;
        }
    }
}
