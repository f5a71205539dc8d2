// Stand-in for the Windows CE imaging factory (the native COM class behind IImagingFactory), which
// exists only on the device. It decodes images with System.Drawing and draws them, alpha included,
// into the device context that AlphaImage hands it.
using System;
using System.Drawing;
using System.IO;

namespace SELRIVEX
{
    public class ImagingFactory : IImagingFactory
    {
        public uint CreateImageFromFile(string filename, out IImage image)
        {
            image = new DecodedImage(new Bitmap(filename));
            return 0;
        }

        public uint CreateImageFromBuffer(byte[] buffer, uint size, BufferDisposalFlag disposalFlag, out IImage image)
        {
            image = new DecodedImage(new Bitmap(new MemoryStream(buffer, 0, (int)size)));
            return 0;
        }

        private class DecodedImage : IImage
        {
            private const uint E_NOTIMPL = 0x80004001;
            private readonly Bitmap bitmap;

            public DecodedImage(Bitmap bitmap)
            {
                this.bitmap = bitmap;
            }

            public uint GetImageInfo(out ImageInfo info)
            {
                info = new ImageInfo { Width = (uint)bitmap.Width, Height = (uint)bitmap.Height };
                return 0;
            }

            public uint Draw(IntPtr hdc, ref Rectangle dstRect, IntPtr srcRect)
            {
                // dstRect holds left, top, right and bottom.
                using (Graphics g = Graphics.FromHdc(hdc))
                    g.DrawImage(bitmap, new Rectangle(dstRect.X, dstRect.Y, dstRect.Width - dstRect.X, dstRect.Height - dstRect.Y));
                return 0;
            }

            public uint GetPhysicalDimension(out Size size) { size = Size.Empty; return E_NOTIMPL; }
            public uint SetImageFlags(uint flags) { return E_NOTIMPL; }
            public uint PushIntoSink() { return E_NOTIMPL; }
            public uint GetThumbnail(uint thumbWidth, uint thumbHeight, out IImage thumbImage) { thumbImage = null; return E_NOTIMPL; }
        }
    }
}
