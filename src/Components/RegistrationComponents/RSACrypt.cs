/*
 * Encrypts and decrypts short strings with RSA for registration data. Each method first rebuilds
 * the shared static rsa provider through AssignParameter, each with its own machine-store key
 * container name, and then loads an XML key into it. Plain text is handled as UTF-8 and ciphertext
 * as Base64.
 */
using System;
using System.Text;
using System.Security.Cryptography;

public class RSACrypt
{
    public static RSACryptoServiceProvider rsa;

    public static void AssignParameter(string ContainerName)
    {
            // Provider type 1 selects an RSA provider, and UseMachineKeyStore keeps the named
            // container in the machine store rather than the user profile.
            CspParameters cspParameter = new CspParameters(1);
            cspParameter.KeyContainerName = ContainerName;
            cspParameter.Flags = CspProviderFlags.UseMachineKeyStore;
            cspParameter.ProviderName = "Microsoft Strong Cryptographic Provider";
            // Overwrites the shared static field, so the key each method loads afterwards goes
            // into this fresh instance.
            rsa = new RSACryptoServiceProvider(cspParameter);
    }

    public static string EncryptData(string data2Encrypt)
    {
        string PublicRSAKey = @"<RSAKeyValue><Modulus>sdLJpkv+KeHtug3Fppbtz1AFpgXEabfRlygCccH71jzxEULUwfRD+pX1R4nhNpJIVgqz7GLaLEat9drXoQbRGNYvrjw4bRU1pca+8CqCq5tWqUfeXoS+faY14KsSktGMsgYDd30+XgweG0ecAP9rWFo3FkfrAuj0U8/pqpe/eVU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        AssignParameter("picrename");
        rsa.FromXmlString(PublicRSAKey);
        byte[] plainbytes = System.Text.Encoding.UTF8.GetBytes(data2Encrypt);
        // Passing false selects PKCS#1 v1.5 padding, which limits the UTF-8 input to the key
        // length in bytes minus 11.
        byte[] encryptedbytes = rsa.Encrypt(plainbytes, false);
        return Convert.ToBase64String(encryptedbytes);
    }

    public static string DecryptData(string data2Decrypt)
    {
        string PrivateRSAKey = @"<RSAKeyValue>PRIVATE_RSA_KEY_PLACEHOLDER</RSAKeyValue>";
        AssignParameter("picrename_client");

        byte[] encryptedbytes = Convert.FromBase64String(data2Decrypt);

        rsa.FromXmlString(PrivateRSAKey);

        bool DoesItImportPrivatekey = rsa.PublicOnly;
        // Uses the same padding mode (false) as EncryptData, so it can decrypt that method's
        // output.
        byte[] plainbytes = rsa.Decrypt(encryptedbytes, false);

        return System.Text.Encoding.UTF8.GetString(plainbytes);
    }
}
