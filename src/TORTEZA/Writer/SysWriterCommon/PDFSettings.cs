using System;

namespace TORTEZA.Writer.SysWriterCommon
{
    /// <summary>
    /// Page and numbering settings handed to the PDF writer.
    /// </summary>
    [Serializable()]
    public class PDFSettings
    {
        public string Paper_Size;
        public string Paper_Orientation;
        public string Top_Margin;
        public string Bottom_Margin;
        public string Left_Margin;
        public string Right_Margin;
        public bool BatesNumbering;
        public PdfBatesNum PdfBatesNum;
        public bool MIMEView;
    }

    /// <summary>
    /// Bates numbering of PDF pages and attachments.
    /// </summary>
    [Serializable()]
    public class PdfBatesNum
    {
    }
}
