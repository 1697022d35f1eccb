/*
 * Stores each int, bool, float or string in its own file, named after its key plus ".banana",
 * under Application.persistentDataPath, using BinaryFormatter. Saves create or overwrite the file.
 * Loads check that the file exists, deserialize through a binder that accepts only those four
 * types, and cast to the requested type. A missing file logs an error and yields a default, so
 * callers test Exists first when absence is normal.
 */
using System;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public static class SaveLoadManager
{
    /// <summary>
    /// Deserialization is limited to Int32, Boolean, Single and String; any other type name in the
    /// stream raises SerializationException.
    /// </summary>
    private sealed class PrimitiveOnlyBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == "System.Int32" || typeName == "System.Boolean" || typeName == "System.Single" || typeName == "System.String")
            {
                return Type.GetType(typeName);
            }
            throw new SerializationException("Unexpected type " + typeName + " in save file.");
        }
    }

    public static void SaveInt(int value, string name)
    {
        BinaryFormatter binaryFormatter = new BinaryFormatter();
        // FileMode.Create truncates an existing file, so the previous value under this key is
        // replaced rather than appended to.
        FileStream stream = new FileStream(Application.persistentDataPath + "/" + name + ".banana", FileMode.Create);

        binaryFormatter.Serialize(stream, value);
        stream.Close();
    }

    public static void SaveBool(bool value, string name)
    {
        BinaryFormatter binaryFormatter = new BinaryFormatter();
        FileStream stream = new FileStream(Application.persistentDataPath + "/" + name + ".banana", FileMode.Create);

        binaryFormatter.Serialize(stream, value);
        stream.Close();
    }

    public static void SaveFloat(float value, string name)
    {
        BinaryFormatter binaryFormatter = new BinaryFormatter();
        FileStream stream = new FileStream(Application.persistentDataPath + "/" + name + ".banana", FileMode.Create);

        binaryFormatter.Serialize(stream, value);
        stream.Close();
    }

    public static void SaveString(string value, string name)
    {
        BinaryFormatter binaryFormatter = new BinaryFormatter();
        FileStream stream = new FileStream(Application.persistentDataPath + "/" + name + ".banana", FileMode.Create);

        binaryFormatter.Serialize(stream, value);
        stream.Close();
    }

    public static int LoadInt(string name)
    {
        if (File.Exists(Application.persistentDataPath + "/" + name + ".banana"))
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            binaryFormatter.Binder = new PrimitiveOnlyBinder();
            using FileStream stream = new FileStream(Application.persistentDataPath + "/" + name + ".banana", FileMode.Open);
            // The cast must match what was saved: reading a key written by SaveBool throws
            // InvalidCastException, because a boxed bool cannot unbox to int.
            int data = (int)binaryFormatter.Deserialize(stream);
            stream.Close();
            return data;
        }
        else
        {
            Debug.LogError("File " + name + ".banana does not exist.");
            // Zero is also a valid stored value, so a returned 0 alone cannot tell a missing key
            // from a saved zero.
            return 0;
        }
    }

    public static bool LoadBool(string name)
    {
        if (File.Exists(Application.persistentDataPath + "/" + name + ".banana"))
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            binaryFormatter.Binder = new PrimitiveOnlyBinder();
            using FileStream stream = new FileStream(Application.persistentDataPath + "/" + name + ".banana", FileMode.Open);
            bool data = (bool)binaryFormatter.Deserialize(stream);
            stream.Close();
            return data;
        }
        else
        {
            Debug.LogError("File " + name + ".banana does not exist.");
            return false;
        }
    }

    public static float LoadFloat(string name)
    {
        if (File.Exists(Application.persistentDataPath + "/" + name + ".banana"))
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            binaryFormatter.Binder = new PrimitiveOnlyBinder();
            using FileStream stream = new FileStream(Application.persistentDataPath + "/" + name + ".banana", FileMode.Open);
            float data = (float)binaryFormatter.Deserialize(stream);
            stream.Close();
            return data;
        }
        else
        {
            Debug.LogError("File " + name + ".banana does not exist.");
            return 0f;
        }
    }

    public static string LoadString(string name)
    {
        if (File.Exists(Application.persistentDataPath + "/" + name + ".banana"))
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            binaryFormatter.Binder = new PrimitiveOnlyBinder();
            using FileStream stream = new FileStream(Application.persistentDataPath + "/" + name + ".banana", FileMode.Open);
            string data = (string)binaryFormatter.Deserialize(stream);
            stream.Close();
            return data;
        }
        else
        {
            Debug.LogError("File " + name + ".banana does not exist.");
            // Null, not an empty string, signals a missing key.
            return null;
        }
    }

    /// <summary>
    /// Checks only that the file is present, not that it holds a value of any particular type.
    /// </summary>
    public static bool Exists(string name)
    {
        if (File.Exists(Application.persistentDataPath + "/" + name + ".banana"))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
