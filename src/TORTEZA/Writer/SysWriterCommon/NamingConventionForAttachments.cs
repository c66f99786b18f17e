/*
 * Holds serializable attachment-naming settings: a convention type alongside an untyped property
 * list and a PdfBatesNum.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;

namespace TORTEZA.Writer.SysWriterCommon
{
    #region Common data structures
    /// <summary>
    /// Data structure to hold the attachment naming convention 
    /// </summary>
    [Serializable()]
    public class NamingConventionForAttachments
    {
        public NamingConventionType NamingConvntnType;
        public ArrayList AttachmentNamingConventionProperties;
        public PdfBatesNum AttachmentBatesNum;

        /// <summary>
        /// The default is NONE with both other members null, so readers must check for null before
        /// using either.
        /// </summary>
        public NamingConventionForAttachments()
        {
            NamingConvntnType = NamingConventionType.NONE;
            AttachmentNamingConventionProperties = null;
            AttachmentBatesNum = null;
        }
    }
    /// <summary>
    /// Values are explicit, so stored or serialized integers keep their meaning if members are
    /// reordered.
    /// </summary>
    public enum NamingConventionType
    {
        NONE = 0,
        PROPERTY_BASED = 1,
        BATESNUMBER = 2
    }
    #endregion
}
