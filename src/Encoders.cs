using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Signs requests to the game server and decodes the player names it sends back.
/// </summary>
public static class Encoders
{
    /// <summary>
    /// Lowercase hex MD5 of the UTF-8 text; signs the server requests.
    /// </summary>
    public static string Md5Sum(string _text)
    {
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(_text));
            StringBuilder builder = new StringBuilder(hash.Length * 2);
            for (int i = 0; i < hash.Length; i++)
            {
                builder.Append(hash[i].ToString("x2"));
            }
            return builder.ToString();
        }
    }

    /// <summary>
    /// The text reversed; the server sends names and picture urls turned round.
    /// </summary>
    public static string TheTurn(string _text)
    {
        char[] chars = _text.ToCharArray();
        Array.Reverse(chars);
        return new string(chars);
    }

    /// <summary>
    /// Decodes Base64 of DES-CBC (key and IV the 8-character key, PKCS7) to UTF-8 text.
    /// </summary>
    public static string DecryptDES(string _text, string _key)
    {
        byte[] key = Encoding.UTF8.GetBytes(_key);
        byte[] data = Convert.FromBase64String(_text);
        using (DES des = DES.Create())
        {
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            using (ICryptoTransform decryptor = des.CreateDecryptor(key, key))
            {
                byte[] plain = decryptor.TransformFinalBlock(data, 0, data.Length);
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
