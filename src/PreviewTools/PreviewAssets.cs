/*
 * Holds process-wide flags, names and shared helper objects for the mail preview, and turns the
 * built-in no-preview resource image into a cached byte array. GetNoPreviewBytes fills its cache
 * on first use through imageToByteArray. That method saves an image in its own raw format when it
 * is one of eight known formats, and otherwise in the format the caller passes. Failures in that
 * conversion and in the bitness check go to the shared ExceptionLogger under LogCategory, and the
 * methods then return null or false.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Logger;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Imaging;
using System.Drawing;
using Runtime = System.Runtime.CompilerServices;
using DS = System.Diagnostics;



namespace PreviewTools
{
    internal static class PreviewAssets
    {
        internal static bool IsEnabled = true;

        internal static string LogCategory = "MessageClass";


        internal static string ToolsName = "SysTools";

        internal static string DisplayName = "Mail Preview";

        internal static bool IsReady = true;

        public static PreviewHandler Handler = new PreviewHandler();
        public static ExceptionLogger ExceptionLogger = new ExceptionLogger("");

        private static byte[] noPreviewBytes = null;
        [Runtime.MethodImpl(Runtime.MethodImplOptions.NoInlining)]
        internal static byte[] GetNoPreviewBytes()
        {
            // Later calls reuse the stored array; if conversion returned null, the field stays
            // null and the next call tries the conversion again.
            if (noPreviewBytes == null)
            {
                noPreviewBytes = imageToByteArray(SelriVel.UI.MailPreview.Properties.Resources.no_preview_available, ImageFormat.Png);
            }
            return noPreviewBytes;
        }

        /// <summary>
        /// Built from the folder of the running assembly, so C:\App\bin gives
        /// C:\App\bin\Images\NoPreviewAvailable.gif.
        /// </summary>
        internal static string NoPreviewImagePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Images\\NoPreviewAvailable.gif";
        [Runtime.MethodImpl(Runtime.MethodImplOptions.NoInlining)]
        private static byte[] imageToByteArray(System.Drawing.Image imageIn, ImageFormat DefaultFormat)
        {
            byte[] returnByte;

            try
            {

                // A null image yields null without logging anything.
                if (imageIn != null)
                {

                    MemoryStream mStream = new MemoryStream();

                    // RawFormat is compared with Equals against each known format so the bytes
                    // keep the source encoding; an image whose raw format matches none of them,
                    // such as an in-memory bitmap, is saved with DefaultFormat.
                    if (imageIn.RawFormat.Equals(ImageFormat.Bmp))
                        imageIn.Save(mStream, System.Drawing.Imaging.ImageFormat.Bmp);
                    else if (imageIn.RawFormat.Equals(ImageFormat.Emf))
                        imageIn.Save(mStream, System.Drawing.Imaging.ImageFormat.Emf);
                    else if (imageIn.RawFormat.Equals(ImageFormat.Exif))
                        imageIn.Save(mStream, System.Drawing.Imaging.ImageFormat.Exif);
                    else if (imageIn.RawFormat.Equals(ImageFormat.Gif))
                        imageIn.Save(mStream, System.Drawing.Imaging.ImageFormat.Gif);
                    else if (imageIn.RawFormat.Equals(ImageFormat.Icon))
                        imageIn.Save(mStream, System.Drawing.Imaging.ImageFormat.Icon);
                    else if (imageIn.RawFormat.Equals(ImageFormat.Jpeg))
                        imageIn.Save(mStream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    else if (imageIn.RawFormat.Equals(ImageFormat.Png))
                        imageIn.Save(mStream, System.Drawing.Imaging.ImageFormat.Png);
                    else if (imageIn.RawFormat.Equals(ImageFormat.Tiff))
                        imageIn.Save(mStream, System.Drawing.Imaging.ImageFormat.Tiff);
                    else
                        imageIn.Save(mStream, DefaultFormat);

                    returnByte = mStream.ToArray();


                }
                else
                    returnByte = null;
            }
            catch (Exception ex)
            {
                // A save failure is logged and handed back as null rather than thrown to the
                // caller.
                ExceptionLogger.LogError(LogCategory, "imageToByteArray", ex);
                returnByte = null;
            }

            return returnByte;

        }

        [Runtime.MethodImpl(Runtime.MethodImplOptions.NoInlining)]
        internal static bool Is64BitProcess()
        {

            bool retVal = false;

            try
            {
                // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so any size other
                // than 4 counts as 64-bit.
                if (IntPtr.Size == 4) retVal = false;
                else retVal = true;
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError(LogCategory, "Is64BitProcess", ex);

            }

            return retVal;
        }
    }
}
