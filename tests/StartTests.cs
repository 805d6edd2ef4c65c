/*
 * Checks that a reset line builds its devices on the PLC test tool, and that polling, once
 * allowed, overwrites device fields with that tool's data.
 */
using Com.belrira.quaderia.Device;
using System.Linq;
using Xunit;

namespace Quaderia.Tests
{
    public class StartTests
    {
        [Fact]
        public void Init_loads_the_devices_and_the_poll_fills_them_from_the_simulator()
        {
            Line.Reset();
            SortDevice sort = SortDevice.Instance;
            Assert.IsType<PlcToolTest>(sort.PlcTool);
            Assert.Equal(new[] { "InOrOut", "OpWeight", "Conveyor1", "Conveyor2", "Conveyor3", "Conveyor4", "Conveyor5", "Tsj1" }, sort.AllDevices.Select(x => x.Code));
            // The flag is cleared before polling is allowed, so seeing it back at 1 proves that
            // the poll wrote it.
            sort.InOrOut.InCanWriteFlag = 0;
            sort.IsCanQuery = true;
            Line.WaitFor(() => sort.InOrOut.InCanWriteFlag == 1);
            // YkNumber[3] of the simulator is the crate on conveyor 4.
            Line.WaitFor(() => ((ConveyorDevice)sort.AllDevices.First(x => x.Code == "Conveyor4")).YkNumber == 14);
        }
    }
}
