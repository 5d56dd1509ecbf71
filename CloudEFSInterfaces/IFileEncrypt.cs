/*
 * The file-level contract the file page uses. Check and CheckExist validate input and give a
 * message, then Encrypt and Decrypt run with the bound view model and return a status code.
 */
using CloudEFSModel;

namespace CloudEFSInterfaces
{
    public interface IFileEncrypt
    {
        bool Check(string fileName, string filePath, string savePath, out string msg);

        int Encrypt(string path, FileViewModel model);

        bool CheckExist(string filePath, string savePath, out string msg);

        int Decrypt(string fileName, FileViewModel model, out string msg);
    }
}
