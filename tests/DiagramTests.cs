/*
 * Checks DrawDescribeTool, the diagram helper built on a bare UIForm, against the simulated PLC
 * and the database. It covers the values and crate text shown per device, and the order in which a
 * code is looked up across a device's three describe lists. It also covers PLC writes from the
 * tool and both IPlcTool implementations, and button names turned into PLC item writes. Each test
 * starts from Line.Reset, and Dispose releases the form.
 */
using Com.belrira.quaderia.Device;
using Com.belrira.quaderia.MainForm;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using S7 = Com.Toolkit.SiemensS7;

namespace Quaderia.Tests
{
    public class DiagramTests : IDisposable
    {
        /// <summary>
        /// A fresh form per test, since xUnit makes one instance per test and calls Dispose after
        /// it.
        /// </summary>
        private readonly UIForm _form = new UIForm();
        private readonly DrawDescribeTool _tool;

        public DiagramTests()
        {
            Line.Reset();
            _tool = new DrawDescribeTool(_form);
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        [Fact]
        public void The_diagram_shows_device_values_and_crate_info_and_writes_to_the_plc()
        {
            Line.StartSort();
            // The diagram reflects the crate only after the poll runs, so polling is switched on
            // and the test waits for Conveyor4's YkNumber.
            Line.Crate(14, "B1F", 26.5f, 3);
            SortDevice.Instance.IsCanQuery = true;
            bool isShow = false;
            // 14.Equals compares against the object result, and a null before the poll simply
            // gives false instead of throwing.
            Line.WaitFor(() => 14.Equals(_tool.GetDescribeVaule("Conveyor4", "YkNumber", ref isShow)));
            Assert.True(isShow);
            Assert.Equal(14, _tool.GetDescribeVaule("Conveyor4", "YkNumber"));
            Assert.Contains("烟框编号：14", _tool.GetOrderInfo("Conveyor4", "YkNumber"));
            Assert.Contains("烟叶重量：26.5kg", _tool.GetOrderInfo("Conveyor4", "YkNumber"));
            // A device with no crate gives the text 无 rather than an order description.
            Assert.Equal("无", _tool.GetOrderInfo("Conveyor1", "YkNumber"));
            // An unknown code gives a plain object, not null, and sets isShow to false.
            Assert.Equal(typeof(object), _tool.GetDescribeVaule("Conveyor4", "Nothing", ref isShow).GetType());
            Assert.False(isShow);

            // Writes the array to item TsjOperate of PLC 1, which reads back unchanged.
            _tool.OtherDeviceOperate(1, "TsjOperate", new[] { 3, 4 });
            Assert.Equal(new[] { 3, 4 }, _tool.GetPlcData(1, "TsjOperate"));
        }

        [Fact]
        public void Plc_tools_write_short_arrays_into_an_item_and_refuse_a_slice_past_it()
        {
            IPlcTool simulator = SortDevice.Instance.PlcTool;
            simulator.SetPlcData(1, "TsjOperate", new[] { 3, 4 });
            // A shorter short array overwrites only the start of the item: {3,4} and then {5}
            // leaves {5,4}.
            Assert.True(simulator.SetPlcData(1, "TsjOperate", new short[] { 5 }));
            Assert.Equal(new[] { 5, 4 }, _tool.GetPlcData(1, "TsjOperate"));
            // Asking for 2 values from index 1 of a two-value item would reach index 2, so the
            // read throws.
            Assert.Throws<IndexOutOfRangeException>(() => simulator.GetPlcData(1, "TsjOperate", 1, 2));

            var item = new S7.PlcItemParam { ItemName = "TsjOperate", Length = 2, OperateType = "write" };
            // Registers PLC 2 with one two-value item in PlcManager, so new PlcTool() can be given
            // the same out-of-range read.
            S7.PlcManager.Instance.AddClinet(new S7.PlcInfo { PlcIndex = 2, PlcItems = new List<S7.PlcItemParam> { item } });
            Assert.Throws<IndexOutOfRangeException>(() => new PlcTool().GetPlcData(2, "TsjOperate", 1, 2));
        }

        [Fact]
        public void Diagram_buttons_reach_the_plc_items()
        {
            var op = new ButtonClickOp(_form);
            op.OnButtonClick("StartDevice");
            // StartDevice writes 1 to StartDeviceStatus, and StopDevice at the end puts it back to
            // 0.
            Assert.Equal(1, Line.Plc("StartDeviceStatus")[0]);
            op.OnButtonClick("MainLineGoExit_2");
            op.OnButtonClick("WriteInYkData_7_3");
            op.OnButtonClick("GtOperate_1_2_1");
            op.OnButtonClick("XingZSFOperate_1_5");
            op.OnButtonClick("MenSfCloseDoor_2");
            // The expected arrays pin where each name's trailing numbers land; WriteInYkData
            // writes into the WriteInChannelYk item, not into an item of its own name.
            Assert.Equal(new[] { 2 }, Line.Plc("MainLineGoExit"));
            Assert.Equal(new[] { 7, 3 }, Line.Plc("WriteInChannelYk"));
            Assert.Equal(new[] { 1, 0, 1, 0, 0 }, Line.Plc("GtOperate"));
            Assert.Equal(new[] { 0, 5 }, Line.Plc("XingZSFOperate"));
            Assert.Equal(new[] { 2 }, Line.Plc("MenSfCloseDoor"));
            op.OnButtonClick("StopDevice");
            Assert.Equal(0, Line.Plc("StartDeviceStatus")[0]);
        }

        [Fact]
        public void A_code_is_looked_up_in_fields_then_statuses_then_database_fields()
        {
            // One entry with the same code goes into each of the three lists, and they are removed
            // in turn, so each answer shows which list wins while the earlier ones still hold the
            // code.
            BaseDevice device = SortDevice.Instance.InOrOut;
            var filed = new PlcFiledDescribe { Code = "X", Value = 1 };
            var status = new StatusDescribe { Code = "X", Value = 2 };
            var db = new DbFiledDescribe { Code = "X", Value = "3" };
            device.FiledInfos.Add(filed);
            device.StatusInfos.Add(status);
            device.DbFiledInfos.Add(db);
            try
            {
                Assert.Equal(1, _tool.GetDescribeVaule("InOrOut", "X"));
                device.FiledInfos.Remove(filed);
                Assert.Equal(2, _tool.GetDescribeVaule("InOrOut", "X"));
                device.StatusInfos.Remove(status);
                bool isShow = false;
                // Only the database entry is left, so its string value comes back and isShow is
                // set to true.
                Assert.Equal("3", _tool.GetDescribeVaule("InOrOut", "X", ref isShow));
                Assert.True(isShow);
            }
            finally
            {
                // SortDevice.Instance and its lists outlive the test and Line.Reset does not touch
                // them, so the entries are removed even when an assertion fails.
                device.FiledInfos.Remove(filed);
                device.StatusInfos.Remove(status);
                device.DbFiledInfos.Remove(db);
            }
        }
    }
}
