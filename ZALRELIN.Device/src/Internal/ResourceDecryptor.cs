/*
 * Turns an encoded resource stream into plain bytes. A header says whether the payload is
 * DES-encrypted, deflate-compressed, both or neither, and DecryptCore undoes each step in turn.
 * Results pass through two static MemoryStream buffers that every call shares, which is why
 * DecryptSynchronized holds a lock around DecryptCore. Decrypt uses that locked path and calls
 * DecryptCore directly only when the host throws HostProtectionException.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Reflection;
using System.Threading;

namespace ZALRELIN.Device.Internal
{
    class ResourceDecryptor
    {
        /// <summary>
        /// Guards the two shared buffers so that one call's output is not overwritten by another
        /// call in the middle of decoding.
        /// </summary>
        static readonly object syncRoot;
        static readonly int decryptBufferCapacity;
        static readonly int inflateBufferCapacity;
        static readonly MemoryStream decryptBuffer;
        static readonly MemoryStream inflateBuffer;
        static readonly byte reserved;

        static ResourceDecryptor()
        {
            decryptBuffer = null;
            inflateBuffer = null;
            decryptBufferCapacity = int.MaxValue;
            inflateBufferCapacity = int.MinValue;
            decryptBuffer = new MemoryStream(0);
            inflateBuffer = new MemoryStream(0);
            syncRoot = new object();
        }

        public ResourceDecryptor()
            : base()
        {
        }

        static string GetAssemblyName(Assembly assembly)
        {
            string name = assembly.FullName;
            int comma = name.IndexOf(',');
            if (comma >= 0)
                name = name.Substring(0, comma);
            return name;
        }

        /// <summary>
        /// Parses the 16 hex digits after "PublicKeyToken=" in the full name into 8 bytes in text
        /// order, so "0123456789abcdef" gives 01 23 45 67 89 AB CD EF. It returns null for a "null"
        /// token, a missing token or any parse failure.
        /// </summary>
        static byte[] GetPublicKeyToken(Assembly assembly)
        {
            try
            {
                string name = assembly.FullName;
                int index = name.IndexOf("PublicKeyToken=");
                if (index < 0)
                {
                    index = name.IndexOf("publickeytoken=");
                }

                if (index < 0)
                    return null;

                index += 15;
                if (name[index] == 'n' || name[index] == 'N')
                    return null;

                string tokenHex = name.Substring(index, 16);
                long tokenValue = long.Parse(tokenHex, System.Globalization.NumberStyles.HexNumber);
                byte[] token = BitConverter.GetBytes(tokenValue);
                // On little-endian machines BitConverter writes the low byte first, so reversing
                // the bytes restores the order in which the digits were written.
                Array.Reverse(token);
                return token;
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Decrypts and inflates the stream while holding the shared lock.
        /// </summary>
        /// <param name="stream">The encoded stream.</param>
        /// <returns>Byte Array</returns>
        internal static byte[] DecryptSynchronized(Stream stream)
        {
            byte[] result;
            Monitor.Enter(syncRoot);
            try
            {
                result = DecryptCore(0x61, stream);
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
            return result;
        }

        /// <summary>
        /// Decrypts and inflates the stream, without the lock if the host forbids it.
        /// </summary>
        /// <param name="mode">Not used.</param>
        /// <param name="stream">The encoded stream.</param>
        /// <returns>Byte Array</returns>
        internal static byte[] Decrypt(long mode, Stream stream)
        {
            try
            {
                return DecryptSynchronized(stream);
            }
            catch (System.Security.HostProtectionException)
            {
                return DecryptCore(0x61, stream);
            }
        }

        /// <summary>
        /// Decrypts and inflates the stream according to the flags in its header.
        /// </summary>
        /// <param name="mode">Not used.</param>
        /// <param name="stream">The encoded stream.</param>
        /// <returns>Byte Array</returns>
        internal static byte[] DecryptCore(long mode, Stream stream)
        {
            Stream fileStream = stream;
            MemoryStream decryptedStream = null;

            // The flags are stored complemented: a first byte of 0xF5 inverts to 0xFF0A, which
            // sets both the 0x02 and the 0x08 bits, so the payload is decrypted and then inflated.
            UInt16 number = (UInt16)stream.ReadByte();
            number = (UInt16)~number;

            // Skips the other three header bytes, so the rest of the header or the payload starts
            // at offset 4.
            for (int i = 1; i < 0x04; i++)
                stream.ReadByte();

            // Bit 0x02: the next 8 bytes are the IV and the 8 after them are the key, so the
            // ciphertext starts at offset 20 and runs to the end of the stream.
            if ((number & 0x02) != 0)
            {
                var des = new DESCryptoServiceProvider();

                byte[] iv = new byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };

                stream.Read(iv, 0, 8);
                des.IV = iv;

                byte[] key = new byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
                stream.Read(key, 0, 8);

                bool isNull = true;
                foreach (byte b in key)
                {
                    if (b != 0)
                    {
                        isNull = false;
                        break;
                    }
                }

                // An all-zero key in the header means the key comes from the executing assembly's
                // public key token instead.
                if (isNull)
                    key = GetPublicKeyToken(Assembly.GetExecutingAssembly());

                des.Key = key;

                if (decryptBuffer == null)
                {
                    if (decryptBufferCapacity == int.MaxValue)
                        decryptBuffer.Capacity = (int)stream.Length;
                    else
                        decryptBuffer.Capacity = decryptBufferCapacity;
                }
                decryptBuffer.Position = 0;
                decryptBuffer.SetLength(0);

                var decryptor = des.CreateDecryptor();
                int blockSize = decryptor.InputBlockSize;
                byte[] outBuffer = new byte[decryptor.OutputBlockSize];
                byte[] inBuffer = new byte[decryptor.InputBlockSize];
                var position = (int)stream.Position;

                // Transforms whole blocks while more than one block remains and leaves the last
                // block to TransformFinalBlock, which strips the padding under the provider's
                // default PKCS7 mode. For example, 24 bytes of ciphertext give two TransformBlock
                // calls and a final block of 8 bytes.
                while (position + blockSize < stream.Length)
                {
                    stream.Read(inBuffer, 0, blockSize);
                    int written = decryptor.TransformBlock(inBuffer, 0, blockSize, outBuffer, 0);
                    decryptBuffer.Write(outBuffer, 0, written);
                    position += blockSize;
                }

                stream.Read(inBuffer, 0, (int)(stream.Length - position));
                byte[] finalBlock = decryptor.TransformFinalBlock(inBuffer, 0, (int)(stream.Length - position));
                decryptBuffer.Write(finalBlock, 0, finalBlock.Length);

                fileStream = decryptBuffer;
                fileStream.Position = 0;

                decryptedStream = decryptBuffer;
            }
            // Bit 0x08: inflates raw deflate data read from the decrypted buffer when bit 0x02 was
            // also set, and otherwise from the original stream at its current position.
            if ((number & 0x08) != 0)
            {
                // If inflating throws, the error is dropped, and the result falls back to the
                // decrypted bytes when there are any.
                try
                {
                    if (inflateBuffer == null)
                    {
                        if (inflateBufferCapacity == int.MinValue)
                            inflateBuffer.Capacity = (int)fileStream.Length * 2;
                        else
                            inflateBuffer.Capacity = inflateBufferCapacity;
                    }
                    inflateBuffer.Position = 0;
                    inflateBuffer.SetLength(0);

                    var inflater = new System.IO.Compression.DeflateStream(fileStream, System.IO.Compression.CompressionMode.Decompress);
                    int size = 1000;
                    byte[] buffer = new byte[size];
                    int c;
                    do
                    {
                        c = inflater.Read(buffer, 0, size);
                        if (c > 0)
                        {
                            inflateBuffer.Write(buffer, 0, c);
                        }
                    }
                    while (c >= size);

                    decryptedStream = inflateBuffer;
                }
                catch (System.Exception)
                {
                }
            }

            // ToArray copies the buffer, so the caller's array stays unchanged when the next call
            // reuses the shared buffer.
            if (decryptedStream != null)
                return decryptedStream.ToArray();

            // When neither flag is set, the bytes after the 4-byte header are returned unchanged.
            var mdata = new byte[stream.Length - stream.Position];
            stream.Read(mdata, 0, mdata.Length);

            return mdata;
        }
    }
}
