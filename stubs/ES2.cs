// Stand-in for Easy Save 2 (ES2): a file store under Application.persistentDataPath. A key
// "file?tag=name" names a file and a tag in it; each tag holds one value written as XML.
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using UnityEngine;

public static class ES2
{
    public static bool Exists(string key)
    {
        return Find(Open(key), key) != null;
    }

    public static T Load<T>(string key)
    {
        using (var reader = Find(Open(key), key).Elements().First().CreateReader())
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }

    public static void Save<T>(T value, string key)
    {
        var document = Open(key);
        Remove(document, key);
        var tag = new XElement("tag", new XAttribute("name", Tag(key)));
        var text = new StringWriter();
        // Easy Save 2 writes its own binary format, not this XML, so a file saved by one cannot be
        // loaded by the other.
        new XmlSerializer(typeof(T)).Serialize(text, value);
        tag.Add(XElement.Parse(text.ToString()));
        document.Root.Add(tag);
        Directory.CreateDirectory(Application.persistentDataPath);
        document.Save(FilePath(key));
    }

    public static void Delete(string key)
    {
        var document = Open(key);
        Remove(document, key);
        document.Save(FilePath(key));
    }

    private static string FilePath(string key)
    {
        return Path.Combine(Application.persistentDataPath, key.Split('?')[0]);
    }

    private static string Tag(string key)
    {
        return key.Substring(key.IndexOf("?tag=") + 5);
    }

    private static XDocument Open(string key)
    {
        return File.Exists(FilePath(key)) ? XDocument.Load(FilePath(key)) : new XDocument(new XElement("ES2"));
    }

    private static XElement Find(XDocument document, string key)
    {
        return document.Root.Elements("tag").FirstOrDefault(tag => (string)tag.Attribute("name") == Tag(key));
    }

    private static void Remove(XDocument document, string key)
    {
        var tag = Find(document, key);
        if (tag != null) tag.Remove();
    }
}
