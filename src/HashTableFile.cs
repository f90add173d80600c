/*
 * Saves a Hashtable to a binary .vt file in the Data folder under Main.GlobalPath and loads it
 * back. Save and Load add today's date to the name as yyyyMMdd-, so Load only finds a file that
 * Save wrote on the same calendar day. SaveWithoutDate and LoadWithoutDate use the bare name. Each
 * load returns an empty Hashtable when no file exists, so callers never receive null.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
namespace Selvaria
{
    public class HashTableFile
    {
        public static void Save(Hashtable ht, string fileName)
        {
            string dataFileName = Main.GlobalPath + @"\Data\" + DateTime.Now.ToString("yyyyMMdd-") + fileName + ".vt";
            // An empty table writes nothing and leaves any existing file as it is, so a later load
            // returns that file's contents or an empty table.
            if (ht.Count > 0)
            {
                BinaryFormatter bin = new BinaryFormatter();
                FileStream fs = File.OpenWrite(dataFileName);
                StreamWriter sw = new StreamWriter(fs);
                bin.Serialize(sw.BaseStream, ht);
                // Closing the FileStream flushes the serialized bytes; the StreamWriter serves
                // only to reach its BaseStream.
                fs.Close();
            }
        }
        public static Hashtable Load(string fileName)
        {
            string dataFileName = Main.GlobalPath + "/Data/" + DateTime.Now.ToString("yyyyMMdd-") + fileName + ".vt";
            if (File.Exists(dataFileName))
            {
                FileStream fs = File.OpenRead(dataFileName);
                StreamReader sr = new StreamReader(fs);
                BinaryFormatter bin = new BinaryFormatter();
                try
                {
                    return (Hashtable)bin.Deserialize(sr.BaseStream);
                }
                finally
                {
                    // The finally block closes the file whether deserialization succeeds or
                    // throws, but an exception still reaches the caller.
                    fs.Close();
                }
            }
            return new Hashtable();
        }


        public static void SaveWithoutDate(Hashtable ht, string fileName)
        {
            string dataFileName = Main.GlobalPath + @"\Data\" + fileName + ".vt";
            if (ht.Count > 0)
            {
                BinaryFormatter bin = new BinaryFormatter();
                FileStream fs = File.OpenWrite(dataFileName);
                StreamWriter sw = new StreamWriter(fs);
                bin.Serialize(sw.BaseStream, ht);
                fs.Close();
            }
        }
        public static Hashtable LoadWithoutDate(string fileName)
        {
            try
            {
                string dataFileName = Main.GlobalPath + "/Data/" + fileName + ".vt";
                if (File.Exists(dataFileName))
                {
                    FileStream fs = File.OpenRead(dataFileName);
                    StreamReader sr = new StreamReader(fs);
                    BinaryFormatter bin = new BinaryFormatter();
                    try
                    {
                        return (Hashtable)bin.Deserialize(sr.BaseStream);
                    }
                    finally
                    {
                        fs.Close();
                    }
                }
                return new Hashtable();
            }
            catch (Exception)
            {
                
                // Any failure, such as an unreadable file or contents that are not a Hashtable,
                // gives an empty table here instead of an exception.
                return new Hashtable();
            }
        }

    }
}
