/*
 * Reads and writes XML-serialized objects and plain text files under
 * Application.persistentDataPath, joining each file name to that folder with "/". The read methods
 * catch their errors and return null. The write methods delete the old file first so that new
 * content never mixes with stale bytes.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;
using System.Text;

public class XmlUtil
{
    public XmlUtil() { }

    //反序列
    public static object Deserialize(Type type, string fileName)
    {
        // A missing file, or XML that does not match type, is logged and yields null instead of
        // throwing.
        try
        {
            // Example: fileName "save.xml" becomes persistentDataPath + "/save.xml".
            string path = Application.persistentDataPath + "/" + fileName;

            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            using (StreamReader sr = new StreamReader(fs))
            {
                XmlSerializer xml = new XmlSerializer(type);
                // The caller casts the returned object to the requested type.
                object obj = xml.Deserialize(sr);
                return obj;
            }
        }
        catch (System.Exception ex)
        {
            Logcat.LogError(ex.Message);
            return null;
        }

    }

    public static object DeserializeFromText(Type type, String data)
    {
        // Same error handling as Deserialize, but for XML held in a string.
        try
        {
            using (StringReader sr = new StringReader(data))
            {
                XmlSerializer xml = new XmlSerializer(type);
                object obj = xml.Deserialize(sr);
                return obj;
            }
        }
        catch (Exception ex)
        {
            Logcat.LogError(ex.Message);
            return null;
        }
    }

    //序列化
    public static void Serializer(Type type, object obj, string fileName)
    {
        // FileMode.CreateNew throws IOException when the file exists, so the old file is removed
        // first.
        deleteArchive(fileName);

        string path = Application.persistentDataPath + "/" + fileName;
        using (FileStream fs = new FileStream(path, FileMode.CreateNew, FileAccess.Write))
        {
            XmlSerializer xml = new XmlSerializer(type);
            // Only InvalidOperationException is caught, and it is rethrown; errors from opening
            // the file also reach the caller.
            try
            {
                xml.Serialize(fs, obj);
            }
            catch (InvalidOperationException)
            {
                throw;
            }
        }
    }

    /// <summary>
    /// obj转xml
    /// </summary>
    public static string objToxml(object obj)
    { 
        
        MemoryStream Stream = new MemoryStream(); 
        // Uses the runtime type of obj, so a null obj throws NullReferenceException.
        XmlSerializer xmldes = new XmlSerializer(obj.GetType()); 
        xmldes.Serialize(Stream,obj); 
        StreamReader sr = new StreamReader(Stream,Encoding.GetEncoding("UTF-8")); 
        // Serializing leaves the stream position at the end; without this seek, ReadToEnd would
        // return an empty string.
        sr.BaseStream.Seek(0,SeekOrigin.Begin); 
        string str = sr.ReadToEnd(); 
        
        return str;
    }


    /// <summary>
    /// 写入存档
    /// </summary>
    public static void writeArchive(string context,string fileName)
    {
        // OpenOrCreate would keep old bytes past the end of shorter new content, so the file is
        // deleted first and the write starts from empty.
        deleteArchive(fileName);

        // Errors from opening or writing are logged rather than thrown, and since the old file is
        // already deleted, a failure may leave no file at all.
        try
        {
            string path = Application.persistentDataPath + "/" + fileName;
            using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.Flush();
                    sw.BaseStream.Seek(0, SeekOrigin.Begin);
                    sw.Write(context);
                    sw.Flush();
                    sw.Close();
                }
            }
        }
        catch (Exception ex)
        {
            Logcat.LogError(ex.Message);
        }
    }
    /// <summary>
    /// 读取存档
    /// </summary>
    /// <returns>存档内容</returns>
    public static string readArchive(string fileName)
    {
        // A null result means either no file or a read error; callers cannot tell which.
        string path = Application.persistentDataPath + "/" + fileName;

        //判断文件是否存在
        if (!isExistsArchive(fileName))
        {
            return null;
        }

        try
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("UTF-8")))
                {
                    sr.BaseStream.Seek(0, SeekOrigin.Begin);
                    string context = sr.ReadToEnd();
                    sr.Close();
                    return context;
                }
            }
        }
        catch
        {
            return null;
        }
    }
    /// <summary>
    /// 删除存档文件
    /// </summary>
    public static void deleteArchive(string fileName)
    {
        string path = Application.persistentDataPath + "/" + fileName;
        // A missing file is not an error; nothing happens.
        if (System.IO.File.Exists(path))
        {
            System.IO.File.Delete(path);
        }
    }
    /// <summary>
    /// 判断存档文件是否存在
    /// </summary>
    public static bool isExistsArchive(string fileName)
    {
        string path = Application.persistentDataPath + "/" + fileName;
        if (System.IO.File.Exists(path))
        {
            return true;
        }
        return false;
    }
}
