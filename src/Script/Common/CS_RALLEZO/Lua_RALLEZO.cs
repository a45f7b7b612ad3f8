/*
 * Wraps one LuaInterface state that runs a script from the app's persistent data folder, and
 * bridges C# and that script. Script globals are read by name in two ways: one at a time through
 * the get methods, or in bulk by copyFields, which uses reflection to match an object's public
 * field names and types against Lua globals. C# methods can be registered so Lua can call them,
 * and Lua functions can be called from C# by name. The script runs once in the constructor, so
 * every later read sees the globals it left behind.
 */
using UnityEngine;
using System.Collections;

using LuaInterface;

using System.IO;
using System.Text;

using System.Reflection;
using System.Collections.Generic;
using System;


public class Lua_RALLEZO 
{
    public static Lua_RALLEZO lf;
	public Lua lua;

	public Lua_RALLEZO(string path)
	{
        if (lua == null)
        {
            lua = new Lua();
            // For path "config" this becomes <persistentDataPath>/config.lua. The extension is
            // always appended, so callers pass the bare name.
            path = Application.persistentDataPath + "/" + path + ".lua";
            lua_doFile(path);
        }
	}

    private void lua_doFile(string path)
    {
        lua.DoFile(path);
    }


    /// <summary>
    /// Returns the whole file as UTF-8 text, or null if opening or reading throws, for example when
    /// the file is missing.
    /// </summary>
    String readLua(string path)
    {
        try
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("UTF-8")))
                {
                    sr.BaseStream.Seek(0, SeekOrigin.Begin);
                    string s = sr.ReadToEnd();
                    sr.Close();
                    return s;
                }
            }
        }
        catch
        {
            return null;
        }
    }


    /// <summary>
    /// Logs every entry of the Lua global table lua_log_Debug as key:value and then calls the Lua
    /// function clear_log, so the script must define both. Keys whose runtime type is Double are
    /// parsed to int before printing.
    /// </summary>
    public void debug()
    {
        LuaTable debugKey = lua.GetTable("lua_log_Debug");
        foreach (System.Collections.DictionaryEntry entry in debugKey)
        {
            if (entry.Key.GetType().Name.ToLower().Contains("double"))
            {
                Logcat.LogError("luaDegug:    " + int.Parse(entry.Key.ToString()) + ":" + entry.Value);
                continue;
            }
            Logcat.LogError("luaDegug:    " + entry.Key + ":" + entry.Value);
        }
        function("clear_log");
    }


    /// <summary>
    /// The lower-cased CLR type name is matched against these prefixes. Int32 becomes int32, which
    /// starts with int. Boolean starts with bool. Single is float. An array type name such as
    /// Int32[] ends with [].
    /// </summary>
    private const string Type_Int = "int";
    private const string Type_Double = "double";
    private const string Type_Single = "single";
    private const string Type_String = "string";
    private const string Type_Bool = "bool";
    private const string Type_Hashtable = "hashtable";
    private const string Type_Array = "[]";
    private const string Type_List = "list";

    /// <summary>
    /// Fills each public field of c_Class from the Lua global of the same name, then repeats the
    /// pass for the public fields of its nested types, still passing c_Class as the target object.
    /// Exceptions in the first pass reach the caller, while in the nested pass a failing field is
    /// just skipped. The counters track how many fields each pass wrote but are not returned.
    /// </summary>
    public void copyFields(object c_Class)
    {
        int sumNum = 0;
        System.Reflection.FieldInfo[] fis = c_Class.GetType().GetFields();
        foreach (FieldInfo fi in fis)
        {
            setValue(c_Class, fi,ref sumNum);
        }

        foreach (Type type in c_Class.GetType().GetNestedTypes())
        {
            int num = 0;
            fis = type.GetFields();
            foreach (FieldInfo fi in fis)
            {
                try
                {
                    setValue(c_Class, fi, ref num);
                }
                catch (FieldAccessException)
                {
                }
                catch (ArgumentException)
                {
                }
                catch (InvalidCastException)
                {
                }
                catch (Exception)
                {
                }
            }
        }
    }


    /// <summary>
    /// Dispatches on whether the field type is an array. n is passed by ref so the caller's count
    /// grows by one for each field actually written.
    /// </summary>
    private void setValue(object c_Class, FieldInfo fi, ref int n)
    {
        if (isArray(fi))
        {
            n = setValue_Array(c_Class, fi, n);
        }
        else
        {
            n = setValue_notArray(c_Class, fi, n);
        }
    }


    /// <summary>
    /// Replaces the whole array with the Lua table's values converted to the element type. Array
    /// fields of other element types, such as custom classes, are left as they are and not counted.
    /// </summary>
    private int setValue_Array(object c_Class, FieldInfo fi, int n)
    {
        if (fi.FieldType.Name.ToLower().StartsWith(Type_Bool))
        {
            fi.SetValue(c_Class, getArray<bool>(fi.Name));
            n++;
        }
        else if (fi.FieldType.Name.ToLower().StartsWith(Type_Int))
        {
            fi.SetValue(c_Class, getArray<int>(fi.Name));
            n++;
        }
        else if (fi.FieldType.Name.ToLower().StartsWith(Type_Double))
        {
            fi.SetValue(c_Class, getArray<double>(fi.Name));
            n++;
        }
        else if (fi.FieldType.Name.ToLower().StartsWith(Type_Single))
        {
            fi.SetValue(c_Class, getArray<float>(fi.Name));
            n++;
        }
        else if (fi.FieldType.Name.ToLower().StartsWith(Type_String))
        {
            fi.SetValue(c_Class, getArray<string>(fi.Name));
            n++;
        }
        return n;

    }


    /// <summary>
    /// Scalar fields follow these rules. A bool is always overwritten, with false unless the global
    /// equals 1. Int, double and float fields keep their current value when the Lua result is 0 or
    /// the read fails. Strings keep their value when the result is null or empty. For example, an
    /// int field holding 5 stays 5 when the script sets it to 0, and becomes 3 when the script sets
    /// 3.9, because getInt truncates.
    /// </summary>
    private int setValue_notArray(object c_Class, FieldInfo fi, int n)
    {
        if (fi.FieldType.Name.ToLower().StartsWith((Type_Bool)))
        {
            bool data1 = (bool)fi.GetValue(c_Class);
            data1 = getBool(fi.Name);
            fi.SetValue(c_Class, data1);
            n++;
            return n;
        }

        if (fi.FieldType.Name.ToLower().StartsWith((Type_Int)))
        {
            int data1 = (int)fi.GetValue(c_Class);
            data1 = getInt(fi.Name, data1);
            if (data1 != 0)
            {
                fi.SetValue(c_Class, data1);
                n++;
            }

            return n;
        }

        if (fi.FieldType.Name.ToLower().StartsWith((Type_Double)))
        {
            double data1 = (double)fi.GetValue(c_Class);
            data1 = getDouble(fi.Name, data1);
            if (data1 != 0)
            {
                fi.SetValue(c_Class, data1);
                n++;
            }

            return n;

        }
        if (fi.FieldType.Name.ToLower().StartsWith((Type_Single)))
        {
            float data1 = (float)fi.GetValue(c_Class);
            data1 = getFloat(fi.Name, data1);

            if (data1 != 0)
            {
                fi.SetValue(c_Class, data1);
                n++;
            }

            return n;

        }
        if (fi.FieldType.Name.ToLower().StartsWith((Type_String)))
        {
            // Starts from the field's current text so getString can hand it back as the default
            // when Lua has nothing.
            string data1 = null;
            if(fi.GetValue(c_Class)!=null)
            {
                data1 = fi.GetValue(c_Class).ToString();
            }

            data1 = getString(fi.Name, data1);
            if (!string.IsNullOrEmpty(data1))
            {
                fi.SetValue(c_Class, data1);
                n++;
            }

            return n;

        }
        else
        {
            // Fields of any other type, such as Hashtable or List, are skipped without counting.
            return n;
        }

    }

  

    /// <summary>
    /// True for any field whose type name ends in [], such as String[].
    /// </summary>
    private static bool isArray(FieldInfo fi)
    {
        return fi.FieldType.Name.ToLower().EndsWith(Type_Array);
    }

  
  
    /// <summary>
    /// Reads the global as a number. Only exactly 1 gives true, so 0, 2 or a failing read all give
    /// false.
    /// </summary>
    public bool getBool(string luaParametricName)
    {
        try
        {
            double data = lua.GetNumber(luaParametricName);
            if (data == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        catch (Exception)
        {
            return false;
        }
    }


    /// <summary>
    /// Falls back to defaultValue both when the global is absent and when it is an empty string.
    /// </summary>
    public string getString(string luaParametricName, string defaultValue)
    {

        string str = lua.GetString(luaParametricName);
        if (string.IsNullOrEmpty(str))
        {
            return defaultValue;
        }
        else
        {
            return str;
        }
    }


    /// <summary>
    /// Returns defaultValue only when GetNumber throws. Any number it returns, including 0, is
    /// passed through.
    /// </summary>
    public double getDouble(string luaParametricName, double defaultValue)
    {
        try
        {
            return lua.GetNumber(luaParametricName);
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }


    /// <summary>
    /// Reads as double and truncates toward zero, so 2.9 gives 2 and -2.9 gives -2.
    /// </summary>
    public int getInt(string luaParametricName, int defaultValue)
    {
        return (int)getDouble(luaParametricName, defaultValue);
    }


    public float getFloat(string luaParametricName, float defaultValue)
    {
        return (float)getDouble(luaParametricName, defaultValue);
    }

    /// <summary>
    /// Copies a Lua table into a Hashtable. Keys whose runtime type is Double are stored as int, so
    /// callers can index with 1, 2, 3 as in a Lua array. Other keys, such as strings, are kept as
    /// they are.
    /// </summary>
    public Hashtable getTable(string luaParametricName)
    {
        Hashtable hah = new Hashtable();
        LuaTable table = lua.GetTable(luaParametricName);
        foreach (System.Collections.DictionaryEntry entry in table)
        {
            if (entry.Key.GetType().Name.ToLower().Contains("double"))
            {
                hah.Add(int.Parse(entry.Key.ToString()), entry.Value);
                continue;
            }

            hah.Add(entry.Key, entry.Value);
        }
        return hah;
    }

    /// <summary>
    /// Builds the array from the table's values in enumeration order and ignores the keys. Each
    /// value is converted with Convert.ChangeType, so a double 3.0 becomes int 3 for T = int.
    /// </summary>
    public T[] getArray<T>(string luaParametricName)
    {
        LuaTable table = lua.GetTable(luaParametricName);
        List<T> arrList = new List<T>();
        foreach (System.Collections.DictionaryEntry entry in table)
        {

            arrList.Add((T)Convert.ChangeType(entry.Value, typeof(T)));
        }
        return arrList.ToArray();
    }











    /// <summary>
    /// 将方法进行注册，可以让Lua直接调用此方法
    /// </summary>
    /// <param name="functionName">方法名（与类中的方法名一致）</param>
    /// <param name="c_Class">所在的类</param>
    public void RegisterFunction(string functionName, object c_Class)
    {
        // Looks up the public method by its C# name and exposes it to Lua under the same name,
        // bound to the c_Class instance.
        lua.RegisterFunction(functionName, c_Class, c_Class.GetType().GetMethod(functionName));
    }

    /// <summary>
    /// 将一个类中的方法逐一注册，可以让Lua直接调用方法
    /// </summary>
    /// <param name="c_Class">类对象</param>
    public void RegisterClassFunction(object c_Class)
    {
        // GetMethods returns every public method, including those inherited from object such as
        // ToString and GetType. All of them become callable from Lua under their own names.
        MethodInfo[] methodInfos = c_Class.GetType().GetMethods();
        foreach (MethodInfo info in methodInfos)
        {
            string functionName = info.Name;
            lua.RegisterFunction(functionName, c_Class, info);
        }
    }

    /// <summary>
    /// 调用Lua中的方法，不接收返回值
    /// </summary>
    /// <param name="functionName">方法名称（与Lua中的方法名一致）</param>
    public void function(string functionName)
    {
        LuaFunction load = lua.GetFunction(functionName);
        load.Call(new object[] { });
    }

    /// <summary>
    /// 调用Lua中的方法，并传参不接收返回值
    /// </summary>
    /// <param name="luaFunction">方法名（与Lua中的方法名一致）</param>
    /// <param name="args">参数</param>
    public void function(string luaFunction, params object[] args)
    {
        LuaFunction load = lua.GetFunction(luaFunction);
        load.Call(args);
    }

    /// <summary>
    /// 调用Lua中的方法，并接收返回值
    /// </summary>
    /// <param name="functionName">方法名（与Lua中的方法名一致）</param>
    /// <returns>返回值</returns>
    public object[] getFunction(string functionName)
    {
        LuaFunction load = lua.GetFunction(functionName);
        return load.Call(new object[] { });
    }

    /// <summary>
    /// 调用Lua中的方法，传参数并返回参数
    /// </summary>
    /// <param name="functionName">方法名（与Lua中的方法名一致）</param>
    /// <param name="args">参数</param>
    /// <returns>返回值</returns>
    public object[] getFunction(string functionName, params object[] args)
    {
        LuaFunction load = lua.GetFunction(functionName);
        return load.Call(args);
    }

}
