/*
 * Round-trip tests of Encrypt. One checks a string under a local code, and the other checks a pair
 * of random permutation dictionaries sent through the string form.
 */
using System.Collections.Generic;
using CloudEFSCommon;
using CloudEFSInterfaces;
using CloudEFSStaticTools;
using Xunit;

namespace CloudEFS.Tests
{
    public class EncryptTests
    {
        private readonly IEncrypt _encrypt = new Encrypt();

        [Fact]
        public void StrEncrypt2Bytes_GivesTheTextBackOnlyUnderTheSameLocalCode()
        {
            byte[] bytes = _encrypt.StrEncrypt2Bytes("qwerty密码", "654321");

            // The first decryption gets a copy, so the second one works on the untouched array
            // whatever the first call did to it.
            Assert.Equal("qwerty密码", _encrypt.BytesDecrypt2Str((byte[]) bytes.Clone(), "654321"));
            Assert.NotEqual("qwerty密码", _encrypt.BytesDecrypt2Str(bytes, "123456"));
        }

        [Fact]
        public void DicsEncrypt2Str_ReadsBackAsTheInverseOfEachDictionary()
        {
            // 100 pieces in the first dictionary and 70 in the last: numbers of two base-62 digits.
            List<Dictionary<int, int>> dics = Common.GetDics(new[] {100, 70}, 2);

            List<Dictionary<int, int>> back = _encrypt.StrDecrypt2Dics(_encrypt.DicsEncrypt2Str(dics, "654321"), "654321");

            Assert.Equal(new[] {100, 70}, new[] {back[0].Count, back[1].Count});
            for (int i = 0; i < dics.Count; i++)
            {
                for (int j = 0; j < dics[i].Count; j++)
                {
                    // The read-back is the inverse: if dics[0] maps 5 to 42, then back[0] maps 42
                    // to 5.
                    Assert.Equal(j, back[i][dics[i][j]]);
                }
            }
        }
    }
}
