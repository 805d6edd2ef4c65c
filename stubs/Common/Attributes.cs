// Stand-in for the maker's Com.Common library (not served by any registry): the attributes that mark
// which properties XmlHelper fills from a configuration file and which the PLC poll sets.
using System;

namespace Com.Common
{
    /// <summary>A property read from the same-named XML attribute.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class XmlFiledAttribute : Attribute { }

    /// <summary>A list read from the same-named child element holding elements named like the item type.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class XmlListFiledAttribute : Attribute { }

    /// <summary>A property the PLC poll sets through a configured field.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PlcFiledAttribute : Attribute { }
}
