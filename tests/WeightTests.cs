/*
 * Drives the weighing station once eight crates are packaged. Poll puts a crate number and a mode
 * into the scale's PLC data and runs one device query, which fills the shared YkOpWeightVm and may
 * write to the PLC. The window's prompt is checked against that view model, and scale replies are
 * parsed on their own.
 */
using Com.belrira.quaderia.Db;
using Com.belrira.quaderia.Device;
using Com.belrira.quaderia.Service;
using Com.belrira.quaderia.View;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Quaderia.Tests
{
    public class WeightTests
    {
        [Fact]
        public void A_crate_on_the_scale_fills_the_view_model_and_asks_for_the_counterweight()
        {
            Line.Reset();
            Line.StartSort();
            Line.Grade("B1F", 1);
            for (int i = 1; i <= 8; i++)
            {
                Line.Crate(i, "B1F", 26, 1);
            }
            Line.Process(new InOrOutEvent());
            OpWeightDevice scale = SortDevice.Instance.OpWeight;
            YkOpWeightVm vm = scale.YkOpWeight;

            void Poll(int ykNumber)
            {
                // Setting the PLC items before DoDeviceQuery lets a single query read them as if
                // they had been polled.
                scale.PlcDatas.First(x => x.ItemName == "WeightYkNumber").Data = new[] { ykNumber };
                scale.PlcDatas.First(x => x.ItemName == "WeightModel").Data = new[] { 1 };
                scale.DoDeviceQuery();
            }

            // Crate 2 needs nothing: its number is written for the counterweight station.
            Poll(2);
            Line.WaitFor(() => Line.Plc("WriteWeightFxYk")[0] == 2);
            Assert.Equal((2, 1, "B1F", 26f, 0f, 0), (vm.YkNumber, vm.ChannelNo, vm.DjCode, vm.YkWeight, vm.OpWeight, vm.OpWeightType));

            // Crate 1 gives 8 kg away: shown, nothing written.
            SortDevice.Instance.PlcTool.SetPlcData(1, "WriteWeightFxYk", new[] { 0 });
            Poll(1);
            Line.WaitFor(() => vm.OpWeightType == 2);
            Assert.Equal((1, 8f), (vm.YkNumber, vm.OpWeight));
            Assert.Equal(0, Line.Plc("WriteWeightFxYk")[0]);

            // Number 0 clears the view model at once, with no wait.
            Poll(0);
            Assert.Equal(0, vm.YkNumber);

            // The window shows the empty-box prompt for a crate of the insert channel only.
            using (var form = new OpWeightForm())
            {
                form.Show();
                Control prompt = form.Controls.Find("lblInsertMsg", true).Single();
                bool Shown()
                {
                    // DoEvents pumps pending messages so the form can apply view-model changes
                    // before Visible is read.
                    Application.DoEvents();
                    return prompt.Visible;
                }
                (vm.YkNumber, vm.ChannelNo) = (3, IdHelper.InsertChannelNo);
                Line.WaitFor(Shown);
                vm.ChannelNo = 1;
                Line.WaitFor(() => !Shown());
                vm.ChannelNo = IdHelper.InsertChannelNo;
                Line.WaitFor(Shown);
                vm.YkNumber = 0;
                Line.WaitFor(() => !Shown());
            }
        }

        [Fact]
        public void Scale_replies()
        {
            var kg = new S_CmdHelper("S S     12.34 kg");
            // 12.34 kg is read as 12340, so Weight is in grams, and the text drops the spaces.
            Assert.Equal((true, 12340, "12.34kg"), (kg.IsSuccess, kg.Weight, kg.WeightStr));
            var g = new S_CmdHelper("S D      500 g");
            Assert.Equal((true, 500), (g.IsSuccess, g.Weight));
            foreach (var (reply, msg) in new[] {
                ("ES", "语法错误，称重台未能识别的命令"), ("EL", "逻辑错误，仪表不能执行的命令"), ("X", "非获取称重重量命令"),
                ("S I", "收到了命令，但目前不能执行"), ("S +", "称重台处于过载范围"), ("S S 12.34", "命令格式错误，无法解析出重量") })
            {
                var cmd = new S_CmdHelper(reply);
                Assert.Equal((false, msg), (cmd.IsSuccess, cmd.Msg));
            }
            // A reply too short to parse, or a gram value with a fraction, fails with the
            // parse-error prefix instead of one of the messages above.
            foreach (string bad in new[] { "S", "S S 12.5 g" })
            {
                var cmd = new S_CmdHelper(bad);
                Assert.False(cmd.IsSuccess);
                Assert.StartsWith("S_命令应答解析异常", cmd.Msg);
            }
        }
    }
}
