/*
 * Supplies the encoding helpers the game uses: a keyed byte scramble with a checksum that Xint,
 * Slong and Xfloat use to hold numbers in memory, TripleDES-CBC string encryption to and from
 * base64 text, a SHA-1 hex digest, and an RSA signature check for purchase data. The scramble
 * methods share one static key that only Encrypt creates, so Decrypt must come after at least one
 * Encrypt in the same process. The public Encrypt and Decrypt overloads pass that key to private
 * workers, which turn strings into UTF-16 bytes. The other helpers take their keys from the caller
 * and keep no state.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

public class SecurityData
{
    /// <summary>
    /// Shared by every scramble call, and so by all Xint, Slong and Xfloat values; it is set once,
    /// on the first Encrypt, and never replaced. Because it is random, bytes from one run can't be
    /// read back once a new key has been made.
    /// </summary>
    private static string keyCode;

    public SecurityData()
    { }

    /// <summary>
    /// Builds eight characters from secure random bytes: each 4-byte value divided by 2^32 gives a
    /// fraction in [0, 1), which is scaled to a char code from 65 to 116.
    /// </summary>
    public static string MakeCode()
    {
        //인증번호 제조부분은 이곳에서 해주어야 한다.
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        RandomNumberGenerator rng = RandomNumberGenerator.Create();
        byte[] rndBytes = new byte[4];

        //문자 형식으로 8자리 생성
        char cTemp;
        for (int i = 0; i < 8; i++)
        {
            rng.GetBytes(rndBytes);
            double rndValue = BitConverter.ToUInt32(rndBytes, 0) / 4294967296.0;
            // For example, a fraction of 0.25 gives Floor(52 * 0.25 + 65) = 78.
            cTemp = Convert.ToChar(Convert.ToInt32(Math.Floor(52 * rndValue + 65)));    //문자 추출

            sb.Append(cTemp);
        }

        return sb.ToString();
    }

    //inByte sum
    public static byte[] Encrypt(string inStr, ref int sum)
    {
        // The key is made lazily here, so Decrypt only has a key once some Encrypt call has run.
        if (keyCode == null)
        {
            keyCode = MakeCode();
        }
        return Encrypt(inStr, keyCode, ref sum);
    }

    //inByte sum
    public static byte[] Encrypt(string inStr, ref long sum)
    {
        if (keyCode == null)
        {
            keyCode = MakeCode();
        }
        return Encrypt(inStr, keyCode, ref sum);
    }

    //문자열, key를 입력하면 암호화된 바이트 배열을 리턴함
    private static byte[] Encrypt(string str, string key, ref int sum)
    {
        // The 8-char key becomes 16 UTF-16 bytes and is applied cyclically by i % 16; with char
        // codes below 256, every second key byte is 0.
        byte[] key2 = ConvertStringToByteArray(key);

        // sum is reset, then adds up the plain bytes rather than the output, so that Decrypt can
        // check its own result against it.
        sum = 0;
        byte[] inByte = ConvertStringToByteArray(str);
        int len = inByte.Length;
        byte[] outByte = new byte[len];
        byte a;

        for (int i = 0; i < len; i++)
        {
            a = inByte[i];
            sum += a;
            // Adds the key byte modulo 256: 0xF0 plus 0x20 wraps to 0x10. The text "12" has plain
            // bytes 49, 0, 50, 0, so sum becomes 99.
            outByte[i] = (byte)((a + key2[i % key2.Length]) % 256);
        }
        return outByte;
    }

    //문자열, key를 입력하면 암호화된 바이트 배열을 리턴함
    private static byte[] Encrypt(string str, string key, ref long sum)
    {
        // Same steps as the int version; only the type of sum differs.
        byte[] key2 = ConvertStringToByteArray(key);

        sum = 0;
        byte[] inByte = ConvertStringToByteArray(str);
        int len = inByte.Length;
        byte[] outByte = new byte[len];
        byte a;

        for (int i = 0; i < len; i++)
        {
            a = inByte[i];
            sum += a;
            outByte[i] = (byte)((a + key2[i % key2.Length]) % 256);
        }
        return outByte;
    }

    //inByte, sum을 입력하면 원래 문자열을 리턴함.
    public static string Decrypt(byte[] inByte, int sum)
    {
        return Decrypt(inByte, keyCode, sum);
    }

    //inByte, sum을 입력하면 원래 문자열을 리턴함.
    public static string Decrypt(byte[] inByte, long sum)
    {
        return Decrypt(inByte, keyCode, sum);
    }

    //암호화된 바이트 배열, key를 입력하면 원래 문자열을 리턴함
    private static string Decrypt(byte[] inByte, string key, int sum)
    {
        byte[] key2 = ConvertStringToByteArray(key);
        int tempByteSum = 0;

        byte[] outByte = new byte[inByte.Length];
        for (int i = 0; i < inByte.Length; i++)
        {
            byte a = inByte[i];
            // Adding 256 before subtracting keeps the value non-negative, so % 256 undoes the wrap
            // in Encrypt: 0x10 + 256 - 0x20 = 0xF0.
            outByte[i] = (byte)((a + 256 - key2[i % key2.Length]) % 256);
            tempByteSum += outByte[i];
        }

        // When the recomputed sum of the decoded bytes differs from the stored one, the text "0"
        // is returned instead of the decoded string.
        if (sum != tempByteSum)
        {
            return "0";
        }

        return ConvertByteArrayToString(outByte);
    }

    //암호화된 바이트 배열, key를 입력하면 원래 문자열을 리턴함
    private static string Decrypt(byte[] inByte, string key, long sum)
    {
        byte[] key2 = ConvertStringToByteArray(key);
        // tempByteSum is an int here as well; the comparison with sum widens it to long.
        int tempByteSum = 0;

        byte[] outByte = new byte[inByte.Length];
        for (int i = 0; i < inByte.Length; i++)
        {
            byte a = inByte[i];
            outByte[i] = (byte)((a + 256 - key2[i % key2.Length]) % 256);
            tempByteSum += outByte[i];
        }

        if (sum != tempByteSum)
        {
            return "0";
        }

        return ConvertByteArrayToString(outByte);
    }

    /// <summary>
    /// 스트링을 입력받아서 스트링을 리턴해 준다.
    /// </summary>
    /// <param name="str">string</param>
    /// <param name="key">string</param>
    /// <param name="iv">string</param>
    /// <returns></returns>
    public static String EncryptData(String str, String key, String iv)
    {


        // TripleDES takes a 16- or 24-byte key and an 8-byte IV, so key and iv must be ASCII
        // strings of those lengths, or the setters below throw.
        byte[] pwdKey = Encoding.ASCII.GetBytes(key); //Key
        byte[] pwdIV = Encoding.ASCII.GetBytes(iv); //IV
        byte[] inStr = Encoding.ASCII.GetBytes(str); //Encoding Input String

        byte[] outByte = new byte[0];

        TripleDES Alg = TripleDES.Create();
        Alg.IV = pwdIV;
        Alg.Key = pwdKey;
        Alg.Mode = CipherMode.CBC;

        ICryptoTransform Transform = Alg.CreateEncryptor();
        // With the default PKCS7 padding, the output grows to the next multiple of 8 bytes: 5
        // input bytes give 8, and 8 give 16.
        outByte = Transform.TransformFinalBlock(inStr, 0, inStr.Length);
        return Convert.ToBase64String(outByte);
    }


    /// <summary>
    /// 스트링을 입력받아서 스트링을 리턴해 준다.
    /// </summary>
    /// <param name="str">string</param>
    /// <param name="key">string</param>
    /// <param name="iv">string</param>
    /// <returns></returns>
    public static String DecryptData(String str, String key, String iv)
    {
        String result = string.Empty;

        byte[] strByte = null;

        MemoryStream ms = null;

        TripleDESCryptoServiceProvider tdsp = null;
        CryptoStream cs = null;
        ICryptoTransform transform = null;

        StreamReader sr = null;

        try
        {
            // Bad base64, wrong key sizes, or bad padding after a wrong key all throw inside this
            // block; the empty catch turns each of them into an empty result.
            strByte = Convert.FromBase64String(str);
            ms = new MemoryStream(strByte, 0, strByte.Length);

            tdsp = new TripleDESCryptoServiceProvider();
            // Key and IV are read as ASCII bytes, as EncryptData takes them.
            transform = tdsp.CreateDecryptor(Encoding.ASCII.GetBytes(key), Encoding.ASCII.GetBytes(iv));

            cs = new CryptoStream(ms, transform, CryptoStreamMode.Read);

            // StreamReader decodes as UTF-8 by default, which reads the ASCII bytes that
            // EncryptData encrypts unchanged.
            sr = new StreamReader(cs);

            result = sr.ReadToEnd();
        }
        catch (Exception) { }
        finally
        {

            // Release runs from the reader inward to the source stream, each step guarded against
            // null, since an exception may leave later objects unset.
            if (sr != null)
            {
                sr.Close();
                sr = null;
            }

            if (cs != null)
            {
                cs.Clear();
                cs = null;
            }

            if (transform != null)
            {
                transform.Dispose();
                transform = null;
            }

            if (tdsp != null)
            {
                tdsp.Clear();
                tdsp = null;
            }

            if (ms != null)
            {
                ms.Close();
                ms = null;
            }
        }

        return result;
    }


    //String 을 입력받아서 유니코드 byte 배열 리턴
    //String -> Unicode Byte 변환
    private static byte[] ConvertStringToByteArray(string s)
    {
        return new System.Text.UnicodeEncoding().GetBytes(s);
    }

    //Byte 배열을 입력받아서 유니코드 String 리턴
    //Unicode Byte -> String 변환
    private static string ConvertByteArrayToString(byte[] b)
    {
        return new System.Text.UnicodeEncoding().GetString(b, 0, b.Length);
    }

    //String 을 입력받아서 ASCII byte 배열을 리턴해준다.
    //String -> ASCII Byte 변환
    private static byte[] ConvertStringToByteArrayA(string s)
    {
        return new System.Text.ASCIIEncoding().GetBytes(s);
    }

    //Byte 배열을 입력받아서 ASCII String 리턴
    //ASCII Byte -> String 변환

    private static string ConvertByteArrayToStringA(byte[] b)
    {
        return new System.Text.ASCIIEncoding().GetString(b, 0, b.Length);
    }

    //Base64의 스트링을 입력받아서 바이트 배열로 리턴해준다.
    //string -> Base64 Byte 변환
    private static byte[] ConvertStringToByteArrayB(string s)
    {
        return Convert.FromBase64String(s);
    }

    //Byte배열을 입력받아서 Base64의 스트링을 리턴해준다.
    //Base64 Byte -> String 변환
    private static string ConvertByteArrayToStringB(byte[] b)
    {
        return Convert.ToBase64String(b);
    }

    public static String SHAstring(String str)
    {
        // Null or empty input gives an empty string, not the hash of zero bytes.
        if(String.IsNullOrEmpty(str) == true)
            return string.Empty;

        UTF8Encoding utf8 = new UTF8Encoding();
        byte[] doseByte = utf8.GetBytes(str);
        System.Security.Cryptography.SHA1 sha1Csp = new SHA1CryptoServiceProvider();
        byte[] shaResult = sha1Csp.ComputeHash(doseByte);
        // The 20-byte digest becomes 40 lowercase hex characters once the dashes from BitConverter
        // are removed.
        return BitConverter.ToString(shaResult).Replace("-", "").ToLower();
    }

    /// <summary>
    /// Checks an RSA PKCS#1 v1.5 signature with SHA-1 over the ASCII bytes of signedData, using a
    /// base64 X.509 SubjectPublicKeyInfo key and a base64 signature; bad base64 or a non-RSA key
    /// throws instead of returning false.
    /// </summary>
    public static bool verifyPurchase(string publicKey_64, string signedData, string signature)
    {
        RsaKeyParameters publicKey = (RsaKeyParameters)PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey_64));

        // The exponent is used as is; a common value such as 65537 (bytes 01 00 01) has no leading
        // sign byte.
        byte[] lExponentBytes = publicKey.Exponent.ToByteArray();

        // ToByteArray is big-endian two's complement, so a modulus with its top bit set gets a
        // leading 0 byte, while RSAParameters expects the unsigned magnitude; a 2048-bit modulus
        // comes out as 257 bytes and is trimmed to 256.
        byte[] lModulusBytes = publicKey.Modulus.ToByteArray();
        byte[] validLModulusBytes;
        int count = 0;
        
        for (int i = 0; i < lModulusBytes.Length; i++)
        {
            if (lModulusBytes[i] == 0)
                count++;
            else
                break;
        }

        validLModulusBytes = new byte[lModulusBytes.Length - count];
        Array.Copy(lModulusBytes, count, validLModulusBytes, 0, lModulusBytes.Length - count);

        RSAParameters lParam = new RSAParameters();
        lParam.Exponent = lExponentBytes;
        lParam.Modulus = validLModulusBytes;

        RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider();
        rsaProvider.ImportParameters(lParam);
        bool lVerify;
        lVerify = rsaProvider.VerifyData(Encoding.ASCII.GetBytes(signedData), "SHA1", Convert.FromBase64String(signature));

        return lVerify;
    }
}
