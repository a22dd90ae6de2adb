using System;
using System.IO;
using Xunit;

namespace PPTE.Tests
{
    public class NARCTests
    {
        /// <summary>
        /// Three entries of 3, 4 and 2 bytes.
        /// </summary>
        private static readonly byte[][] Entries = { new byte[] { 1, 2, 3 }, new byte[] { 4, 5, 6, 7 }, new byte[] { 8, 9 } };

        private static NARC Archive(out string path)
        {
            path = Path.GetTempFileName();
            File.WriteAllBytes(path, Archives.Narc(Entries));
            return new NARC(path);
        }

        [Fact]
        public void GrownEntryMovesLaterEntriesAndSizes()
        {
            string path;
            NARC narc = Archive(out path);
            int length = (int)new FileInfo(path).Length;

            // The second argument is the new length, so entry 1 grows from 4 to 6 bytes and the
            // seventh byte is not stored.
            narc.ReplaceEntry(1, 6, new byte[] { 10, 11, 12, 13, 14, 15, 99 });

            byte[] file = File.ReadAllBytes(path);
            Assert.Equal(length + 2, file.Length);
            // Offset 0x08 holds the whole file size.
            Assert.Equal(file.Length, BitConverter.ToInt32(file, 0x08));
            // With three entries GMIF starts at 0x44; its size counts its 8-byte head.
            Assert.Equal(file.Length - 0x44, BitConverter.ToInt32(file, 0x48));
            Assert.Equal(3, narc.Count);
            Assert.Equal(Entries[0], narc.GetEntry(0));
            Assert.Equal(new byte[] { 10, 11, 12, 13, 14, 15 }, narc.GetEntry(1));
            Assert.Equal(Entries[2], narc.GetEntry(2));
        }

        [Fact]
        public void ShrunkEntryThenDeleteFromEndKeepsTheOthers()
        {
            string path;
            NARC narc = Archive(out path);
            int length = (int)new FileInfo(path).Length;

            // Shrinking moves later entries forward but keeps the file length, and DeleteFromEnd
            // then cuts the two spare bytes.
            narc.ReplaceEntry(0, 1, new byte[] { 42 });
            Assert.Equal(length, new FileInfo(path).Length);
            narc.DeleteFromEnd(2);

            byte[] file = File.ReadAllBytes(path);
            Assert.Equal(length - 2, file.Length);
            Assert.Equal(file.Length, BitConverter.ToInt32(file, 0x08));
            Assert.Equal(new byte[] { 42 }, narc.GetEntry(0));
            Assert.Equal(Entries[1], narc.GetEntry(1));
            Assert.Equal(Entries[2], narc.GetEntry(2));
        }
    }
}
