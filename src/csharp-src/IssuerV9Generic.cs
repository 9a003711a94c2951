/*
 * Declares the abstract card operations and state checks an issuer must provide, and gives
 * subclasses helpers built on IssuerV9Lib. getCardText initializes USB device 1, reads 16 bytes
 * and returns them as hex. CheckWriteResult compares a prefix of that text, and tryWriteCard
 * defers to the subclass's IsCardVerified.
 */
using System;

namespace braronix
{
    public abstract class IssuerV9Generic : IssuerV9Encryptable
    {
        public abstract bool CardEncrypt(int brandId);
        public abstract bool CardDecrypt(int brandId);
        public abstract bool IsCardVerified();
        public abstract bool IsCardUnEncrypted();
        public abstract bool IsNoCard();

        /// <summary>
        /// 発行機上のカードを読み、応答を16進テキストで返す
        /// </summary>
        /// <returns>"551501…"</returns>
        protected string getCardText()
        {
            // Convert.ToHexString yields 32 uppercase hex characters, so expected prefixes must be
            // uppercase.
            byte[] buf = new byte[16];
            // Device 1 is initialized again before every read.
            IssuerV9Lib.InitializeUSB(1);
            IssuerV9Lib.ReadCard(1, buf);
            return Convert.ToHexString(buf);
        }

        /// <summary>
        /// 書き込み後のカードが期待どおりか
        /// </summary>
        /// <param name="expected">期待する応答の先頭</param>
        /// <returns>true:OK false:err</returns>
        protected bool CheckWriteResult(string expected)
        {
            // Only the leading characters are compared, so "5515" matches a response beginning
            // "551501".
            return this.getCardText().StartsWith(expected);
        }

        /// <summary>
        /// 書き込んだカードがVerificationされたか
        /// </summary>
        /// <returns>true:OK false:err</returns>
        protected bool tryWriteCard()
        {
            // Performs no write itself; the result comes only from the subclass's IsCardVerified.
            return this.IsCardVerified();
        }
    }
}
