using System.Runtime.InteropServices;

namespace CeReader
{
    public class Common
    {
        [DllImport("DeviceAPI.dll", EntryPoint = "SerialPortControl_Ex")]
        static extern int SerialPortControl_Ex(byte port, byte s);

        [DllImport("DeviceAPI.dll", EntryPoint = "SerialPortSwitch_Ex")]
        public static extern void SerialPortSwitch_Ex(int iPort);

        /// <summary>
        /// 打开每个端口
        /// </summary>
        /// <param name="nPort"></param>
        /// <returns></returns>
        public static bool PortOn(byte nPort)
        {
            // A nonzero native return value means the port switched on.
            return SerialPortControl_Ex(nPort, 1) != 0;
        }

        /// <summary>
        /// 关闭每个端口
        /// </summary>
        /// <param name="nPort"></param>
        /// <returns></returns>
        public static bool PortOff(byte nPort)
        {
            // A nonzero native return value means the port switched off.
            return SerialPortControl_Ex(nPort, 0) != 0;
        }
    }
}
