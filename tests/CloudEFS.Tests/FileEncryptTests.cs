/*
 * Tests of FileEncrypt's local checks and of its choice of piece size, built without a server. The
 * constructor takes the user, token, local code and forbidden names.
 */
using System.IO;
using CloudEFSCommon;
using Xunit;

namespace CloudEFS.Tests
{
    public class FileEncryptTests
    {
        [Fact]
        public void Check_RefusesBadInputBeforeAskingTheServer()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string file = Path.Combine(dir, "a.txt");
            File.WriteAllText(file, "content");
            var fileEncrypt = new FileEncrypt("user", "token", "654321", new[] {"con.txt"});
            string msg;

            // Each call breaks one input while the others stay valid, covering a missing source
            // file, a missing target folder, an empty name, a forbidden name compared regardless
            // of case, and a name without an extension.
            Assert.False(fileEncrypt.Check("b.txt", Path.Combine(dir, "none.txt"), dir, out msg));
            Assert.Equal("请选择正确的加密文件！", msg);
            Assert.False(fileEncrypt.Check("b.txt", file, Path.Combine(dir, "none"), out msg));
            Assert.Equal("请选择正确的加密后的文件存储路径！", msg);
            Assert.False(fileEncrypt.Check("", file, dir, out msg));
            Assert.Equal("加密存储文件名不能为空！", msg);
            Assert.False(fileEncrypt.Check("CON.TXT", file, dir, out msg));
            Assert.Equal("不允许使用此加密文件名！", msg);
            Assert.False(fileEncrypt.Check("noextension", file, dir, out msg));
            Assert.Equal("请输入正确的文件扩展名！", msg);
        }

        /// <summary>
        /// The rows mark the bands. Below 32 bytes or above 2047 MB gives 0, and 32 to 255 bytes
        /// gives 2. Up to 1 MB gives 128, and 1 MB up to 8 MB gives 256. From 8 MB the size doubles
        /// with each doubling of length, up to 4096 at 64 MB and beyond.
        /// </summary>
        [Theory]
        [InlineData(31L, 0)]
        [InlineData(32L, 2)]
        [InlineData(255L, 2)]
        [InlineData(256L, 128)]
        [InlineData(1024 * 1024L - 1, 128)]
        [InlineData(1024 * 1024L, 256)]
        [InlineData(1024 * 1024 * 8L, 512)]
        [InlineData(1024 * 1024 * 16L, 1024)]
        [InlineData(1024 * 1024 * 32L, 2048)]
        [InlineData(1024 * 1024 * 64L, 4096)]
        [InlineData(1024 * 1024 * 2047L, 4096)]
        [InlineData(1024 * 1024 * 2047L + 1, 0)]
        public void GetPieceSize_ChoosesThePieceSizeByLength(long length, int pieceSize)
        {
            Assert.Equal(pieceSize, new FileEncrypt("user", "token", "654321", new string[0]).GetPieceSize(length));
        }
    }
}
