/*
 * Declares managed counterparts of the Windows imaging COM interfaces, plus the native structures
 * and flag values passed to them. IImagingFactory turns a file path or a byte buffer into an
 * IImage. IImage reports size and info, draws into a device context, or makes a thumbnail.
 * IBitmapImage locks a rectangle of pixels into BitmapData. The enums and BlendFunction only fix
 * the numbers and layouts these native calls expect, so changing their values or field order
 * changes what native code receives.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace SELRIVEX
{
    /// <summary>
    /// Each combined format packs an index in the low byte, bits per pixel shifted into the second
    /// byte, and flag bits from 0x010000 up; for example PixelFormat16bppRGB565 is 6 | 0x1000 |
    /// 0x020000 = 0x021006.
    /// </summary>
    public enum PixelFormatID : int
    {
        PixelFormatIndexed = 0x010000,  // Indexes into a palette
        PixelFormatGDI = 0x020000,    // Is a GDI-supported format
        PixelFormatAlpha = 0x040000,    // Has an alpha component
        PixelFormatPAlpha = 0x080000,    // Pre-multiplied alpha
        PixelFormatExtended = 0x100000,    // Extended color 16 bits/channel
        PixelFormatCanonical = 0x200000,

        /// <summary>
        /// Both names are zero, so they compare equal and cannot be told apart at run time.
        /// </summary>
        PixelFormatUndefined = 0,
        PixelFormatDontCare = 0,

        PixelFormat1bppIndexed = (1 | (1 << 8) | PixelFormatIndexed | PixelFormatGDI),
        PixelFormat4bppIndexed = (2 | (4 << 8) | PixelFormatIndexed | PixelFormatGDI),
        PixelFormat8bppIndexed = (3 | (8 << 8) | PixelFormatIndexed | PixelFormatGDI),
        PixelFormat16bppRGB555 = (5 | (16 << 8) | PixelFormatGDI),
        PixelFormat16bppRGB565 = (6 | (16 << 8) | PixelFormatGDI),
        PixelFormat16bppARGB1555 = (7 | (16 << 8) | PixelFormatAlpha | PixelFormatGDI),
        PixelFormat24bppRGB = (8 | (24 << 8) | PixelFormatGDI),
        PixelFormat32bppRGB = (9 | (32 << 8) | PixelFormatGDI),
        PixelFormat32bppARGB = (10 | (32 << 8) | PixelFormatAlpha | PixelFormatGDI | PixelFormatCanonical),
        PixelFormat32bppPARGB = (11 | (32 << 8) | PixelFormatAlpha | PixelFormatPAlpha | PixelFormatGDI),
        PixelFormat48bppRGB = (12 | (48 << 8) | PixelFormatExtended),
        PixelFormat64bppARGB = (13 | (64 << 8) | PixelFormatAlpha | PixelFormatCanonical | PixelFormatExtended),
        PixelFormat64bppPARGB = (14 | (64 << 8) | PixelFormatAlpha | PixelFormatPAlpha | PixelFormatExtended),
        /// <summary>
        /// Equals 15, one above the highest index used here (14), and has no bit-depth or flag
        /// bits.
        /// </summary>
        PixelFormatMax = 15
    }

    /// <summary>
    /// Fields stay in this order because LockBits fills them by position; Scan0 points at the first
    /// row and Stride is the byte step from one row to the next.
    /// </summary>
    public struct BitmapData
    {
        public uint Width;
        public uint Height;
        public int Stride;
        public PixelFormatID PixelFormat;
        public IntPtr Scan0;
        public IntPtr Reserved;
    }

    /// <summary>
    /// For an IUnknown-based interface, declaration order maps methods to vtable slots, so
    /// inserting, removing or reordering a method sends calls to the wrong native function.
    /// </summary>
    [Guid("327ABDAA-072B-11D3-9D7B-0000F81EF32E")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IBitmapImage
    {
        UInt32 GetSize(out Size size);
        UInt32 GetPixelFormatID(out PixelFormatID pixelFormat);
        /// <summary>
        /// The locked description comes back through the out parameter and must be handed unchanged
        /// to UnlockBits to release the lock.
        /// </summary>
        UInt32 LockBits(ref Rectangle rect,
                        UInt32 flags, PixelFormatID pixelFormat, out BitmapData lockedBitmapData);
        UInt32 UnlockBits(ref BitmapData lockedBitmapData);
        UInt32 GetPalette();
        UInt32 SetPalette();
    }

    [ComImport]
    [Guid("327ABDA9-072B-11D3-9D7B-0000F81EF32E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IImage
    {
        UInt32 GetPhysicalDimension(out Size size);
        UInt32 GetImageInfo(out ImageInfo info);
        UInt32 SetImageFlags(uint flags);
        /// <summary>
        /// The source rectangle is taken as a raw pointer, so IntPtr.Zero can be passed instead of
        /// building a rectangle.
        /// </summary>
        UInt32 Draw(IntPtr hdc, ref Rectangle dstRect, IntPtr srcRect /* Not used */);
        UInt32 PushIntoSink();
        UInt32 GetThumbnail(uint thumbWidth, uint thumbHeight, out IImage thumbImage);
    }

    /// <summary>
    /// The factory that decodes image files and buffers into IImage objects.
    /// </summary>
    [ComImport]
    [Guid("327ABDA7-072B-11D3-9D7B-0000F81EF32E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IImagingFactory
    {
        UInt32 CreateImageFromFile(string filename, out IImage image);
        /// <summary>
        /// The size argument gives how many bytes of the array the factory reads, and disposalFlag
        /// tells it how the buffer is released afterwards.
        /// </summary>
        UInt32 CreateImageFromBuffer(byte[] buffer, uint size, BufferDisposalFlag disposalFlag, out IImage image);
    }

    /// <summary>
    /// Filled by IImage.GetImageInfo.
    /// </summary>
    public struct ImageInfo
    {
        public uint Width;
        public uint Height;
    }



    /// <summary>
    /// Only None is given a value; the rest count up implicitly to 1, 2 and 3.
    /// </summary>
    public enum BufferDisposalFlag : int
    {
        BufferDisposalFlagNone = 0,
        BufferDisposalFlagGlobalFree,
        BufferDisposalFlagCoTaskMemFree,
        BufferDisposalFlagUnmapView
    }

    public enum InterpolationHint
    {
        InterpolationHintDefault = 0,
        InterpolationHintNearestNeighbor,
        InterpolationHintBilinear,
        InterpolationHintAveraging,
        InterpolationHintBicubic
    }

    /// <summary>
    /// Byte-based, like the three enums below, so a member casts straight into the matching byte
    /// field of BlendFunction; Opaque gives a constant alpha of 255.
    /// </summary>
    public enum SourceConstantAlpha : byte
    {
        Transparent = 0,
        Opaque = 255
    }

    public enum AlphaFormat : byte
    {
        AC_SRC_ALPHA = 0x01
    }

    public enum BlendOperation : byte
    {
        AC_SRC_OVER = 0x00
    }

    public enum BlendFlags : byte
    {
        Zero = 0
    }

    /// <summary>
    /// Four bytes in this order, e.g. BlendOp = (byte)BlendOperation.AC_SRC_OVER, BlendFlags = 0,
    /// SourceConstantAlpha = 255 and AlphaFormat = (byte)AlphaFormat.AC_SRC_ALPHA to use the
    /// source's per-pixel alpha.
    /// </summary>
    public struct BlendFunction
    {
        public byte BlendOp;
        public byte BlendFlags;
        public byte SourceConstantAlpha;
        public byte AlphaFormat;
    }



}
