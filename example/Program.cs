/*
 * Runs one encrypt or decrypt for the brand given as the second argument, then prints the result
 * and three card state checks.
 */
using System;
using braronix;

// dotnet run --project example -- encrypt 1 | decrypt 1
IssuerV9T57 issuer = new IssuerV9T57();
int brandId = int.Parse(args[1]);
// Any first argument other than "encrypt" runs a decrypt.
bool ok = args[0] == "encrypt" ? issuer.CardEncrypt(brandId) : issuer.CardDecrypt(brandId);
Console.WriteLine($"{args[0]} {brandId}: {ok}");
Console.WriteLine($"IsNoCard: {issuer.IsNoCard()}, IsCardVerified: {issuer.IsCardVerified()}, IsCardUnEncrypted: {issuer.IsCardUnEncrypted()}");
