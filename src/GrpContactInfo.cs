using System.Net.Mail;
using System.Windows.Forms;

/// <summary>
/// A contact information object
/// </summary>
public class GrpContactInfo
{
    /// <summary>
    /// Plain fields with no validation; each may be null until assigned.
    /// </summary>
    public string key;
    public string name;
    public string nickName;
    public string description;
}
