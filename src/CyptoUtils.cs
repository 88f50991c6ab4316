using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 通讯加密: AES (CBC, PKCS7) under the key held here. The random IV leads the cipher bytes, and the whole
/// travels as Base64 text.
/// </summary>
public static class CyptoUtils
{
    private const int IV_SIZE = 16;
    private static readonly byte[] mKey = Encoding.ASCII.GetBytes("DL-Runner:HttpDataBase#2016-key!");

    public static string Encrypt(string text)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = mKey;
            byte[] iv = aes.IV;
            byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), iv);
            byte[] data = new byte[IV_SIZE + cipher.Length];
            Buffer.BlockCopy(iv, 0, data, 0, IV_SIZE);
            Buffer.BlockCopy(cipher, 0, data, IV_SIZE, cipher.Length);
            return Convert.ToBase64String(data);
        }
    }

    public static string Decrypt(string text)
    {
        byte[] data = Convert.FromBase64String(text);
        using (Aes aes = Aes.Create())
        {
            aes.Key = mKey;
            byte[] plain = aes.DecryptCbc(new ReadOnlySpan<byte>(data, IV_SIZE, data.Length - IV_SIZE), new ReadOnlySpan<byte>(data, 0, IV_SIZE));
            return Encoding.UTF8.GetString(plain);
        }
    }
}
