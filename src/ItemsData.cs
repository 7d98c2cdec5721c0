/*
 * Parses the shop item list from the XML text held by SDKController into the static itemsInfo
 * dictionary, keyed by the ItemName enum. Initial must run before anything reads itemsInfo.
 * SDKController calls it first during startup, so the purchase module can register each item's
 * ItemID as a product.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System;

public class ItemsData : MonoBehaviour
{
    public static string XML_FILE_NAME = "ItemsConfig.xml";
    public static string XML_FILE_PATH
    {
        get { return Application.dataPath + "/Resources/Configs"; }
    }

    //商店中道具价格与名字信息
    public static Dictionary<ItemName, ItemUnit> itemsInfo = new Dictionary<ItemName, ItemUnit>();

    //初始化道具数据
    public static void Initial()
    {
        itemsInfo = ReadItemsInfoFromXML();
    }

    //从xml中读出道具数据
    static Dictionary<ItemName, ItemUnit> ReadItemsInfoFromXML()
    {
        Dictionary<ItemName, ItemUnit> itemsData = new Dictionary<ItemName, ItemUnit>();

        // load xml下的文件
        XmlDocument xmldoc = new XmlDocument();
        // The XML comes from SDKController's itemDataText asset, not from XML_FILE_PATH, and text
        // that is not well-formed XML makes LoadXml throw.
        xmldoc.LoadXml(SDKController.Instance.itemDataText.text);

        XmlNode dataRootNode = xmldoc.SelectSingleNode("ItemsData");
        XmlNodeList itemNodeList = dataRootNode.ChildNodes;

        foreach (XmlElement itemNode in itemNodeList)
        {
            // The name attribute must spell an ItemName member exactly, otherwise Enum.Parse
            // throws and loading stops.
            ItemName itemName = (ItemName)Enum.Parse(typeof(ItemName), itemNode.Attributes["name"].Value);
            //get ItemID
            string itemID = string.Empty;
            // ItemID, DisplayName and Description may be empty elements, which gives an empty
            // string, but each element must exist. CurrencyNumber and Price must hold text, and
            // Price is parsed with the invariant culture, so write 0.99, not 0,99.
            if (itemNode.SelectSingleNode("ItemID").FirstChild != null)
            {
                itemID = itemNode.SelectSingleNode("ItemID").FirstChild.Value;
            }
            //get DisplayName
            string displayName = string.Empty;
            if (itemNode.SelectSingleNode("DisplayName").FirstChild != null)
            {
                displayName = itemNode.SelectSingleNode("DisplayName").FirstChild.Value;
            }

            //get CurrencyNumber
            int currencyNumber = int.Parse(itemNode.SelectSingleNode("CurrencyNumber").FirstChild.Value);

            //get Price
            double price = double.Parse(itemNode.SelectSingleNode("Price").FirstChild.Value, System.Globalization.CultureInfo.InvariantCulture);

            //get Description
            string description = string.Empty;
            if (itemNode.SelectSingleNode("Description").FirstChild != null)
            {
                description = itemNode.SelectSingleNode("Description").FirstChild.Value;
            }

            // Add throws on a repeated key, so two entries with the same name attribute abort the
            // whole load.
            itemsData.Add(itemName, new ItemUnit(itemID, displayName, currencyNumber, price, description));
        }

        return itemsData;
    }

    /// <summary>
    /// Scans every node, so when names repeat the last matching element that has content wins. No
    /// match yields an empty string.
    /// </summary>
    string GetXMLNodeValue(XmlNodeList xmlNodeList, string nodeName)
    {
        string result = string.Empty;

        foreach (XmlElement node in xmlNodeList)
        {
            if (node != null && node.FirstChild != null && node.Name == nodeName)
            {
                result = node.FirstChild.Value;
            }
        }

        return result;
    }
}
