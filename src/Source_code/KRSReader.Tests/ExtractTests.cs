/*
 * Tests the picture extraction path end to end: each test builds a .krs file in its own temporary
 * folder, reads it through IOController.ReadFiles and splits it with CoreDataFormat.getPicHexs
 * into hex strings. It then checks that list, or the numbered .jpg files written from it. The
 * sample pictures start with the JPEG FFD8 marker and end with FFD9.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace KRSReader.Tests
{
    public class ExtractTests : IDisposable
    {
        private static readonly byte[] Pic1 = { 0xFF, 0xD8, 0xFF, 0xE0, 0x00, 0x10, 0x4A, 0x46, 0xFF, 0xD9 };
        private static readonly byte[] Pic2 = { 0xFF, 0xD8, 0xFF, 0xE0, 0x12, 0x34, 0xAB, 0xFF, 0xD9 };
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh random folder,
        /// which Dispose deletes recursively.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ExtractTests()
        {
            Directory.CreateDirectory(this.dir);
        }

        public void Dispose()
        {
            Directory.Delete(this.dir, true);
        }

        private string MakeKrs(params byte[][] parts)
        {
            string path = Path.Combine(this.dir, "test.krs");
            // Concatenates the parts in order into one file, overwriting any earlier test.krs.
            File.WriteAllBytes(path, parts.SelectMany(p => p).ToArray());
            return path;
        }

        // 与 frmMain.btnExecute_Click 相同的步骤
        private List<string> Extract(string filePath, string picPath)
        {
            IOController ioc = new IOController();
            List<string> list = new CoreDataFormat().getPicHexs(ioc.ReadFiles(filePath));
            for (int i = 0; i < list.Count; i++)
            {
                // Names are picPath plus a 1-based index, so picPath must end in a separator; with
                // dir/ the files are dir/1.jpg and dir/2.jpg.
                ioc.WriteFiles(list[i], picPath + (i + 1) + ".jpg");
            }
            return list;
        }

        [Fact]
        public void ExtractWritesEveryPictureAsNumberedJpg()
        {
            string krs = this.MakeKrs(new byte[] { 0x6B, 0x72, 0x73, 0x00, 0x01 }, Pic1, Pic2);

            Assert.Equal(2, this.Extract(krs, this.dir + Path.DirectorySeparatorChar).Count);
            Assert.Equal(Pic1, File.ReadAllBytes(Path.Combine(this.dir, "1.jpg")));
            Assert.Equal(Pic2, File.ReadAllBytes(Path.Combine(this.dir, "2.jpg")));
        }

        [Fact]
        public void RunNotEndingInFFD9IsLeftOut()
        {
            string krs = this.MakeKrs(Pic1, Pic2, new byte[] { 0x00, 0x11 });

            List<string> list = new CoreDataFormat().getPicHexs(new IOController().ReadFiles(krs));

            // Hex comes back uppercase with no separators, and only Pic1 is expected here.
            Assert.Equal(new[] { "FFD8FFE000104A46FFD9" }, list);
        }

        [Fact]
        public void MissingKrsFileReadsAsNullAndFailsTheExtract()
        {
            string missing = Path.Combine(this.dir, "missing.krs");

            Assert.Null(new IOController().ReadFiles(missing));
            // The null from ReadFiles is passed on unchecked, so the extract ends in a
            // NullReferenceException.
            Assert.Throws<NullReferenceException>(() => this.Extract(missing, this.dir));
        }
    }
}
