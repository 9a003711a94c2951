/*
 * Binds three native V9RFL entry points and adds two helpers. One looks up a brand's password in
 * BrandPwd.txt next to the executable. The other fills a command's trailing BCC byte. The native
 * calls take a device number and a buffer the caller allocates.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace braronix
{
    public class IssuerV9Lib
    {
        /// <summary>
        /// ブランドのカードパスワードをBrandPwd.txtから取得
        /// </summary>
        /// <param name="brandId">BrandId</param>
        /// <returns>4byteのパスワード、無ければnull</returns>
        public static byte[] GetBrandPwd(int brandId)
        {
            // The file is read on every call, and a missing file throws instead of returning null.
            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "BrandPwd.txt")))
            {
                // Matching on "id=" means brand 1 matches "1=..." but not "11=...". The first
                // matching line wins, and the text after the first '=' is parsed as hex, so
                // odd-length text throws.
                if (line.StartsWith(brandId + "=")) { return Convert.FromHexString(line.Substring(line.IndexOf('=') + 1)); }
            }
            return null;
        }

        /// <summary>
        /// コマンドの最後のbyteにBCC(前の全byteのXOR)をセット
        /// </summary>
        /// <param name="cmd">コマンド</param>
        public static void CalcBCC(byte[] cmd)
        {
            byte bcc = 0;
            // XOR of all bytes but the last. For {0x02, 0x03, 0x00}, 0x02^0x03 = 0x01 goes into
            // the last slot. An empty array throws on the assignment below.
            for (int i = 0; i < cmd.Length - 1; i++) { bcc ^= cmd[i]; }
            cmd[cmd.Length - 1] = bcc;
        }

        /// <summary>
        /// The native export is lowercase initializeUSB, while the other two bind by their C#
        /// names.
        /// </summary>
        [DllImport("V9RFL", EntryPoint = "initializeUSB")]
        public static extern int InitializeUSB(byte device);

        [DllImport("V9RFL")]
        public static extern int DirectWriteUSB(byte device, int len, byte[] buf);

        /// <summary>
        /// getCardText passes a 16-byte buffer.
        /// </summary>
        [DllImport("V9RFL")]
        public static extern int ReadCard(byte device, byte[] buf);
    }
}
