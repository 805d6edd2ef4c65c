// Stand-in for Com.DrawUI's device diagram (not served by any registry): instead of drawing the plant, it lists
// the values, PLC items and buttons named in a description file as rows of labels, buttons and text boxes.
//
// Description file (one row per element, in file order; other elements are ignored):
// <DrawDescribe>
//   <Value Device="Conveyor1" Filed="YkNumber" Text="来料1烟框号" Order="true"/>
//       GetDescribeVaule(Device, Filed, ref isShow), green when isShow, else gray; Order="true" appends GetOrderInfo
//   <Plc Index="1" Item="StartDeviceStatus" Text="设备启动状态"/>
//       GetPlcData(Index, Item) joined with ','
//   <Button Name="StartDevice" Text="启动设备"/>
//       a button calling DoButtonClick(Name)
//   <Write Index="1" Item="WeightYkNumber" Text="写称重烟框号"/>
//       a box of comma-separated ints and a button calling OtherDeviceOperate(Index, Item, ints)
// </DrawDescribe>
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Com.DrawUI
{
    public class DrawPanel : UserControl
    {
        private readonly TableLayoutPanel _table;
        private readonly Timer _timer;
        // One entry per Value/Plc row: its value label and the read that updates it through Tool.
        private readonly List<(Label Label, Action Read)> _refreshers = new List<(Label, Action)>();

        public IDrawDescribeTool Tool { get; set; }

        public DrawPanel()
        {
            _table = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 2 };
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            Controls.Add(_table);
            _timer = new Timer { Interval = 500 };
            _timer.Tick += (s, e) => RefreshValues();
        }

        /// <summary>Replaces the rows with those of the description file at path.</summary>
        public void LoadDescribe(string path)
        {
            _table.SuspendLayout();
            _table.Controls.Clear();
            _table.RowCount = 0;
            _refreshers.Clear();
            foreach (var el in XDocument.Load(path).Root.Elements())
            {
                string text = (string)el.Attribute("Text") ?? "";
                switch (el.Name.LocalName)
                {
                    case "Value":
                        {
                            string device = (string)el.Attribute("Device"), filed = (string)el.Attribute("Filed");
                            bool order = string.Equals((string)el.Attribute("Order"), "true", StringComparison.OrdinalIgnoreCase);
                            var lbl = AddRow(text, new Label { AutoSize = true });
                            _refreshers.Add((lbl, () =>
                            {
                                bool isShow = false;
                                string shown = Show(Tool.GetDescribeVaule(device, filed, ref isShow));
                                if (order)
                                    shown += " " + Tool.GetOrderInfo(device, filed);
                                lbl.Text = shown;
                                lbl.ForeColor = isShow ? Color.Green : Color.Gray;
                            }));
                            break;
                        }
                    case "Plc":
                        {
                            int index = (int)el.Attribute("Index");
                            string item = (string)el.Attribute("Item");
                            var lbl = AddRow(text, new Label { AutoSize = true });
                            _refreshers.Add((lbl, () =>
                            {
                                var data = Tool.GetPlcData(index, item);
                                lbl.Text = data == null ? "" : string.Join(",", data);
                                lbl.ForeColor = SystemColors.ControlText;
                            }));
                            break;
                        }
                    case "Button":
                        {
                            string name = (string)el.Attribute("Name");
                            var btn = new Button { Text = text, AutoSize = true };
                            btn.Click += (s, e) => Tool?.DoButtonClick(name);
                            _table.Controls.Add(btn, 0, _table.RowCount++);
                            break;
                        }
                    case "Write":
                        {
                            int index = (int)el.Attribute("Index");
                            string item = (string)el.Attribute("Item");
                            var box = new TextBox { Width = 200 };
                            var btn = new Button { Text = "写入", AutoSize = true };
                            btn.Click += (s, e) => Write(index, item, box.Text);
                            var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
                            row.Controls.Add(box);
                            row.Controls.Add(btn);
                            AddRow(text, row);
                            break;
                        }
                }
            }
            _table.ResumeLayout();
        }

        /// <summary>Starts refreshing the values every 500 ms.</summary>
        public void Start()
        {
            _timer.Start();
        }

        /// <summary>Reads every Value and Plc row again through Tool; a failing read shows its error in its row.</summary>
        public void RefreshValues()
        {
            if (Tool == null)
                return;
            foreach (var row in _refreshers)
            {
                try { row.Read(); }
                catch (Exception ex)
                {
                    row.Label.Text = "读取异常：" + ex.Message;
                    row.Label.ForeColor = Color.Red;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }

        private T AddRow<T>(string title, T value) where T : Control
        {
            _table.Controls.Add(new Label { Text = title, AutoSize = true }, 0, _table.RowCount);
            _table.Controls.Add(value, 1, _table.RowCount++);
            return value;
        }

        // A bare object is what the tool returns for a field it does not know.
        private static string Show(object value)
        {
            return value == null ? "" : value.GetType() == typeof(object) ? "未显示" : value.ToString();
        }

        private void Write(int index, string item, string text)
        {
            try
            {
                int[] data = text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => int.Parse(x.Trim())).ToArray();
                Tool?.OtherDeviceOperate(index, item, data);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "写入失败：" + ex.Message);
            }
        }
    }
}
