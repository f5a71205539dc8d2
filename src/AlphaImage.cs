using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;

namespace SELRIVEX {
    /// <summary>
    /// Used to Alpha Blend PNG Files
    /// </summary>
    public sealed class AlphaImage  {
	    private IImage _image;
        /// <summary>
        /// Cached once in SetImage, so reading Size never needs a native call.
        /// </summary>
        private Size _size;

        #region Methods

        /// <summary>
	    /// Creates AlphaImage wrapper class around an IImage image provided from
	    /// native Windows Mobile IImagingFactory.
	    /// This duplicates the creation of an Image object, but using native
	    /// Imaging classes so we can alpha blend PNG files.
	    /// </summary>
	    /// <param name="path">File path to image to be loaded.</param>
	    /// <returns>New AlphaImage wrapping around native IImage object.</returns>
	    public static AlphaImage CreateFromFile(string path) {
            AlphaImage alphaImage = new AlphaImage();
            alphaImage.SetImage(CreateIImageFromFile(path));
            return alphaImage;
        }

        /// <summary>
        /// Creates AlphaImage wrapper class around an IImage image provided from
        /// native Windows Mobile IImagingFactory.
        /// This duplicates the creation of an Image object, but using native
        /// Imaging classes so we can alpha blend PNG files.
        /// </summary>
        /// <param name="assembly">Assembly containing resource with image.</param>
        /// <param name="resourceName">File resource name to be loaded.</param>
        /// <returns>New AlphaImage wrapping around native IImage object.</returns>
        public static AlphaImage CreateFromAssemblyResource(Assembly assembly, string resourceName) {
            AlphaImage alphaImage = new AlphaImage();
            alphaImage.SetImage(CreateIImageFromAssemblyResource(assembly, resourceName));
            return alphaImage;
        }    

        /// <summary>
        /// Sets native image in this AlphaImage object and refreshes size.
        /// </summary>
        /// <param name="image">IImage to assign to this AlphaImage object.</param>
        private void SetImage(IImage image) {
            _image = image;
            ImageInfo imageInfo;
            _image.GetImageInfo(out imageInfo);
            // The native width and height are unsigned and are cast to int for Size.
            _size = new Size((int)imageInfo.Width, (int)imageInfo.Height);
        }

        /// <summary>
        /// Create a new IImagingFactory native object.
        /// </summary>
        /// <returns>IImagingFactory object</returns>
        private static IImagingFactory CreateIImagingFactory() {
            // Every call creates a new factory instance.
            return new ImagingFactory();
        }
        
        /// <summary>
        /// Create a new IImage object with a new IImaging Factory from a local file.
        /// </summary>
        /// <param name="path">Path to image file.</param>
        /// <returns>Native IImage object pointing to file.</returns>
        private static IImage CreateIImageFromFile(string path) {
            IImagingFactory factory = CreateIImagingFactory();
            IImage image;
            factory.CreateImageFromFile(path, out image);

            return image;
        }

        /// <summary>
        /// Creates new IImage object with a new IImaging Factory from a file
        /// in a given assembly.
        /// </summary>
        /// <param name="assembly">Assembly that resource resides in.</param>
        /// <param name="resourceName">Resource name for image file.</param>
        /// <returns>Native IImage object containing image.</returns>
        private static IImage CreateIImageFromAssemblyResource(Assembly assembly, string resourceName) {
            IImagingFactory factory = CreateIImagingFactory();
            IImage image;
            
            // get image from assembly as stream,
            // copy the stream's buffer to a byte buffer
            // and create image using the CreateImageFromBuffer method.
            // A missing resource gives null, which fails here. GetBuffer returns the whole backing
            // array, which can be longer than the data, so Length is passed as the real size.
            MemoryStream asStream = new MemoryStream();
            assembly.GetManifestResourceStream(resourceName).CopyTo(asStream);
            byte[] imgBuffer = asStream.GetBuffer();
            // BufferDisposalFlagNone tells the factory not to free the buffer, because it is a
            // managed array.
            factory.CreateImageFromBuffer(imgBuffer, (uint)asStream.Length, BufferDisposalFlag.BufferDisposalFlagNone, out image);
            
            return image;
        }

        /// <summary>
        /// Draw the AlphaImage on the given surface
        /// </summary>
        /// <param name="surface">Draw surface ie. Control or OffScreen graphic to be drawn on</param>
        /// <param name="destination">bounding rectangle for AlphaImage to fill in</param>
        public void Draw(Graphics surface, Rectangle destination) {
            // get device content from GDI surface and draw image on it. What is still pending on
            // surface is flushed first, or it may be painted over the image afterwards.
            surface.Flush();
            IntPtr hdc = surface.GetHdc();
            // The Width and Height of destination are read as the right and bottom edges, not as
            // sizes. No other drawing may go through surface until its hdc is released.
            _image.Draw(hdc, ref destination, IntPtr.Zero);
            // Must pair with GetHdc, because the Graphics stays locked for managed drawing until
            // it is released.
            surface.ReleaseHdc(hdc);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Size of the AlphaImage
        /// </summary>
        public Size Size {
            get { return _size; }
        }

        #endregion
    }
}
