/*
 * Encrypts a file by cutting it into equal pieces and writing them in a shuffled order, and
 * decrypts it by putting them back in order. Encrypt sizes the pieces with GetPieceSize and
 * InitEncryptInfo and handles the file in 128 MiB blocks, each with its own order table. While the
 * blocks are written, a second thread sends the tables, piece size and fill count to the service.
 * Decrypt gets them back through GetDicsAndFileInfo, where StrDecrypt2Dics inverts each table.
 * Check and CheckExist test local paths and names, ask the service about the name, and report
 * problems as a message, not an exception.
 */
using CloudEFSInterfaces;
using CloudEFSModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using CloudEFSStaticTools;
using CloudEFSCommonServices.ServiceReference2;

namespace CloudEFSCommon
{
    public class FileEncrypt : IFileEncrypt
    {
        private readonly string[] _forbidFileNames;
        private readonly string _localpwd;
        private readonly string _token;
        private readonly string _username;

        /// <summary>
        /// One instance encodes both the token and the tables, each keyed by the local password.
        /// </summary>
        private readonly IEncrypt encrypt;

        public FileEncrypt(string username, string token, string localpwd, string[] forbidFileNames)
        {
            _forbidFileNames = forbidFileNames;
            _username = username;
            _localpwd = localpwd;
            _token = token;
            encrypt = new Encrypt();
        }

        public bool CheckExist(string filePath, string savePath,out string msg)
        {
                   if (!File.Exists(filePath))
                   {
                       msg = "请选择正确的解密文件！";
                       return false;
                   }
                   if (!Directory.Exists(savePath))
                   {
                       msg = "请选择正确的解密后的文件存储路径！";
                       return false;
                   }
                // Only -1 and -2 count as failures; any other answer from the service is accepted.
                int saved = Common._wcf.CheckDecryptFileName(_username, Path.GetFileName(filePath));
            switch (saved)
            {
                case -1:
                       msg = "用户名不存在！";
                       return false;
                case -2:
                    msg = "该文件解密信息不存在！";
                    return false;
            }
                   msg = "ok";
                   return true;
        }

        private List<Dictionary<int, int>> GetDicsAndFileInfo(string fileName, out string decryptedName,out int pieceSize, out int fillCount)
        {
            // The out values are set first so they are still assigned when the catch returns null.
            decryptedName = null;
            pieceSize = 0;
            fillCount = 0;
            try
            {
                Task<FileDownloadData> downloadf = Common._wcf.GetDics(new FileDownloadMessage()
                    {
                        SaveName = fileName,
                        Token = encrypt.StrEncrypt2Bytes(_token, _localpwd),
                        UserName = _username
                    }
                    );
                // Blocks until the service answers; a faulted call throws here and ends up in the
                // catch.
                downloadf.Wait();
                List<Dictionary<int, int>> dics = null;
                using (MemoryStream dicms = new MemoryStream())
                {
                    downloadf.Result.FileData.CopyTo(dicms);
                    // GetBuffer can return more bytes than were written. The unused zero bytes
                    // become text after the last '|', where the table pattern never matches.
                    string dicscontent = Encoding.UTF8.GetString(dicms.GetBuffer());
                  dics=encrypt.StrDecrypt2Dics(dicscontent,_localpwd);
            }
                decryptedName = downloadf.Result.FileName;
            pieceSize = downloadf.Result.PieceSize;
            fillCount = downloadf.Result.FillCount;
            return dics;
            }
            catch (Exception)
            {
                // A failed call, or an answer with no dictionaries, leaves Decrypt nothing to use.
                return null;
            }
        }

        public int Decrypt(string fileName, FileViewModel model, out string msg)
            {
            model.Progress = 5;

            string decryptedName;
            int pieceSize;
            int fillCount;
            var dics = GetDicsAndFileInfo(fileName, out decryptedName, out pieceSize, out fillCount);

                model.Progress = 25;



                if (dics == null)
                {
                   msg = "未能成功获取解密信息！";
                    model.Progress = 100;
                    return -1;
                }
                // The encrypted data comes from DecryptFilePath; fileName only selects the tables
                // on the service.
                using (FileStream fs = new FileStream(model.DecryptFilePath,FileMode.Open,FileAccess.Read))
                {


                    // The directory and the name are joined by concatenation, so the directory
                    // string needs its trailing separator.
                    using (FileStream fs2 = new FileStream(model.DecryptFile2Path + decryptedName,FileMode.Create))
                    {
                        for (int i = 0; i < dics.Count; i++)
                        {
                           // Each table covers one 128 MiB block. For files that Encrypt accepts,
                           // i is at most 15, so the int product (15 × 134217728 = 2013265920)
                           // stays below int.MaxValue.
                           fs.Seek(i*128*1024*1024, SeekOrigin.Begin);
                           fs2.Seek(i*128*1024*1024, SeekOrigin.Begin);
                            // Every block but the last holds exactly 128 MiB, because each piece
                            // size is a power of two that divides it. The last block's buffer also
                            // holds the padding.
                            byte[] bs = new byte[dics[i].Count*pieceSize];
                            int startindex = 0;
                            int read;
                            // Loops because Read may return fewer bytes than asked for; it stops
                            // when the buffer is full or the file ends.
                            while ((read = fs.Read(bs, startindex, bs.Length - startindex)) != 0)
                            {
                                startindex += read;
                            }
                            for (int j = 0; j < dics[i].Count; j++)
                            {
                                // The original file's final piece ends in fillCount bytes of '#'
                                // padding, so only pieceSize - fillCount bytes are written. A
                                // 1000-byte file with 128-byte pieces writes 104 of that piece's
                                // 128 bytes.
                                if (i == dics.Count - 1&&j==dics[i].Count-1&&fillCount!=0)
                                {
                                    fs2.Write(bs, dics[i][j]*pieceSize, pieceSize-fillCount);
                                }
                                else
                                {
                                    // The inverted table gives, for output piece j, the position
                                    // of that piece in the encrypted block.
                                    fs2.Write(bs, dics[i][j]*pieceSize, pieceSize);
                                }
                            }
                            model.Progress =  (int) (i*1.0/dics.Count*100)+25;
                         }
                    }
                }
                model.Progress = 100;
                msg = "解密成功！";
                    return 1;
            }

        public bool Check(string fileName, string filePath, string savePath, out string msg)
        {
            if (!File.Exists(filePath))
            {
                msg = "请选择正确的加密文件！";
                return false;
            }
            if (!Directory.Exists(savePath))
            {
                msg = "请选择正确的加密后的文件存储路径！";
                return false;
            }
            if (string.IsNullOrEmpty(fileName))
            {
                msg = "加密存储文件名不能为空！";
                return false;
            }
            bool inForbidNames = false;
            foreach (string forbidName in _forbidFileNames)
            {
                // The entered name is lower-cased before comparing, while list entries are
                // compared as given.
                if (forbidName==fileName.ToLower())
                {
                    inForbidNames = true;
                    break;
                }
            }
            if (inForbidNames)
            {
                msg = "不允许使用此加密文件名！";
                return false;
            }
             // The pattern is unanchored. It needs at least one character, then a dot and a word
             // character somewhere, so "a.txt" and "a.b c" pass and ".txt" fails.
             Regex regex = new Regex(".+\\.\\w+");
            if (!regex.IsMatch(fileName))
            {
                msg = "请输入正确的文件扩展名！";
                return false;
            }

            // As in CheckExist, only -1 and -2 block the name.
            int saved = Common._wcf.CheckFileName(_username, fileName);
            switch (saved)
            {
                case -1:
                         msg = "用户名不存在！";
                         return false;
                case -2:
                          msg = "文件名已存在！";
                          return false;
            }
           msg = "ok";
            return true;
        }

       

        public int Encrypt(string path, FileViewModel model)
        {
            int sendsuccess = 0;
            using (FileStream fs=new FileStream(path,FileMode.Open,FileAccess.Read))
            {
                long length;
                int pieceSize;
                int fillcount;
                int dicCount;
                int []pieceNums;
                // -2 means GetPieceSize rejected the length, either under 32 bytes or over 2047
                // MiB.
                int flag=InitEncryptInfo(fs, out length, out pieceSize, out fillcount, out dicCount, out pieceNums);
                if (flag != 1)
                {
                    model.Progress = 100;
                    return flag;
                }

                model.Progress = 20;
              // The loop below needs each table to have keys 0 to Count-1, with values that are
              // piece positions inside its block.
              var dics = Common.GetDics(pieceNums, dicCount);
            
                // The upload runs alongside the file writing. This thread writes sendsuccess, and
                // the result is read only after Join.
                Thread send = new Thread(()=>
                    {
                    try
                    {
                        string dicsContent = encrypt.DicsEncrypt2Str(dics, _localpwd);
                     MemoryStream dicms=new MemoryStream(Encoding.UTF8.GetBytes(dicsContent));
                      Task<Msg> sendf= Common._wcf.SendDics(new FileUploadMessage()
                            {
                                FileData = dicms,
                                DataLength = (int) dicms.Length,
                                FileExtension = Path.GetExtension(model.EncryptFilePath),
                                FileName = Path.GetFileNameWithoutExtension(model.EncryptFilePath),
                                FillCount = fillcount,
                                PieceSize = pieceSize,
                                SaveName = model.EncryptFileName,
                                UserName = _username,
                                Token = encrypt.StrEncrypt2Bytes(_token,_localpwd)
                            }
                          );
                        sendf.Wait();
                    if (sendf.Result.Status == 1)
                    {
                       sendsuccess=1;
                        return;
                    }
                        if (sendf.Result.Status == -2)
                        {
                            sendsuccess= -2;
                            return;
                        }
                    sendsuccess = -1;
                    }
                    catch (Exception)
                    {
                        // A failed or timed-out call must not end the program from this thread.
                        sendsuccess = -1;
                    }
                });
                send.Start();

                model.Progress = 30;

                using (FileStream fs2 = new FileStream(model.EncryptFile2Path+model.EncryptFileName,FileMode.Create))
                {
                    for (int i = 0; i < dics.Count; i++)
                    {
                        var dic = dics[i];
                      fs.Seek(i*128*1024*1024, SeekOrigin.Begin);
                      fs2.Seek(i*128*1024*1024, SeekOrigin.Begin);
                        byte[] bs;
                        // Only the last block gets a buffer sized by its piece count; earlier
                        // blocks use a full 128 MiB.
                        if (i == dics.Count-1)
                        {
                            bs = new byte[dics[i].Count*pieceSize];
                        }
                        else
                        {
                        bs = new byte[128*1024*1024];
                        }
                     
                        int startindex = 0;
                        int read;
                        while ((read = fs.Read(bs, startindex, bs.Length - startindex)) != 0)
                        {
                           startindex += read;
                        }
                        if (i == dics.Count - 1)
                        {
                            // Fills the buffer past the end of the file with '#'. For a 1000-byte
                            // file with 128-byte pieces, the buffer is 8 × 128 = 1024 bytes, and
                            // bytes 1000 to 1023 become padding.
                            for (int j = dics[i].Count*pieceSize - fillcount; j < dics[i].Count*pieceSize; j++)
                            {
                                bs[j] = (byte)'#';
                            }
                        }
                        for (int j = 0; j < dic.Count; j++)
                        {
                            // Output piece j takes source piece dic[j]; Decrypt undoes this with
                            // the inverse mapping.
                            fs2.Write(bs, dic[j] * pieceSize, pieceSize);
                        }
                        // The blocks share 70 points of progress after the 30 already reached.
                        model.Progress = (int)( i / ((double)dics.Count) * 100 * 0.7) + 30;
                    }
                }
                // Join waits for the upload, so the returned code reflects whether the tables were
                // stored.
                send.Join();
                model.Progress = 100;
                if (sendsuccess == 1)
                {
                    return 1;
                }
                if (sendsuccess == -2)
                {
                    return -2;
                }

            }
            // Reached when the upload status was neither 1 nor -2, or the call threw.
            return -1;
        }

        /// <summary>
        /// Maps a file length to a piece size, or to 0 for lengths under 32 bytes or over 2047 MiB.
        /// Larger files get larger pieces: 10 MiB gives 512 and 100 MiB gives 4096. Every size is a
        /// power of two, so it divides a 128 MiB block evenly.
        /// </summary>
        public int GetPieceSize(long length)
        {
            int piecesize=0;
            if (length < 32)
            {
                    return piecesize;
            }
            if (length > 1024*1024*2047L)
            {
                return piecesize;
            }
            if (length < 256)
            {
              piecesize=2;
            }
            else if (length >= 256 && length < 1024 * 1024)
            {
                piecesize = 128;
            }
            else if (length < 1024 * 1024 * 8)
            {
                piecesize = 256;
            }
            else if (length < 1024 *1024* 16)
            {
                piecesize = 512;
            }
            else if (length < 1024 *1024* 32)
            {
                piecesize = 1024;
            }
            else if (length < 1024 * 1024 * 64)
            {
                piecesize = 2048;
            }
            else
            {
                piecesize = 4096;
            }
           return piecesize; 
        }
        private int InitEncryptInfo(FileStream fs, out long length, out int pieceSize, out int fillcount, out int dicCount, out int[] pieceNums)
        {
            length = fs.Length;
            
              pieceSize=GetPieceSize(length);
            if (pieceSize == 0)
            {
                fillcount = 0;
                dicCount = 0;
                pieceNums = null;
                return -2;
            }
            // Counts the padding bytes that round the length up to whole pieces; an exact multiple
            // gives 0 instead of a full extra piece.
            fillcount = pieceSize - (int) (length%pieceSize);
            if (fillcount == pieceSize)
            {
                fillcount = 0;
            }
            // The number of 128 MiB blocks, rounded up: 200 MiB gives 2.
            dicCount = (int) (length/(128*1024*1024L));
            if (length%(128*1024*1024L) != 0)
            {
                dicCount++;
            }

            // Index 0 is the piece count of a full block, or of the whole file when it is under
            // 128 MiB. Index 1 is the last block's count, or 0 in that smaller case.
            pieceNums=new int[2];
            if (length < 128*1024*1024L)
            {
                pieceNums[0] = (int)(length / pieceSize);
                if (fillcount != 0)
                {
                    pieceNums[0]++;
                }
                   pieceNums[1] = 0;
            }
            else
            {
                    pieceNums[0] = 128*1024*1024 / pieceSize;
                    pieceNums[1] = (int) (length/pieceSize);
                if (fillcount != 0)
                {
                    pieceNums[1]++;
                }
                // Subtracts the pieces in the full blocks before the last: 200 MiB with 4096-byte
                // pieces gives 51200 - 32768 = 18432.
                pieceNums[1] = pieceNums[1] -((dicCount-1)*128*1024*1024/pieceSize);
            }
            return 1;
        }
    }
}
