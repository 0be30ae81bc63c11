/*
 * Provides a repeating-key XOR stream transform for file reads and writes, plus a reversible
 * per-digit scramble for hex strings. The stream routines share state in the public fields.
 * initialize or EncryptDataStreamInit sets the key and resets the positions, and each
 * EncryptDataStream call continues where the previous one stopped. Reading data back must
 * therefore start from the same state and process the bytes in the same order. Because XOR undoes
 * itself, the same call both encrypts and decrypts.
 */
using System.IO;
using System.Text;
using ElriVo;

namespace SolreDex
{
    public class Encryption
    {
        public uint StreamKeyPos;
        public uint StreamBlockPos;
        public byte[] StreamKey;
        /// <summary>
        /// Each key byte covers StreamBlkSize + 1 data bytes before the next key byte is used.
        /// </summary>
        public uint StreamBlkSize;
        public bool b_BypassEncr;
        /// <summary>
        /// Resets the stream state and installs a fixed ASCII key with block size 5. b_BypassEncr
        /// is left true, so stream calls change nothing until a caller sets it to false.
        /// </summary>
        public void initialize()
        {
            StreamKeyPos = 0;
            StreamBlockPos = 0;
            StreamKey = null;
            StreamBlkSize = 0;
            b_BypassEncr = true;
            EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
        }

        private void fixencryption(byte[] data, byte datalength, byte[] key, byte block_size)
        {
            int keylength = key.Length;
            int y = 0;
            int x = 0;
            if (!b_BypassEncr)
            {
                while (y < datalength)
                {
                    x = 0;
                    while (x <= block_size)
                    {
                        data[y] = (byte)(data[y] ^ key[x]);
                        y++;
                        x++;
                    }
                    x++;
                    if (x == keylength)
                    {
                        x = 0;
                    }
                    else
                    {
                        x++;
                    }
                }
            }
        }
        /// <summary>
        /// Restarts at key byte 0 and block offset 0; b_BypassEncr is not changed.
        /// </summary>
        public void EncryptDataStreamInit(string key, byte block_size)
        {
            StreamKeyPos = 0;
            StreamBlockPos = 0;

            StreamBlkSize = block_size;
            StreamKey = Encoding.ASCII.GetBytes(key);

        }

        public void UniCodeEncryptDataStream(byte[] lpBuf, int datalength)
        {
            EncryptDataStream(lpBuf, datalength);
          
        }
        public void EncryptDataStream(byte[] data, int datalength)
        {
            int i = 0;
            // StreamKey is read before the bypass check, so a key must be set even when bypassing.
            int sz = StreamKey.Length;
            if (!b_BypassEncr)
            {
                while (i < datalength)
                {
                    // The else branch consumes no data byte and only advances the key. Example
                    // with StreamBlkSize 5 from a fresh state: bytes 0–5 use key byte 0, then
                    // bytes 6–11 use key byte 1.
                    if (StreamBlockPos <= StreamBlkSize)
                    {
                        data[i] = (byte)(data[i] ^ StreamKey[StreamKeyPos]);
                        StreamBlockPos++;
                        i++;
                    }
                    else
                    {
                        StreamBlockPos = 0;
                        StreamKeyPos++;
                        if (StreamKeyPos == sz)
                            StreamKeyPos = 0;
                    }
                }
            }
        }

        public byte[] FileRead(System.IO.FileStream Infile, int nCount)
        {
            byte[] szMsg = new byte[nCount];
            Infile.Read(szMsg, 0, nCount);
            EncryptDataStream(szMsg, nCount);
            return szMsg;
        }

        public string FileReadString(System.IO.FileStream Infile, int nCount)
        {
            byte[] szMsg = new byte[nCount];
            Infile.Read(szMsg, 0, nCount);
            EncryptDataStream(szMsg, nCount);
            // Decodes as UTF-16 little-endian at two bytes per character, so nCount should be
            // even.
            char[] sz = Encoding.Unicode.GetChars(szMsg);
            string s = new string(sz);
            return s;
        }

        /// <summary>
        /// Transforms lpBuf in place before writing, so afterwards the caller's buffer holds the
        /// encrypted bytes.
        /// </summary>
        public void FileWrite(FileStream OutFile, byte[] lpBuf, int nCount)
        {
            EncryptDataStream(lpBuf, nCount);
            OutFile.Write(lpBuf, 0, nCount);
        }

        public void FileWriteString(FileStream OutFile, string sText)
        {
            
            byte[] lpbu = FileOperation.GetBytes(sText);
            // Writes two bytes per character, the width FileReadString decodes.
            int sz = sText.Length * 2;
            EncryptDataStream(lpbu, sz);
            OutFile.Write(lpbu, 0, sz);
        }
        /// <summary>
        /// Expects digits 0–9 and A–F. Each output digit is the running sum of (value + 1) mod 16:
        /// for "12", 1+1=2 gives '2', then 2+2+1=5 gives '5', so the result is "25". s needs len +
        /// 1 bytes, because a zero is written at index len.
        /// </summary>
        public void EncryptHexString(byte[] s, int len)
        {
            byte[] table = Encoding.ASCII.GetBytes("0123456789ABCDEF");
            int key = 0;
            for (int i = 0; i < len; i++)
            {
                int y;
                if (s[i] >= 'A')
                    y = 10 + s[i] - 'A';
                else
                    y = s[i] - '0';
                if (i == 0)
                    key = y + 1;
                else
                    key = key + y + 1;
                key %= table.Length;
                s[i] = table[key];
            }
            s[len] = 0;
        }

        /// <summary>
        /// Reverses EncryptHexString. Each encoded digit equals the running key, so the previous
        /// encoded value + 1 is subtracted, wrapping by 16. For "25": 2−1 gives '1', then 5−3 gives
        /// '2', so the result is "12".
        /// </summary>
        public string DecryptHexString(string str, int len)
        {
            string table = "0123456789ABCDEF";
            System.Text.StringBuilder str1 = new System.Text.StringBuilder(str);
            int t; 
            int prev = 0;
            int y; 
            for(int i = 0; i<len; i++)
            {
                if (str[i] >= 'A')
                    y = 10 + str[i] - 'A';
                else
                    y = str[i] - '0';

                int key;
                if (i == 0)
                {
                    key = 1;
                }
                else
                {
                    key = prev + 1;
                }
                if (y < key)
                    t = table.Length + y - key;
                else
                    t = y - key;
                str1[i] = table[t];
                prev = y;
            }
            return str1.ToString();
        }
        private void EncryptAsciString(byte[] s, int len)
        {
            byte[] table = Encoding.ASCII.GetBytes("0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz");
            int key = 0;
            int y = 0;
            for (int i = 0; i < len; i++)
            {
                if (s[i] >= 'a')
                    y = 36 + s[i] - 'a';
                else if (s[i] >= 'A')
                    y = 10 + s[i] - 'A';
                else
                    y = s[i] - '0';
                if (i == 0)
                    key = y + 1;
                else
                    key = key + y + 1;
                key %= table.Length;
                s[i] = table[key];
            }
        }
    }
}
