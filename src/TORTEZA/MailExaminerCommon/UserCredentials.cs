namespace TORTEZA.MailExaminerCommon
{
    /// <summary>
    /// User name and password of a destination mailbox, as a mapping CSV gives them.
    /// </summary>
    public class UserCredentials
    {
        public string UserName;
        public string UserPass;
    }
}
