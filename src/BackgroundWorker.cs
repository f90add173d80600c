/*
 * Packs a string into Base64 text that holds a four-byte length prefix followed by GZip-compressed
 * UTF-8 bytes, and unpacks such text back into the string; UnZip reads only the layout that Zip
 * writes. The file also holds plain data records: a market index row parsed from seven text
 * columns, a static string-to-string map, and a symbol paired with a quantity. The static map is
 * the only state the classes share.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Compression ;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Web;
using System.Data;
using Microsoft.Win32;
using C1.Win.C1Chart;
using C1.Win.C1FlexGrid;


namespace Selvaria
{
    class CompressString
    {
        public static string Zip(string value)
        {
            //Transform string into byte[]  
            byte[] byteArray = Encoding.UTF8.GetBytes(value);

            //Prepare for compress
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // The third argument leaves ms open after the GZip stream is disposed, and disposing
            // flushes the final compressed block, so ms is read only after the using block ends.
            using (System.IO.Compression.GZipStream gzip = new System.IO.Compression.GZipStream(ms,
                System.IO.Compression.CompressionMode.Compress, true))
            {
                //Compress
                gzip.Write(byteArray, 0, byteArray.Length);
            }

            //Read back the compressed bytes
            ms.Position = 0;
            byte[] compressed = new byte[ms.Length];
            ms.Read(compressed, 0, compressed.Length);

            //Prefix the compressed data with the original length
            byte[] zipBuffer = new byte[compressed.Length + 4];
            Buffer.BlockCopy(compressed, 0, zipBuffer, 4, compressed.Length);
            // The first four bytes hold the uncompressed UTF-8 byte count, not the character
            // count, in BitConverter's byte order; for "héllo" that is 6.
            Buffer.BlockCopy(BitConverter.GetBytes(byteArray.Length), 0, zipBuffer, 0, 4);
            return Convert.ToBase64String(zipBuffer);
        }

        public static string UnZip(string compressedText)
        {

            byte[] zipBuffer = Convert.FromBase64String(compressedText);
            //Read the original length stored in front of the compressed data
            using (MemoryStream ms = new MemoryStream())
            {
                // This prefix alone sizes the output buffer; if the data inflates to fewer bytes,
                // the remaining bytes stay zero and decode as NUL characters.
                int dataLength = BitConverter.ToInt32(zipBuffer, 0);
                ms.Write(zipBuffer, 4, zipBuffer.Length - 4);

                byte[] buffer = new byte[dataLength];

                ms.Position = 0;
                using (GZipStream gzip = new GZipStream(ms, CompressionMode.Decompress))
                {
                    // One Read may return fewer bytes than asked; read on until the buffer is full.
                    int n = 0, got;
                    while (n < buffer.Length && (got = gzip.Read(buffer, n, buffer.Length - n)) > 0)
                    {
                        n += got;
                    }
                }

                //Transform byte[] unzip data to string
                return Encoding.UTF8.GetString(buffer);
            }
        }
    }

    
    public class IndexData
    {
        public string Symbol;
        public double Current;
        public double Change ;
        public double Previous;
        public double Value;
        public double Volume;
        public double High;
        public double Low;
        
        /// <summary>
        /// Expects at least seven columns in the order symbol, current, volume, value, high, low,
        /// change; a shorter array throws. A column that fails to parse leaves its field at 0.
        /// </summary>
        public IndexData(string[] col)
        {
            Symbol = col[0];
            double.TryParse(col[1], out Current);
            double.TryParse(col[2], out Volume);
            double.TryParse(col[3], out Value);
            double.TryParse(col[4], out High);
            double.TryParse(col[5], out Low);
            double.TryParse(col[6], out Change);
            // Previous is derived, not read: current 105.5 with change 2.5 gives 101.5.
            Previous = Current - Change ;
        }

        /// <summary>
        /// Refills an existing instance using the constructor's column order, so a row can be
        /// updated in place.
        /// </summary>
        public void set (string [] col)
        {
            Symbol = col[0];
            double.TryParse(col[1], out Current);
            double.TryParse(col[2], out Volume);
            double.TryParse(col[3], out Value);
            double.TryParse(col[4], out High);
            double.TryParse(col[5], out Low);
            double.TryParse(col[6], out Change);
            Previous = Current - Change;

        }

    }

    public class ETFContainer
    {
        /// <summary>
        /// Static, so all ETFContainer instances and callers share one map; the constructor adds
        /// nothing to it.
        /// </summary>
        public static Dictionary<string,string > oContainer = new Dictionary<string, string> ();
        public ETFContainer ()
        {
        }
    }
    public class ETFFormation
    {
        public string Symbol;
        public int Qty;
        public ETFFormation ()
        {

        }
    }

   
}
