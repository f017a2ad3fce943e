/*
 * Turns GDI bitmaps or WPF image sources into Revit ribbon button data. Each builder gives the
 * tooltip and the long description the same text. Where the image is a Bitmap, it first goes
 * through GetIconSource; the resulting image is then rendered twice by Thumbnail, at 32 pixels for
 * the large icon and 16 for the small one. Push buttons are bound to a command class by its full
 * type name and an assembly file path, while pulldown and split buttons carry no command.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Autodesk.Revit.UI;
using System.Drawing;

namespace renrara.Revit.ObjectLibrary.Utility
{
    /// <summary>
    /// Helper class for the creation of Revit Ribbon buttons
    /// </summary>
    public class RevitButtonHelper
    {
        /// <summary>
        /// Resizes an image to the specified size
        /// </summary>
        /// <param name="source"></param>
        /// <param name="size"></param>
        /// <returns>BitmapImage</returns>
        public static ImageSource Thumbnail(ImageSource source, int size)
        {
            // The image is stretched into a square of the given size whatever its aspect ratio, so
            // a 64x32 source drawn at 32 comes out 32x32, with its width halved and its height
            // unchanged.
            Rect rect = new Rect(0, 0, size, size);
            DrawingVisual dv = new DrawingVisual();

            // Disposing the DrawingContext at the end of the using block closes it, so the visual
            // holds the drawn image before it is rendered below.
            using (DrawingContext dc = dv.RenderOpen())
                dc.DrawImage(source, rect);

            // At 96 DPI one device-independent unit is one pixel, so the bitmap is exactly size
            // pixels on each side.
            RenderTargetBitmap target = new RenderTargetBitmap(
                (int)rect.Width, (int)rect.Height, 96, 96,
                PixelFormats.Default);

            target.Render(dv);
            return target;
        }

        /// <summary>
        /// Creates button data
        /// </summary>
        /// <param name="name"></param>
        /// <param name="text"></param>
        /// <param name="function"></param>
        /// <param name="image"></param>
        /// <param name="toolTip"></param>
        /// <returns></returns>
        public static PushButtonData GetButtonData(string name, string text, Type function, System.Drawing.Bitmap image, string toolTip)
        {
            // The command is looked up in the file of the assembly that defines function, by the
            // class's full type name.
            PushButtonData buttonData = new PushButtonData(name, text, function.Assembly.Location, function.FullName);
            buttonData.ToolTip = toolTip;
            buttonData.LongDescription = toolTip;
            ImageSource source = GetIconSource(image);
            buttonData.LargeImage = Thumbnail(source, 32);
            buttonData.Image = Thumbnail(source, 16);
            return buttonData;
        }


        /// <summary>
        /// Creates button data
        /// </summary>
        /// <param name="name"></param>
        /// <param name="text"></param>
        /// <param name="function"></param>
        /// <param name="image"></param>
        /// <param name="toolTip"></param>
        /// <param name="executingAssembly"></param>
        /// <returns></returns>
        public static PushButtonData GetButtonData(string name, string text, Type function, System.Drawing.Bitmap image, string toolTip, Assembly executingAssembly)
        {
            // Here the command is resolved in the given assembly's file rather than in the
            // assembly that defines function; only function's full name is used.
            var path = executingAssembly.Location;

            PushButtonData buttonData = new PushButtonData(name, text, path, function.FullName)
            {
                ToolTip = toolTip,
                LongDescription = toolTip
            };

            ImageSource source = GetIconSource(image);
            buttonData.LargeImage = Thumbnail(source, 32);
            buttonData.Image = Thumbnail(source, 16);
            return buttonData;
        }

        /// <summary>
        /// Takes a WPF image directly, so no GDI conversion is needed before the thumbnails are
        /// made.
        /// </summary>
        public static PushButtonData GetButtonData(string name, string text, Type function, ImageSource image, string toolTip, Assembly executingAssembly)
        {
            var path = executingAssembly.Location;

            PushButtonData buttonData = new PushButtonData(name, text, path, function.FullName)
            {
                ToolTip = toolTip,
                LongDescription = toolTip
            };

            buttonData.LargeImage = Thumbnail(image, 32);
            buttonData.Image = Thumbnail(image, 16);
            return buttonData;
        }

        /// <summary>
        /// Pulldown and split button data take no command, so only the text, tooltip and icons are
        /// set.
        /// </summary>
        public static PulldownButtonData GetPulldownButtonData(string name, string text, Bitmap image, string toolTip, Assembly executingAssembly)
        {
            PulldownButtonData buttonData = new PulldownButtonData(name, text)
            {
                ToolTip = toolTip,
                LongDescription = toolTip
            };
            ImageSource source = GetIconSource(image);
            buttonData.LargeImage = Thumbnail(source, 32);
            buttonData.Image = Thumbnail(source, 16);
            return buttonData;
        }

        public static SplitButtonData GetSplitButtonData(string name, string text, Bitmap image, string toolTip, Assembly executingAssembly)
        {
            SplitButtonData buttonData = new SplitButtonData(name, text)
            {
                ToolTip = toolTip,
                LongDescription = toolTip
            };
            ImageSource source = GetIconSource(image);
            buttonData.LargeImage = Thumbnail(source, 32);
            buttonData.Image = Thumbnail(source, 16);
            return buttonData;
        }


        /// <summary>
        /// Creates bitmap image from bitmap
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns>ImageSource</returns>
        public static ImageSource GetIconSource(Bitmap bmp)
        {
            // GetHbitmap makes a GDI bitmap handle from the Bitmap. Int32Rect.Empty converts the
            // whole bitmap, and IntPtr.Zero supplies no palette.
            return Imaging.CreateBitmapSourceFromHBitmap(
                bmp.GetHbitmap(),
                IntPtr.Zero,
                Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
        }
    }
}
