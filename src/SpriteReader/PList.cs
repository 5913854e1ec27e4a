using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Microsoft.Xna.Framework;

namespace SpriteReader
{
    /// <summary>
    /// A plist dictionary, its entries in file order: a nested dict is a PList, &lt;true/&gt; and
    /// &lt;false/&gt; are bools, any other value is its text.
    /// </summary>
    public class PList : Dictionary<string, object>
    {
        /// <summary>
        /// Reads the top dict of the named plist file, from the same place as the Android assets.
        /// </summary>
        public void Load(string file)
        {
            using (Stream stream = TitleContainer.OpenStream(file))
            {
                Read(XDocument.Load(stream).Root.Element("dict"));
            }
        }

        private void Read(XElement dict)
        {
            string key = null;
            foreach (XElement element in dict.Elements())
            {
                if (element.Name == "key")
                {
                    key = element.Value;
                    continue;
                }
                switch (element.Name.LocalName)
                {
                    case "dict":
                        PList child = new PList();
                        child.Read(element);
                        this[key] = child;
                        break;
                    case "true":
                        this[key] = true;
                        break;
                    case "false":
                        this[key] = false;
                        break;
                    default:
                        this[key] = element.Value;
                        break;
                }
            }
        }
    }
}
