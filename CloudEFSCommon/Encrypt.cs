/*
 * Hides text and piece-order tables behind a password by shifting each byte or number by a hex
 * digit of Common.GetMD5Str applied twice to the password, cycling every 32 positions.
 * StrEncrypt2Bytes pairs with BytesDecrypt2Str, and DicsEncrypt2Str with StrDecrypt2Dics; each
 * pair undoes the other only with the same password.
 */
using CloudEFSInterfaces;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using CloudEFSStaticTools;
namespace CloudEFSCommon
{
    public class Encrypt : IEncrypt
    {
        public string BytesDecrypt2Str(byte[] contentBytes, string pwd)
        {
            // The double hash must have at least 32 hex-digit characters, because position i uses
            // character i % 32 as a shift from 0 to 15.
            string md5Pwd = Common.GetMD5Str(Common.GetMD5Str(pwd));
            for (int i = 0; i < contentBytes.Length; i++)
            {
                int indexForMD5 = i % 32;
                int changeNum = Convert.ToInt32(md5Pwd[indexForMD5].ToString(), 16);
                // Changes the caller's array in place. Byte arithmetic wraps, so 5 shifted down by
                // 15 gives 246, undoing 246 + 15 wrapping to 5.
                contentBytes[i] -= (byte)changeNum;
            }
            string content = Encoding.UTF8.GetString(contentBytes);
            // Removes the 128 characters of padding that StrEncrypt2Bytes adds at each end; text
            // shorter than 256 characters throws.
            content = content.Substring(128, content.Length - 256);
            return content;
        }

        public byte[] StrEncrypt2Bytes(string content, string pwd)
        {
            content = Common.GetRandStrings(128) + content + Common.GetRandStrings(128);
            byte[] contentBytes = Encoding.UTF8.GetBytes(content);
            string md5Pwd = Common.GetMD5Str(Common.GetMD5Str(pwd));
            for (int i = 0; i < contentBytes.Length; i++)
            {
                int indexForMD5 = i % 32;
                int changeNum = Convert.ToInt32(md5Pwd[indexForMD5].ToString(), 16);
                contentBytes[i] += (byte)changeNum;
            }

            return contentBytes;
        }


        public string DicsEncrypt2Str(List<Dictionary<int, int>> dics, string pwd)
        {
            string md5Pwd = Common.GetMD5Str(Common.GetMD5Str(pwd));
            StringBuilder sb = new StringBuilder();
            foreach (Dictionary<int, int> dic in dics)
            {
                sb.Append("<0," + dic.Count + ">");
                for (int i = 0; i < dic.Count; i++)
                {
                    int indexForMD5 = i % 32;
                    int changeNum = Convert.ToInt32(md5Pwd[indexForMD5].ToString(), 16);
                    // Reads keys 0 to Count-1 in order, so each dictionary must hold exactly those
                    // keys.
                    sb.Append(Converter.Decimal2Str(dic[i] + changeNum) + ",");
                }
                sb.Remove(sb.Length - 1, 1);
                sb.Append("|");
            }

            return sb.ToString();
        }

        public List<Dictionary<int, int>> StrDecrypt2Dics(string content, string pwd)
        {
            string md5Pwd = Common.GetMD5Str(Common.GetMD5Str(pwd));
            List<Dictionary<int, int>> dics = new List<Dictionary<int, int>>();
            Regex rex = new Regex("<.+?>(.+?)\\|");
            foreach (Match m in rex.Matches(content))
            {
                Dictionary<int, int> dic = new Dictionary<int, int>();
                 var pieceNums=m.Groups[1].Value.Split(',');
                for (int i = 0; i < pieceNums.Length; i++)
                {
                    int indexForMD5 = i % 32;
                    int changeNum = Convert.ToInt32(md5Pwd[indexForMD5].ToString(), 16);
                    // Makes the decoded number the key and its position the value, which inverts
                    // the table: written values 2,0,1 come back as {2:0, 0:1, 1:2}. A repeated
                    // number makes Add throw.
                    dic.Add(Convert.ToInt32(Converter.Str2Decimal(pieceNums[i]))-changeNum,i);
                }

                dics.Add(dic);
            }

            return dics;
        }
    }
}
