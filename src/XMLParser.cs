/*
 * Parses XML text into a SecurityElement tree, reads that tree into rows keyed by int id, and
 * writes text to disk. LoadXML parses the text with XDocument and copies its root recursively
 * through ToElement. LoadIntMap then turns each child record of that root into a row of child tag
 * to text, keyed by the int read from the record's first child.
 */
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Xml.Linq;

/// <summary>
/// XML读写: records are the children of the root, each record's first child element is its id.
/// </summary>
public static class XMLParser
{
    public static void SaveText(string path, string text)
    {
        string dir = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(dir))
            Directory.CreateDirectory(dir);
        File.WriteAllText(path, text);
    }

    public static SecurityElement LoadXML(string text)
    {
        return ToElement(XDocument.Parse(text).Root);
    }

    /// <summary>
    /// Record id (its first child element) to {child name: text}.
    /// </summary>
    public static Dictionary<int, Dictionary<string, string>> LoadIntMap(SecurityElement root, string text, bool isLocal)
    {
        var map = new Dictionary<int, Dictionary<string, string>>();
        if (root == null || root.Children == null)
            return map;
        foreach (SecurityElement record in root.Children)
        {
            // A record with no child elements has no id and is skipped.
            if (record.Children == null || record.Children.Count == 0)
                continue;
            var row = new Dictionary<string, string>();
            foreach (SecurityElement child in record.Children)
                row[child.Tag] = child.Text ?? string.Empty;
            // A later record with the same id replaces the earlier row.
            map[(int)GameCommand.GetValue(((SecurityElement)record.Children[0]).Text, typeof(int))] = row;
        }
        return map;
    }

    private static SecurityElement ToElement(XElement node)
    {
        var element = new SecurityElement(node.Name.LocalName);
        // Only leaf elements get text, and it is escaped before it is stored in Text.
        if (!node.HasElements)
            element.Text = SecurityElement.Escape(node.Value);
        foreach (XElement child in node.Elements())
            element.AddChild(ToElement(child));
        return element;
    }
}
