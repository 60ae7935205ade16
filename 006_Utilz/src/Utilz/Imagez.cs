/*
 * Static bitmap helpers that copy a pixel region from one bitmap into another, scaled to the
 * target rectangle, and make thumbnails.
 */
using System;
using System.Drawing;

namespace Utilz
{


    public static class Imagez
    {

        public static void CopyRegionIntoImage(Bitmap srcBitmap, Rectangle srcRegion, ref Bitmap destBitmap, Rectangle destRegion)
        {
            using (Graphics grD = Graphics.FromImage(destBitmap))
            {
                grD.DrawImage(srcBitmap, destRegion, srcRegion, GraphicsUnit.Pixel);
            }
        }


        private static bool ThumbnailCallback() { return false; }

        public static Image GetThumb(Bitmap myBitmap, int imgWidth, int imgHeight)
        {

            // Returning false means thumbnail creation is never aborted; the callback data pointer
            // must be zero.
            Image.GetThumbnailImageAbort ExtraDev_Callback = ThumbnailCallback;
            return myBitmap.GetThumbnailImage(imgWidth, imgHeight, ExtraDev_Callback, (IntPtr)0);

        }
    }

}
