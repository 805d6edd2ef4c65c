// Stand-in for Com.DrawUI's IDrawDescribeTool (not served by any registry): the calls a DrawPanel makes into the
// program to read device fields and PLC items and to pass on button presses and PLC writes.
namespace Com.DrawUI
{
    public interface IDrawDescribeTool
    {
        void DoButtonClick(string name);
        object GetDescribeVaule(string devicecode, string filedcode, ref bool isShow);
        object GetDescribeVaule(string devicecode, string filedcode);
        string GetOrderInfo(string devicecode, string filedcode);
        void OtherDeviceOperate(int plcindex, string itemName, int[] data);
        int[] GetPlcData(int plcindex, string itemName);
    }
}
