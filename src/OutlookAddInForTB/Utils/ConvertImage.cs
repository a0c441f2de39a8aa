using System;
using System.IO;
using System.Drawing;
using stdole;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace OutlookAddInForTB.Utils
{
    /// <summary>
    /// Derives from AxHost only to reach its protected static GetIPictureDispFromPicture, which
    /// Office menus need for icons.
    /// </summary>
    public sealed class ConvertImage : AxHost
    {

        #region Constructors

        // Prevents the class from being created.
        private ConvertImage() : base(null) { }

        #endregion


        /// <summary>
        /// Converts an Image object to IPictureDisp
        /// </summary>
        /// <param name="image">Image object</param>
        /// <returns>IPictureDisp object</returns>
        private static IPictureDisp Convert(Image image)
        {
            return (IPictureDisp)AxHost.GetIPictureDispFromPicture(image);
        }

        /// <summary>
        /// Convert to IPictureDispObject
        /// </summary>
        /// <param name="icon">Icon Object</param>
        /// <returns>IPictureDisp object</returns>
        public static IPictureDisp GetImage(Icon icon)
        {
            // Adding the icon to an ImageList yields an Image at the list's image size, which
            // GetIPictureDispFromPicture accepts where an Icon is not.
            using (ImageList imageList = new ImageList())
            {
                imageList.Images.Add(icon);
                return Convert(imageList.Images[0]);
            }
        }

        /// <summary>
        /// Convert to IPictureDispObject
        /// </summary>
        /// <param name="resourceImage">Bitmap Object</param>
        public static IPictureDisp GetImage(Bitmap resourceImage)
        {
            IPictureDisp image = null;
            Stream ms = null;
            try
            {
                ms = new MemoryStream();
                // Round-trips through PNG so the picture passed on is decoded afresh from the
                // stream.
                resourceImage.Save(ms, ImageFormat.Png);
                using (Image img = Image.FromStream(ms))
                {
                    image = Convert(img);
                }
            }
            catch (Exception ex)
            {
                // On failure the error is logged and null is returned, so callers must handle a
                // missing image.
                TBOutlookAddInErrors.WriteToLog(ex);
            }
            finally
            {
                // Image.FromStream expects its stream to stay open for the image's lifetime; this
                // stream is closed once the conversion returns.
                if (ms != null)
                    ms.Close();
            }
            return image;
        }
    }
}
