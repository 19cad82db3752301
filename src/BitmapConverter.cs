/*
 * Turns an image into an ESC/POS raster print command string. An image or image file is scaled by
 * nearest neighbour to the set width and reduced to one bit per pixel by a luminance threshold.
 * The result is stored in a MonoBitmap as a row-major BitArray. EncodeRaster then walks that array
 * in bands 24 rows high and packs each column of a band into three bytes for the printer's 24-dot
 * bit-image mode.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;

internal sealed class BitmapConverter
{
    /// <summary>
    /// Target width in printer dots; images are scaled so their width becomes this value, with the
    /// height keeping the aspect ratio.
    /// </summary>
    private double width = 300.0;

    public BitmapConverter()
    {
    }

    public void SetWidth(double value)
    {
        this.width = value;
    }

    public string ConvertFile(string path)
    {
        string result;
        if (!File.Exists(path))
        {
            // A missing file yields null rather than an exception.
            result = null;
        }
        else
        {
            MonoBitmap mono = this.LoadMonoBitmap(path);
            result = this.EncodeRaster(mono);
        }
        return result;
    }

    public string ConvertImage(Image image)
    {
        string result;
        if (image == null)
        {
            result = null;
        }
        else
        {
            MonoBitmap mono = this.ToMonoBitmap(image);
            result = this.EncodeRaster(mono);
        }
        return result;
    }

    public string EncodeRaster(MonoBitmap mono)
    {
        BitArray blackPoints = mono.GetDots();
        // Only the two lowest bytes are sent, as the nL and nH column count; on a little-endian
        // machine a width of 300 gives 44 and 1.
        byte[] bytes = BitConverter.GetBytes(mono.GetWidth());
        int offset = 0;
        MemoryStream memoryStream = new MemoryStream();
        BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
        // ESC @ resets the printer, then ESC 3 24 sets line spacing to 24 dots so each band's line
        // feed moves exactly one band height.
        binaryWriter.Write('\u001b');
        binaryWriter.Write('@');
        binaryWriter.Write('\u001b');
        binaryWriter.Write('3');
        binaryWriter.Write((byte)24);
        while (offset < mono.GetHeight())
        {
            binaryWriter.Write('\u001b');
            binaryWriter.Write('*');
            // ESC * with mode 33 selects 24-dot double-density bit image, which takes three bytes
            // per column.
            binaryWriter.Write((byte)33);
            binaryWriter.Write(bytes[0]);
            binaryWriter.Write(bytes[1]);
            for (int i = 0; i < mono.GetWidth(); i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    byte b = 0;
                    for (int k = 0; k < 8; k++)
                    {
                        // Because offset is a multiple of 24, this is the bit at row offset + 8j +
                        // k and column i; for offset 24, j 1 and k 2 the row is 34. Rows past the
                        // image height fall outside the array and print white, which pads the last
                        // band.
                        int index = ((offset / 8 + j) * 8 + k) * mono.GetWidth() + i;
                        bool black = false;
                        if (index < blackPoints.Length)
                        {
                            black = blackPoints[index];
                        }
                        // The top dot of each 8-dot group goes into the most significant bit.
                        b |= (byte)((black ? 1 : 0) << 7 - k);
                    }
                    binaryWriter.Write(b);
                }
            }
            offset += 24;
            binaryWriter.Write('\n');
        }
        // ESC 3 30 leaves line spacing at 30 dots for the text that follows.
        binaryWriter.Write('\u001b');
        binaryWriter.Write('3');
        binaryWriter.Write((byte)30);
        binaryWriter.Flush();
        byte[] array = memoryStream.ToArray();
        // ISO-8859-1 maps every byte to the char of the same code, so the raster bytes pass unchanged.
        return Encoding.GetEncoding(28591).GetString(array);
    }

    public MonoBitmap ToMonoBitmap(Image image)
    {
        // Works on a copy, so the caller keeps and disposes its own image.
        Bitmap bitmap = new Bitmap(image);
        MonoBitmap result;
        try
        {
            MonoBitmap mono = new MonoBitmap();
            int threshold = 127;
            int index = 0;
            // Nearest-neighbour scaling: with width 300 and a source 600 pixels wide the scale is
            // 0.5, and output pixel j reads source column 2j.
            double scale = this.width / bitmap.Width;
            int scaledHeight = (int)(bitmap.Height * scale);
            int scaledWidth = (int)(bitmap.Width * scale);
            BitArray bitArray = new BitArray(scaledWidth * scaledHeight);
            for (int i = 0; i < scaledHeight; i++)
            {
                for (int j = 0; j < scaledWidth; j++)
                {
                    int x = (int)(j / scale);
                    int y = (int)(i / scale);
                    Color pixel = bitmap.GetPixel(x, y);
                    // Weighted luminance; values below 127 become black dots, stored row by row to
                    // match EncodeRaster's row * width + column indexing.
                    int gray = (int)(pixel.R * 0.3 + pixel.G * 0.59 + pixel.B * 0.11);
                    bitArray[index] = (gray < threshold);
                    index++;
                }
            }
            mono.SetDots(bitArray);
            mono.SetHeight(scaledHeight);
            mono.SetWidth(scaledWidth);
            result = mono;
        }
        finally
        {
            if (bitmap != null)
            {
                bitmap.Dispose();
            }
        }
        return result;
    }

    public MonoBitmap LoadMonoBitmap(string path)
    {
        // Same conversion as ToMonoBitmap, but reading the image from a file; an unreadable or
        // non-image file throws.
        Bitmap bitmap = (Bitmap)Bitmap.FromFile(path);
        MonoBitmap result;
        try
        {
            MonoBitmap mono = new MonoBitmap();
            int threshold = 127;
            int index = 0;
            double scale = this.width / bitmap.Width;
            int scaledHeight = (int)(bitmap.Height * scale);
            int scaledWidth = (int)(bitmap.Width * scale);
            BitArray bitArray = new BitArray(scaledWidth * scaledHeight);
            for (int i = 0; i < scaledHeight; i++)
            {
                for (int j = 0; j < scaledWidth; j++)
                {
                    int x = (int)(j / scale);
                    int y = (int)(i / scale);
                    Color pixel = bitmap.GetPixel(x, y);
                    int gray = (int)(pixel.R * 0.3 + pixel.G * 0.59 + pixel.B * 0.11);
                    bitArray[index] = (gray < threshold);
                    index++;
                }
            }
            mono.SetDots(bitArray);
            mono.SetHeight(scaledHeight);
            mono.SetWidth(scaledWidth);
            result = mono;
        }
        finally
        {
            if (bitmap != null)
            {
                bitmap.Dispose();
            }
        }
        return result;
    }
}
