// Stand-in for the maker's Com.Common XmlHelper (not served by any registry): builds objects from
// the elements of a configuration file that are named like their type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Com.Common
{
    public static class XmlHelper
    {
        /// <summary>Every element named like T, anywhere in the file.</summary>
        public static List<T> GetXmlInfos<T>(string path) where T : new()
        {
            return XDocument.Load(path).Descendants(typeof(T).Name).Select(x => (T)Create(typeof(T), x)).ToList();
        }

        /// <summary>Every element whose name is a concrete subclass of T in T's assembly (or T itself).</summary>
        public static List<T> GetXmlBusInfos<T>(string path)
        {
            var types = typeof(T).Assembly.GetTypes()
                .Where(t => typeof(T).IsAssignableFrom(t) && !t.IsAbstract)
                .ToDictionary(t => t.Name);
            return XDocument.Load(path).Descendants()
                .Where(x => types.ContainsKey(x.Name.LocalName))
                .Select(x => (T)Create(types[x.Name.LocalName], x)).ToList();
        }

        private static object Create(Type type, XElement element)
        {
            object obj = Activator.CreateInstance(type);
            foreach (PropertyInfo pro in type.GetProperties())
            {
                if (pro.IsDefined(typeof(XmlFiledAttribute), true))
                {
                    var attr = element.Attribute(pro.Name);
                    if (attr != null)
                    {
                        pro.SetValue(obj, Convert.ChangeType(attr.Value, pro.PropertyType, CultureInfo.InvariantCulture));
                    }
                }
                else if (pro.IsDefined(typeof(XmlListFiledAttribute), true))
                {
                    // A missing list element gives an empty list, so callers can always enumerate it.
                    Type itemType = pro.PropertyType.GetGenericArguments()[0];
                    IList list = (IList)Activator.CreateInstance(pro.PropertyType);
                    var holder = element.Element(pro.Name);
                    if (holder != null)
                    {
                        foreach (var child in holder.Elements(itemType.Name))
                        {
                            list.Add(Create(itemType, child));
                        }
                    }
                    pro.SetValue(obj, list);
                }
            }
            return obj;
        }
    }
}
