/*
 * Encrypts and decrypts data with DES through a CryptoStream in write mode. It works from file to
 * file, from file to byte array, and from byte array to byte array. Every method turns the int key
 * into its decimal text, takes the first eight characters as the 8-byte DES key, and pairs it with
 * the shared desIv, so data decrypts only with the same key number. Input is pumped into the
 * crypto stream in 500 KB chunks. Closing that stream writes or checks the final padded block,
 * which must happen before the output is read.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;


namespace Fennovel.BP.SmartBattery.Utility
{
    public class Encrypt
    {
        #region 私钥

        //使得输入密码必须输入8位，汉字算一个字符  
        private static readonly byte[] desIv = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };


        public static void EncryptFileToFile(string inFilePath, string outFilePath, int key)
        {
            // For example, key 123456789 gives "123456789", whose first eight characters
            // "12345678" become the key bytes. Keys that differ only after the eighth character
            // therefore produce the same DES key. A key with fewer than eight characters, such as
            // 1234567, makes Substring throw ArgumentOutOfRangeException before any file is
            // opened.
            string publicKey = key.ToString(); //密钥  

            byte[] keyIV = System.Text.Encoding.UTF8.GetBytes(publicKey.Substring(0, 8));
            FileStream inFileStream = new FileStream(inFilePath, FileMode.Open, FileAccess.Read);
            FileStream outFie_Stream = new FileStream(outFilePath, FileMode.OpenOrCreate, FileAccess.Write);
            // OpenOrCreate keeps an existing file's contents, so truncating here stops the tail of
            // an older, longer file from remaining after the new output.
            outFie_Stream.SetLength(0);//清空原有加密文件所有数据
            byte[] bytesFile = new byte[500 * 1024];//分成500KB块来读取文件
            long offset = 0;//设置初始偏移量
            long fileTB = inFileStream.Length;//获取文件大小
            int readByte;
            {
                var desByte = new DESCryptoServiceProvider();
                using (var myCrypt = new CryptoStream(outFie_Stream, desByte.CreateEncryptor(keyIV, desIv), CryptoStreamMode.Write))//通过带文件流初始化加密流cs
                {
                    // Read may return fewer bytes than requested, so offset adds the count
                    // actually read, and the loop runs until the length taken up front has been
                    // consumed.
                    while (offset < fileTB)//循环读取文件
                    {
                        readByte = inFileStream.Read(bytesFile, 0, bytesFile.Length);
                        myCrypt.Write(bytesFile, 0, readByte);//cs流进行加密
                        offset += readByte;
                    }
                    // Closing flushes the final block. With the default PKCS7 padding, 20 input
                    // bytes become 24 output bytes, and even empty input yields one 8-byte block.
                    // Closing also closes outFie_Stream.
                    myCrypt.Close();
                }
            }
            outFie_Stream.Close();
            inFileStream.Close();
        }

        /// <summary>
        /// Mirror of EncryptFileToFile using CreateDecryptor; the padding is removed when the
        /// crypto stream closes, so the key number must match the one used to encrypt.
        /// </summary>
        public static void DecodeFileToFile(string inFilePath, string outFilePath, int key)
        {
            string publicKey = key.ToString(); //密钥  
            byte[] keyIV = System.Text.Encoding.UTF8.GetBytes(publicKey.Substring(0, 8));
            FileStream inFileStream = new FileStream(inFilePath, FileMode.Open, FileAccess.Read);
            FileStream outFie_Stream = new FileStream(outFilePath, FileMode.OpenOrCreate, FileAccess.Write);
            outFie_Stream.SetLength(0);//清空原有加密文件所有数据
            byte[] bytesFile = new byte[500 * 1024];//分成500KB块来读取文件
            long offset = 0;//设置初始偏移量
            long fileTB = inFileStream.Length;//获取文件大小
            int readByte;

            {
                var desByte = new DESCryptoServiceProvider();
                using (var myCrypt = new CryptoStream(outFie_Stream, desByte.CreateDecryptor(keyIV, desIv), CryptoStreamMode.Write))//通过带文件流初始化加密流cs
                {
                    while (offset < fileTB)//循环读取文件
                    {
                        readByte = inFileStream.Read(bytesFile, 0, bytesFile.Length);
                        myCrypt.Write(bytesFile, 0, readByte);//cs流进行解密
                        offset += readByte;
                    }
                    myCrypt.Close();
                }
            }
            outFie_Stream.Close();
            inFileStream.Close();
        }

        /// <summary>
        /// Decrypts a file into memory instead of a second file, so the whole plaintext is held in
        /// one MemoryStream and memory grows with the file size.
        /// </summary>
        public static byte[] DecodeFileToByte(string inFilePath, int key)
        {
            string publicKey = key.ToString(); //密钥  
            byte[] keyIV = System.Text.Encoding.UTF8.GetBytes(publicKey.Substring(0, 8));
            FileStream inFileStream = new FileStream(inFilePath, FileMode.Open, FileAccess.Read);
            MemoryStream outFie_Stream = new MemoryStream();
            outFie_Stream.SetLength(0);//清空原有加密文件所有数据
            byte[] bytesFile = new byte[500 * 1024];//分成500KB块来读取文件
            long offset = 0;//设置初始偏移量
            long fileTB = inFileStream.Length;//获取文件大小
            int readByte;

            {
                var desByte = new DESCryptoServiceProvider();
                using (var myCrypt = new CryptoStream(outFie_Stream, desByte.CreateDecryptor(keyIV, desIv), CryptoStreamMode.Write))//通过带文件流初始化加密流cs
                {
                    while (offset < fileTB)//循环读取文件
                    {
                        readByte = inFileStream.Read(bytesFile, 0, bytesFile.Length);
                        myCrypt.Write(bytesFile, 0, readByte);//cs流进行解密
                        offset += readByte;
                    }
                    myCrypt.Close();
                    // ToArray comes after myCrypt.Close because only then has the last block been
                    // decrypted and written; MemoryStream.ToArray still returns the data once the
                    // stream is closed.
                    var result = outFie_Stream.ToArray();
                    outFie_Stream.Close();
                    inFileStream.Close();
                    return result;
                }
            }
        }

        /// <summary>
        /// Same steps as EncryptFileToFile with both ends in memory; the input MemoryStream wraps
        /// srcBs rather than copying it.
        /// </summary>
        public static byte[] EncryptByteToByte(byte[] srcBs, int key)
        {
            string publicKey = key.ToString(); //密钥  
            byte[] keyIV = System.Text.Encoding.UTF8.GetBytes(publicKey.Substring(0, 8));
            MemoryStream inFileStream = new MemoryStream(srcBs);
            MemoryStream outFie_Stream = new MemoryStream();
            outFie_Stream.SetLength(0);//清空原有加密文件所有数据
            byte[] bytesFile = new byte[500 * 1024];//分成500KB块来读取文件
            long offset = 0;//设置初始偏移量
            long fileTB = inFileStream.Length;//获取文件大小
            int readByte;
            {
                var desByte = new DESCryptoServiceProvider();
                using (var myCrypt = new CryptoStream(outFie_Stream, desByte.CreateEncryptor(keyIV, desIv), CryptoStreamMode.Write))//通过带文件流初始化加密流cs
                {
                    while (offset < fileTB)//循环读取文件
                    {
                        readByte = inFileStream.Read(bytesFile, 0, bytesFile.Length);
                        myCrypt.Write(bytesFile, 0, readByte);//cs流进行加密
                        offset += readByte;
                    }
                    myCrypt.Close();
                    outFie_Stream.Close();
                    inFileStream.Close();
                    // Both streams are already closed here; ToArray still returns the ciphertext,
                    // which includes the padded final block written by Close.
                    return outFie_Stream.ToArray();
                }
            }
        }

        /// <summary>
        /// Inverse of EncryptByteToByte: decoding its output with the same key returns the original
        /// bytes.
        /// </summary>
        public static byte[] DecodeByteToByte(byte[] srcBs, int key)
        {
            string publicKey = key.ToString(); //密钥  
            byte[] keyIV = System.Text.Encoding.UTF8.GetBytes(publicKey.Substring(0, 8));
            MemoryStream inFileStream = new MemoryStream(srcBs);
            MemoryStream outFie_Stream = new MemoryStream();
            outFie_Stream.SetLength(0);//清空原有加密文件所有数据
            byte[] bytesFile = new byte[500 * 1024];//分成500KB块来读取文件
            long offset = 0;//设置初始偏移量
            long fileTB = inFileStream.Length;//获取文件大小
            int readByte;
            {
                var desByte = new DESCryptoServiceProvider();
                using (var myCrypt = new CryptoStream(outFie_Stream, desByte.CreateDecryptor(keyIV, desIv), CryptoStreamMode.Write))//通过带文件流初始化加密流cs
                {
                    while (offset < fileTB)//循环读取文件
                    {
                        readByte = inFileStream.Read(bytesFile, 0, bytesFile.Length);
                        myCrypt.Write(bytesFile, 0, readByte);//cs流进行解密
                        offset += readByte;
                    }
                    myCrypt.Close();
                    outFie_Stream.Close();
                    inFileStream.Close();
                    return outFie_Stream.ToArray();
                }
            }
        }
        #endregion
    }
}
