namespace braronix
{
  /// <summary>
  /// Card encryption contract keyed by brand id. Encrypt and decrypt report failure through the
  /// bool result, and the three checks report the card's current state.
  /// </summary>
  interface IssuerV9Encryptable
  {
    /// <summary>
    /// カードを暗号化
    /// </summary>
    /// <param name="brandId">BrandId</param>
    /// <returns>true:OK false:err</returns>
    bool CardEncrypt(int brandId);

    /// <summary>
    /// カードを復号化
    /// </summary>
    /// <param name="brandId">BrandId</param>
    /// <returns>true:OK false:err</returns>
    bool CardDecrypt(int brandId);

    /// <summary>
    /// カードはVerificationされているか
    /// </summary>
    /// <returns>true:has false:don't have</returns>
    bool IsCardVerified();

    /// <summary>
    /// カードが暗号化されていないか
    /// </summary>
    /// <returns>true:equal false:not equal</returns>
    bool IsCardUnEncrypted();

    /// <summary>
    /// カードがNoCardか
    /// </summary>
    /// <returns>true:equal false:not equal</returns>
    bool IsNoCard();

  }
}
