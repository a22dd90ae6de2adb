using System;
using System.IO;

namespace PPTE
{
    /// <summary>
    /// One NARC archive, worked on the file itself: every change is written to disk at once.
    /// All numbers are little-endian. 0x08 holds the file size (u32). The BTAF section starts at
    /// 0x10: its size at 0x14 (u32), the entry count at 0x18 (u16), then from 0x1C a start and an
    /// end offset per entry (u32 each, relative to the GMIF data). BTNF follows BTAF, then GMIF,
    /// whose data starts 8 bytes into it.
    /// </summary>
    public class NARC
    {
        private string path;

        public NARC(string path)
        {
            this.path = path;
        }

        public int Count
        {
            get { return BitConverter.ToUInt16(File.ReadAllBytes(path), 0x18); }
        }

        // Offset of the GMIF section: BTAF at 0x10 plus its size, then BTNF plus its size.
        private static int Gmif(byte[] file)
        {
            int btnf = 0x10 + BitConverter.ToInt32(file, 0x14);
            return btnf + BitConverter.ToInt32(file, btnf + 4);
        }

        public byte[] GetEntry(int index)
        {
            byte[] file = File.ReadAllBytes(path);
            int start = BitConverter.ToInt32(file, 0x1C + (index * 8));
            int end = BitConverter.ToInt32(file, 0x20 + (index * 8));
            byte[] entry = new byte[end - start];

            Array.Copy(file, Gmif(file) + 8 + start, entry, 0, entry.Length);
            return entry;
        }

        /// <summary>
        /// Makes entry index the first size bytes of data. Everything after the old entry moves
        /// by the difference, and so do the later entries' offsets, the GMIF size and the file
        /// size at 0x08. A shrunk entry leaves the file's length as it was, with zeros in the
        /// left-over tail that DeleteFromEnd cuts.
        /// </summary>
        public void ReplaceEntry(int index, int size, byte[] data)
        {
            byte[] file = File.ReadAllBytes(path);
            int gmif = Gmif(file);
            int start = BitConverter.ToInt32(file, 0x1C + (index * 8));
            int end = BitConverter.ToInt32(file, 0x20 + (index * 8));
            int diff = size - (end - start);
            int oldend = gmif + 8 + end;
            byte[] result = new byte[Math.Max(file.Length, file.Length + diff)];

            Array.Copy(file, result, gmif + 8 + start);
            Array.Copy(data, 0, result, gmif + 8 + start, size);
            Array.Copy(file, oldend, result, oldend + diff, file.Length - oldend);

            WriteInt(result, 0x20 + (index * 8), start + size);
            for (int i = index + 1; i < BitConverter.ToUInt16(file, 0x18); i++)
            {
                WriteInt(result, 0x1C + (i * 8), BitConverter.ToInt32(file, 0x1C + (i * 8)) + diff);
                WriteInt(result, 0x20 + (i * 8), BitConverter.ToInt32(file, 0x20 + (i * 8)) + diff);
            }
            WriteInt(result, gmif + 4, BitConverter.ToInt32(file, gmif + 4) + diff);
            WriteInt(result, 0x08, BitConverter.ToInt32(file, 0x08) + diff);

            File.WriteAllBytes(path, result);
        }

        /// <summary>
        /// Makes the file count bytes shorter.
        /// </summary>
        public void DeleteFromEnd(int count)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open))
            {
                stream.SetLength(stream.Length - count);
            }
        }

        private static void WriteInt(byte[] file, int offset, int value)
        {
            BitConverter.GetBytes(value).CopyTo(file, offset);
        }
    }
}
