// Stand-in for the maker's Com.Toolkit.SiemensS7 PLC client. The PLC is a device, so this is a plain
// in-memory table of the items each PlcInfo declares: what is written can be read back, and nothing
// changes by itself. A float is held as the 32 bits of a PLC REAL.
using Com.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.Toolkit.SiemensS7
{
    public class PlcInfo
    {
        [XmlFiled]
        public int PlcIndex { get; set; }

        [XmlListFiled]
        public List<PlcItemParam> PlcItems { get; set; }
    }

    public class PlcItemParam
    {
        [XmlFiled]
        public string ItemName { get; set; }

        [XmlFiled]
        public int Length { get; set; }

        [XmlFiled]
        public string OperateType { get; set; }
    }

    public class PlcManager
    {
        public static PlcManager Instance => CommonHelper.CreateSingleInstance<PlcManager>();

        private readonly Dictionary<int, List<PlcItemParam>> _items = new Dictionary<int, List<PlcItemParam>>();
        private readonly Dictionary<int, Dictionary<string, int[]>> _values = new Dictionary<int, Dictionary<string, int[]>>();

        public bool AddClinet(PlcInfo info)
        {
            lock (_values)
            {
                _items[info.PlcIndex] = info.PlcItems;
                _values[info.PlcIndex] = info.PlcItems.ToDictionary(x => x.ItemName, x => new int[x.Length]);
                return true;
            }
        }

        public bool GetOpcConnect(int plcIndex)
        {
            lock (_values) { return _values.ContainsKey(plcIndex); }
        }

        public bool ReConnect(int plcIndex)
        {
            return GetOpcConnect(plcIndex);
        }

        /// <summary>The read items of every PLC, by item name.</summary>
        public Dictionary<string, int[]> ReadAllValues()
        {
            lock (_values)
            {
                var result = new Dictionary<string, int[]>();
                foreach (var plc in _items)
                {
                    foreach (var item in plc.Value.Where(x => "read".Equals(x.OperateType, StringComparison.OrdinalIgnoreCase)))
                    {
                        result[item.ItemName] = (int[])_values[plc.Key][item.ItemName].Clone();
                    }
                }
                return result;
            }
        }

        public bool ReadValue(int plcIndex, string itemName, ref int[] data)
        {
            lock (_values)
            {
                if (!_values.TryGetValue(plcIndex, out var table) || !table.TryGetValue(itemName, out var values))
                {
                    return false;
                }
                data = (int[])values.Clone();
                return true;
            }
        }

        public bool WriteValue(int plcIndex, string itemName, short[] data)
        {
            return Write(plcIndex, itemName, data.Select(x => (int)x).ToArray());
        }

        public bool WriteValue(int plcIndex, string itemName, float[] data)
        {
            return Write(plcIndex, itemName, data.Select(x => BitConverter.ToInt32(BitConverter.GetBytes(x), 0)).ToArray());
        }

        private bool Write(int plcIndex, string itemName, int[] data)
        {
            lock (_values)
            {
                if (!_values.TryGetValue(plcIndex, out var table) || !table.TryGetValue(itemName, out var values))
                {
                    return false;
                }
                Array.Copy(data, values, Math.Min(data.Length, values.Length));
                return true;
            }
        }
    }
}
