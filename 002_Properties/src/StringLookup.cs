/*
 * Turns integer tokens into strings read from an embedded resource. Each result is cached and
 * never evicted, so a token is decoded at most once per process. On the first miss the resource is
 * opened, a header is read that says how keys are stored, and the assembly's public key token is
 * recorded. Each lookup then seeks to an offset derived from the token, reads the key and length,
 * decrypts with Cipher, optionally XORs with the public key token, decompresses, and builds the
 * string. A state value built during setup is checked at several points; the decoded text is
 * returned only when the state matches, and a hexadecimal form is returned otherwise.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

internal static class StringLookup
{
    private static BinaryReader reader;
    private static byte[] sharedKey;
    private static short keyLength;
    private static int state;
    private static byte[] publicKeyToken;
    private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(367);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string DecodeString(int token)
    {
        // One lock covers both setup and lookup, since the reader's stream position and the static
        // key fields are shared by every call.
        lock (cache)
        {
            string result;
            if (cache.TryGetValue(token, out result))
            {
                return result;
            }
            if (reader == null)
            {
                Assembly executing = Assembly.GetExecutingAssembly();
                Assembly calling = Assembly.GetCallingAssembly();
                state = 1610370;
                Stream stream = executing.GetManifestResourceStream("\u2004\u2000\u2001\u2009\u2009\u2005\u2006\u200B\u2009\u2006\u2009\u2009");
                if (stream == null)
                {
                    // The hidden data resource is absent: the token's opaque hexadecimal form
                    // stands in for the string.
                    result = token.ToString("X");
                    cache.Add(token, result);
                    return result;
                }
                // Examines the immediate caller's frame. A missing frame, a null declaring type,
                // or RuntimeMethodHandle as the declaring type each XOR a different value into
                // state, which changes the later checks.
                int skipFrames = 1;
                StackTrace trace = new StackTrace(skipFrames, false);
                state ^= 6470 | skipFrames;
                skipFrames--;
                StackFrame frame = trace.GetFrame(skipFrames);
                MethodBase method = frame == null ? null : frame.GetMethod();
                state ^= skipFrames + 128;
                Type declaringType = method == null ? null : method.DeclaringType;
                if (frame == null)
                {
                    state ^= 219315;
                }
                bool unexpectedCaller = declaringType == typeof(RuntimeMethodHandle);
                state ^= 160;
                if (!unexpectedCaller)
                {
                    unexpectedCaller = declaringType == null;
                    if (unexpectedCaller)
                    {
                        state ^= 219283;
                    }
                }
                if (unexpectedCaller == (trace != null))
                {
                    state ^= 32;
                }
                state ^= 6502 | (skipFrames + 1);
                reader = new BinaryReader(stream);
                // A nonzero header is the length of one key shared by every entry. A zero header
                // instead gives a fixed per-entry key length, where -1 means each entry stores its
                // own length.
                short header = (short)(reader.ReadInt16() ^ 15746);
                if (header == 0)
                {
                    keyLength = (short)(reader.ReadInt16() ^ -31569);
                }
                else
                {
                    sharedKey = reader.ReadBytes(header);
                }
                // calling is overwritten with executing, so the token recorded below always
                // belongs to this assembly.
                calling = executing;
                AssemblyName assemblyName;
                try
                {
                    assemblyName = calling.GetName();
                }
                catch
                {
                    assemblyName = new AssemblyName(calling.FullName);
                }
                publicKeyToken = assemblyName.GetPublicKeyToken();
                // An unsigned assembly yields an empty token, which is treated the same as none.
                if (publicKeyToken != null && publicKeyToken.Length == 0)
                {
                    publicKeyToken = null;
                }
                state = (state & 268435314) ^ 6788;
            }
            // Each token maps to a fixed byte offset in the resource, where its entry begins.
            int offset = token ^ -1993582509;
            reader.BaseStream.Position = offset;
            byte[] key;
            if (sharedKey != null)
            {
                key = sharedKey;
            }
            else
            {
                short length;
                if (keyLength == -1)
                {
                    length = (short)(reader.ReadInt16() ^ 19531 ^ offset);
                }
                else
                {
                    length = keyLength;
                }
                // A stored length of zero gives no key at all for this entry.
                if (length == 0)
                {
                    key = null;
                }
                else
                {
                    key = reader.ReadBytes(length);
                }
            }
            // The top bit marks one byte per character, the next bit marks compressed data, and
            // the low 30 bits hold the byte count.
            int dataLength = reader.ReadInt32() ^ offset ^ 1213770672;
            bool isAnsi = (dataLength & int.MinValue) != 0;
            bool isCompressed = (dataLength & 1073741824) != 0;
            dataLength &= 1073741823;
            byte[] data = Cipher.Decrypt(key, reader.ReadBytes(dataLength));
            // When the state check passes and a public key token exists, each byte is XORed with a
            // token byte rotated left by 3, cycling through the first 8 token bytes.
            if ((publicKeyToken != null) != (state != 1607814))
            {
                for (int i = 0; i < dataLength; i++)
                {
                    byte mask = publicKeyToken[i & 7];
                    mask = (byte)(mask << 3 | mask >> 5);
                    data[i] = (byte)(data[i] ^ mask);
                }
            }
            int check = state - 12;
            byte[] output;
            int outputLength;
            if (!isCompressed)
            {
                output = data;
                outputLength = dataLength;
            }
            else
            {
                // The first four bytes hold the uncompressed size with byte 1 most significant,
                // then bytes 0, 3 and 2. For example, {0x01,0x00,0x00,0x02} gives 0x10200, which
                // is 66048.
                outputLength = data[2] | data[0] << 16 | data[3] << 8 | data[1] << 24;
                output = new byte[outputLength];
                Decompress(data, 4, output);
            }
            // The one-byte path maps each byte straight to the character with that code;
            // everything else is read as UTF-16 little-endian.
            if (isAnsi && check == 1607802)
            {
                char[] chars = new char[outputLength];
                for (int i = 0; i < outputLength; i++)
                {
                    chars[i] = (char)output[i];
                }
                result = new string(chars);
            }
            else
            {
                result = Encoding.Unicode.GetString(output, 0, output.Length);
            }
            check += (127 + (check & 3)) << 5;
            // Only the expected check value keeps the decoded text. Any other value replaces it
            // with a hex string built from the token and length, rather than throwing.
            if (check != 1611930)
            {
                result = (((token + dataLength) ^ 936568) ^ (check & 1293)).ToString("X");
            }
            // Interned, so equal strings from different tokens share one instance.
            result = string.Intern(result);
            cache.Add(token, result);
            // When the cache reaches the capacity it was created with, the reader and key material
            // are released. A later miss reopens the resource and repeats the setup.
            if (cache.Count == 367)
            {
                reader.Close();
                reader = null;
                publicKeyToken = null;
                sharedKey = null;
            }
            return result;
        }
    }

    /// <summary>
    /// Decodes a back-reference stream into a destination array whose length is the expected output
    /// size. A flag byte is read before every group of 8 items; a set bit means a two-byte
    /// back-reference and a clear bit means one literal byte. Returns -1 when a reference points
    /// before the start of the output.
    /// </summary>
    private static int Decompress(byte[] source, int position, byte[] destination)
    {
        int written = 0;
        int flags = 0;
        int flagMask = 128;
        int length = destination.Length;
        while (written < length)
        {
            if ((flagMask = flagMask << 1) == 256)
            {
                flagMask = 1;
                flags = source[position++];
            }
            if ((flags & flagMask) != 0)
            {
                // The top 6 bits of the first byte plus 3 give the count, and the low 10 bits of
                // the pair give the distance. For example, 0x0C 0x05 copies 6 bytes starting 5
                // back.
                int count = (source[position] >> 2) + 3;
                int distance = (source[position] << 8 | source[position + 1]) & 1023;
                position += 2;
                int from = written - distance;
                if (from < 0)
                {
                    return -1;
                }
                // Copying byte by byte lets a run overlap its own output, so a distance of 1
                // repeats the previous byte count times.
                while ((count = count - 1) >= 0 && written < length)
                {
                    destination[written++] = destination[from++];
                }
            }
            else
            {
                destination[written++] = source[position++];
            }
        }
        return 0;
    }
}

internal static class Cipher
{
    /// <summary>
    /// Decrypts in place and returns the same array. Key bytes 0 and 2 seed a linear congruential
    /// generator, and key byte 1 is mixed into every byte.
    /// </summary>
    public static byte[] Decrypt(byte[] key, byte[] data)
    {
        byte seed = key[1];
        int length = data.Length;
        byte previous = (byte)((length + 11) ^ (seed + 7));
        uint generator = (key[0] | (uint)key[2] << 8) + ((uint)previous << 3);
        ushort randomBits = 0;
        for (int i = 0; i < length; i++)
        {
            if ((i & 1) == 0)
            {
                // One generator step supplies 16 bits, which cover two bytes, low byte first.
                generator = generator * 214013u + 2531011u;
                randomBits = (ushort)(generator >> 16);
            }
            byte low = (byte)randomBits;
            randomBits >>= 8;
            byte current = data[i];
            // Each byte is chained to the previous ciphertext byte, not the decrypted one, so
            // every byte depends on the byte before it.
            data[i] = (byte)(current ^ seed ^ (previous + 3) ^ low);
            previous = current;
        }
        return data;
    }
}
