/*
 * A PlcDevice type that adds no members of its own.
 */
namespace Com.belrira.quaderia.Device
{
    public class TsjDevice:PlcDevice
    {
    }
}
