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
            // The native return value is ignored, so this always reports true whether or not the
            // port actually switched on.
            SerialPortControl_Ex(nPort, 1);
            return true;
        }

        /// <summary>
        /// 关闭每个端口
        /// </summary>
        /// <param name="nPort"></param>
        /// <returns></returns>
        public static bool PortOff(byte nPort)
        {
            // The native return value is ignored here too; true does not confirm the port is off.
            SerialPortControl_Ex(nPort, 0);
            return true;
        }
    }
}
