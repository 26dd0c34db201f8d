namespace TORLATIX.Core
{
    public static class XorEncryption
    {
        public static string EncryptDecrypt(string input)
        {
            // Encryption key as a character array
            char[] key = new char[] { 'X', 'X', 'X', 'X', 'X', 'X' };
            char[] output = new char[input.Length];

            for (int i = 0; i < input.Length; i++)
            {
                // Perform XOR between the character and key char
                output[i] = (char)(input[i] ^ key[i % key.Length]);
            }
            return new string(output);
        }
    }
}
