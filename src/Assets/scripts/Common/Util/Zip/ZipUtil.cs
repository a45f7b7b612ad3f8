/*
 * Converts between raw bytes and zlib-format data using SharpZipLib. CompressIt deflates a byte
 * array, or a string's UTF-8 bytes. Uncompress inflates such data back, and Uncompress2Str decodes
 * the result as UTF-8, so the two sides round-trip.
 */
using UnityEngine;
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System.Text;
using ICSharpCode.SharpZipLib.Zip.Compression;


public class ZipUtil
{
    public ZipUtil()
    {
    }

    public static string Uncompress2Str(byte[] input)
    {
        input = Uncompress(input);
        // A failed inflate and empty output both give null rather than an empty string.
        if (input != null && input.Length > 0)
        {
            return Encoding.UTF8.GetString(input);
        }
        return null;
    }

    public static byte[] Uncompress(byte[] original)
    {
        // Stays null if any step throws, and the exception is logged.
        byte[] rst = null;
        try
        {
            // A null original throws in the MemoryStream constructor and ends up as a null result.
            using (MemoryStream input = new MemoryStream(original))
            {
                Inflater iter = new Inflater();
                using (ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream inputStream = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream(input, iter))
                {
                    using (MemoryStream output = new MemoryStream())
                    {
                        byte[] buff = new byte[inputStream.Available];
                        int bi = 0;
                        while (true)
                        {
                            // Copies one byte at a time until the stream reports the end with -1.
                            bi = inputStream.ReadByte();
                            if (bi != -1)
                            {
                                output.WriteByte((byte)bi);
                            }
                            else
                            {
                                break;
                            }
                        }
                        rst = output.ToArray();
                    }
                }
            }

        }
        catch (Exception ex)
        {
            Logcat.LogException(ex);
        }
        return rst;
    }

    public static byte[] CompressIt(string input)
    {
        // A null input throws ArgumentNullException from GetBytes, which is not caught here.
        return CompressIt(Encoding.UTF8.GetBytes(input));
    }

    public static byte[] CompressIt(byte[] input)
    {
        Deflater sdef = new Deflater();

        byte[] ret = null;
        using (MemoryStream ms = new MemoryStream())
        {
            using (DeflaterOutputStream stream = new DeflaterOutputStream(ms, sdef))
            {
                // Keeps ms open when the deflater stream is disposed, so ToArray below still
                // works.
                stream.IsStreamOwner = false;
                stream.Write(input, 0, input.Length);
                stream.Flush();
                // Finish writes the remaining compressed data and the stream trailer; without it
                // the output would be incomplete.
                stream.Finish();
            }
            ret = ms.ToArray();
        }

        return ret;
    }
}
