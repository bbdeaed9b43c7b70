// Stands in for Easy Save 2 (ES2): Exists, Load, Save and Delete of "file" and "file?tag=name". Each tag's value
// is really stored, in the named file under Application.persistentDataPath (a relative path) as a list of
// tag, type and value records.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ES2
{
    public static bool Exists(string identifier)
    {
        string tag;
        string path = Parse(identifier, out tag);
        if (!File.Exists(path))
        {
            return false;
        }
        return tag == null || Read(path).ContainsKey(tag);
    }

    public static T Load<T>(string identifier)
    {
        string tag;
        string path = Parse(identifier, out tag);
        if (!File.Exists(path))
        {
            throw new FileNotFoundException("Easy Save 2: no file at " + path, path);
        }
        Record record;
        if (tag == null || !Read(path).TryGetValue(tag, out record))
        {
            throw new InvalidOperationException("Easy Save 2: tag '" + tag + "' does not exist in " + path);
        }
        if (record.type.Type != typeof(T))
        {
            throw new InvalidOperationException("Easy Save 2: tag '" + tag + "' holds a " + record.type.Type.Name + ", not a " + typeof(T).Name);
        }
        return (T)record.value;
    }

    public static void Save<T>(T param, string identifier)
    {
        string tag;
        string path = Parse(identifier, out tag);
        if (tag == null)
        {
            throw new ArgumentException("Easy Save 2: saving needs a tag: " + identifier);
        }
        Dictionary<string, Record> records = File.Exists(path) ? Read(path) : new Dictionary<string, Record>();
        records[tag] = new Record { type = ES2Type.For(typeof(T)), value = param };
        Write(path, records);
    }

    /// <summary>Deletes the file, or only the tag when one is named.</summary>
    public static void Delete(string identifier)
    {
        string tag;
        string path = Parse(identifier, out tag);
        if (!File.Exists(path))
        {
            return;
        }
        if (tag == null)
        {
            File.Delete(path);
            return;
        }
        Dictionary<string, Record> records = Read(path);
        records.Remove(tag);
        Write(path, records);
    }

    private struct Record
    {
        public ES2Type type;
        public object value;
    }

    private static string Parse(string identifier, out string tag)
    {
        tag = null;
        string file = identifier;
        int q = identifier.IndexOf('?');
        if (q >= 0)
        {
            file = identifier.Substring(0, q);
            // Only tag is taken from the query; any other parameter Easy Save 2 reads from a path,
            // such as encrypt or password, is ignored here, so nothing is encrypted.
            foreach (string parameter in identifier.Substring(q + 1).Split('&'))
            {
                if (parameter.StartsWith("tag="))
                {
                    tag = parameter.Substring(4);
                }
            }
        }
        return Path.IsPathRooted(file) ? file : Path.Combine(Application.persistentDataPath, file);
    }

    private static Dictionary<string, Record> Read(string path)
    {
        Dictionary<string, Record> records = new Dictionary<string, Record>();
        using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
        {
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                string tag = reader.ReadString();
                ES2Type type = ES2Type.Named(reader.ReadString());
                records[tag] = new Record { type = type, value = type.Read(reader) };
            }
        }
        return records;
    }

    private static void Write(string path, Dictionary<string, Record> records)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
        {
            foreach (KeyValuePair<string, Record> pair in records)
            {
                writer.Write(pair.Key);
                writer.Write(pair.Value.type.GetType().Name);
                pair.Value.type.Write(pair.Value.value, writer);
            }
        }
    }
}
