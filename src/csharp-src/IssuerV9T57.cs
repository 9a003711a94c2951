/*
 * Drives a card issuer through IssuerV9Lib. CardEncrypt and CardDecrypt each build an eight-byte
 * command that carries the brand's password, send it over USB channel 1, and then hand off to
 * base-class checks. The three Is* methods compare the start of the base class's card text with
 * fixed reply codes.
 */
using System;

namespace braronix
{
    public class IssuerV9T57 : IssuerV9Generic
    {
        /// <summary>
        /// These reply prefixes are matched against the start of getCardText(), and CardDecrypt
        /// also expects RET_UNENCRYPTED after its write.
        /// </summary>
        private const string RET_PASS = "551501";
        private const string RET_NOPASS = "551500";
        private const string RET_UNENCRYPTED = "551D";
        private const string RET_NOT_CARD = "550100";
        /// <summary>
        /// カードを暗号化
        /// </summary>
        /// <param name="brandId">BrandId</param>
        /// <returns>true:OK false:err</returns>
        public override bool CardEncrypt(int brandId)
        {
            byte[] pwd = IssuerV9Lib.GetBrandPwd(brandId);
            // A brand with no password gets false back, and nothing is sent to the device.
            if (pwd == null) { return false; }
            byte[] cmd = {
                0xAA, 0x05, 0x49,
                0xFF, 0xFF, 0xFF, 0xFF,
                0x00
            };
            // Copies the first four password bytes into bytes 3 to 6. A password shorter than four
            // bytes makes BlockCopy throw instead of returning false.
            Buffer.BlockCopy(pwd, 0, cmd, 3, 4);
            IssuerV9Lib.CalcBCC(cmd);
            IssuerV9Lib.InitializeUSB(1);
            int r = IssuerV9Lib.DirectWriteUSB(1, cmd.Length, cmd);
            // Any nonzero status from the write counts as failure, so the card step is skipped.
            if (r != 0) { return false; }
            if (!this.tryWriteCard()) { return false; }
            return true;
        }
        /// <summary>
        /// カードを復号化
        /// </summary>
        /// <param name="brandId">BrandId</param>
        /// <returns>true:OK false:err</returns>
        public override bool CardDecrypt(int brandId)
        {
            byte[] pwd = IssuerV9Lib.GetBrandPwd(brandId);
            if (pwd == null) { return false; }
            byte[] cmd = {
                0xAA, 0x05, 0x94,
                0xFF, 0xFF, 0xFF, 0xFF,
                0x00
            };
            Buffer.BlockCopy(pwd, 0, cmd, 3, 4);
            IssuerV9Lib.CalcBCC(cmd);
            IssuerV9Lib.InitializeUSB(1);
            int r = IssuerV9Lib.DirectWriteUSB(1, cmd.Length, cmd);
            if (r != 0) { return false; }
            // Unlike CardEncrypt, success here depends on the card reporting the unencrypted reply
            // code.
            if (!this.CheckWriteResult(RET_UNENCRYPTED)) { return false; }
            return true;
        }

        /// <summary>
        /// カードはVerificationされているか
        /// </summary>
        /// <returns>true:has false:don't have</returns>
        public override bool IsCardVerified()
        {
            // Only the first six characters are compared, so "551501" followed by anything passes.
            // Card text shorter than the code throws from Substring rather than returning false.
            if (this.getCardText().Substring(0, RET_PASS.Length) != RET_PASS)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// カードが暗号化されていないか
        /// </summary>
        /// <returns>true:equal false:not equal</returns>
        public override bool IsCardUnEncrypted()
        {
            if (this.getCardText().Substring(0, RET_UNENCRYPTED.Length) != RET_UNENCRYPTED)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// カードがNoCardか
        /// </summary>
        /// <returns>true:equal false:not equal</returns>
        public override bool IsNoCard()
        {
            if (this.getCardText().Substring(0, RET_NOT_CARD.Length) != RET_NOT_CARD)
            {
                return false;
            }
            return true;
        }
    }
}
