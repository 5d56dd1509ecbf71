/*
 * A contract for encryption under a password. A string round-trips through bytes. A list of
 * dictionaries goes to a string and back, and EncryptTests checks that each dictionary comes back
 * inverted.
 */
using System.Collections.Generic;

namespace CloudEFSInterfaces
{
    public interface IEncrypt
    {
        string BytesDecrypt2Str(byte[] contentBytes, string pwd);

        byte[] StrEncrypt2Bytes(string content, string pwd);

        string DicsEncrypt2Str(List<Dictionary<int, int>> dics, string pwd);

        List<Dictionary<int, int>> StrDecrypt2Dics(string content, string pwd);
    }
}
