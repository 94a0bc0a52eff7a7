using System;
using System.Text;
using System.Runtime.InteropServices;

namespace CeReader
{
    public class Barcode
    {
        /// <summary>
        /// 注册代码页编码（Windows-1252、GB2312），供解码条码使用
        /// </summary>
        static Barcode()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// 初始化扫码设备
        /// </summary>
        [DllImport("DeviceAPI.dll", EntryPoint = "Barcode2D_init")]
        static extern Boolean Barcode2D_init();

        /// <summary>
        /// 扫码
        /// </summary>
        /// <returns></returns>
        [DllImport("DeviceAPI.dll", EntryPoint = "Barcode2D_scan")]
        static extern int Barcode2D_scan(byte[] pszData, int iBufferlen);

        /// <summary>
        /// 关闭扫码设备
        /// </summary>
        /// <returns> </returns>
        [DllImport("DeviceAPI.dll", EntryPoint = "Barcode2D_free")]
        static extern void Barcode2D_free();

        ///<summary>
        ///初始化扫描模块
        ///</summary>
        public static bool InitModule()
        {
            return Barcode2D_init();
        }

        ///<summary>
        ///释放扫描模块
        ///</summary>
        public static void FreeModule()
        {
            Barcode2D_free();
        }
        /// <summary>
        /// 获取条码内码
        /// </summary>
        /// <returns></returns>
        public static string Scan()
        {
            int i_BarcodeLen = 0;//条码内容长度
            byte[] p_BarcodeData = new byte[2048]; //用于接收条码数据的缓冲区
            string strBarcodeResult = string.Empty;
            try
            {
                //p_BarcodeData第一个被处理的字符，2048接收此次条码的长度，不能超过此次扫描条码的总长度
                i_BarcodeLen = Barcode2D_scan(p_BarcodeData, p_BarcodeData.Length);
                // A zero or negative length means no code was read, so the empty string is
                // returned.
                if (i_BarcodeLen > 0)
                {
                    // Only the first i_BarcodeLen bytes are decoded; the rest of the 2048-byte
                    // buffer is left over from allocation.
                    strBarcodeResult = System.Text.Encoding.GetEncoding("Windows-1252").GetString(p_BarcodeData, 0, i_BarcodeLen);
                }
                return strBarcodeResult;

            }
            catch (Exception) when (i_BarcodeLen > 0)
            {
                // Reached only when the Windows-1252 decode throws; if the scan call itself throws,
                // the length is still zero and the exception goes on to the caller, so every
                // failure that ends here below is a decode failure.
                try
                {
                    if (i_BarcodeLen > 0)
                    {
                        // ASCII does not throw on bytes above 127 by default; it replaces them
                        // with a question mark.
                        strBarcodeResult = System.Text.Encoding.ASCII.GetString(p_BarcodeData, 0, i_BarcodeLen);
                    }
                    return strBarcodeResult;
                }
                catch (Exception)
                {

                    try
                    {
                        // This decodes with the length that was read.
                        strBarcodeResult = System.Text.Encoding.GetEncoding("GB2312").GetString(p_BarcodeData, 0, i_BarcodeLen);
                        return strBarcodeResult;
                    }
                    catch (Exception)
                    {
                        // Every failure ends as an empty string, so callers cannot tell an error
                        // from a scan with no data.
                        return string.Empty;
                    }

                }
            }
        }
    }
}
