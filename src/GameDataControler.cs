/*
 * Builds a config table from named text by choosing its source and converting each row into an
 * object. ReadText loads the text either from a file path built from m_resourcePath, the name and
 * m_fileExtention, or from a Unity Resources TextAsset. FormatData parses that text as XML, makes
 * one instance per row and hands each cell to SetMember. If the text is missing or empty,
 * FormatData logs a warning and returns an empty dictionary.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Xml;
using UnityEngine;
using ZendaVo.Util;

/// <summary>
/// Reads a config table for GameData: an XML file whose root holds one element per row, each with
/// one child element per field (<id> among them), into a Dictionary&lt;int, T&gt; keyed by id. Cells
/// are converted to the field's type with Utils.GetValue; unknown fields are skipped.
/// </summary>
public class GameDataControler : DataLoader
{
    private static GameDataControler _instance;
    public static GameDataControler Instance
    {
        get { return _instance ?? (_instance = new GameDataControler()); }
    }

    public object FormatData(string fileName, Type dictType, Type type)
    {
        // dictType needs a parameterless constructor and must implement IDictionary, such as
        // Dictionary<int, T>.
        IDictionary result = (IDictionary)Activator.CreateInstance(dictType);
        string text = ReadText(fileName);
        if (string.IsNullOrEmpty(text))
        {
            LoggerHelper.Warning("no config file: " + fileName);
            return result;
        }
        XmlDocument doc = new XmlDocument();
        // Malformed XML throws here and is not caught, so the whole load fails.
        doc.LoadXml(text);
        foreach (XmlNode row in doc.DocumentElement.ChildNodes)
        {
            if (row.NodeType != XmlNodeType.Element)
            {
                continue;
            }
            // Passing true lets a non-public parameterless constructor be used.
            object item = Activator.CreateInstance(type, true);
            int id = 0;
            foreach (XmlNode cell in row.ChildNodes)
            {
                if (cell.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (cell.Name == "id")
                {
                    // A non-numeric id throws FormatException and stops the load.
                    id = int.Parse(cell.InnerText.Trim());
                }
                // The id cell is also set as a member, so an id field or property receives it.
                SetMember(item, type, cell.Name, cell.InnerText);
            }
            // A row without an id cell is stored under 0, and a later row with the same id
            // replaces the earlier one.
            result[id] = item;
        }
        return result;
    }

    private string ReadText(string fileName)
    {
        if (m_isUseOutterConfig)
        {
            string path = m_resourcePath + fileName + m_fileExtention;
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }
        TextAsset asset = Resources.Load<TextAsset>(m_resourcePath + fileName);
        return asset != null ? asset.text : null;
    }

    private static void SetMember(object item, Type type, string name, string value)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        PropertyInfo p = type.GetProperty(name, flags);
        // A property with no setter at all falls through to a field of the same name.
        if (p != null && p.GetSetMethod(true) != null)
        {
            p.SetValue(item, Utils.GetValue(value, p.PropertyType), null);
            return;
        }
        FieldInfo f = type.GetField(name, flags);
        if (f != null)
        {
            f.SetValue(item, Utils.GetValue(value, f.FieldType));
        }
    }
}
