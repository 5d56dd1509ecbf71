/*
 * Wraps two service clients behind IWCF. One handles the validation stream and login; the other
 * checks names and sends or fetches the piece tables. Both clients are created once in the
 * constructor and reused by every call.
 */
using CloudEFSCommonServices.ServiceReference1;
using CloudEFSCommonServices.ServiceReference2;
using CloudEFSInterfaces;
using System;
using System.IO;
using System.Threading.Tasks;
using CloudEFSStaticTools;

namespace CloudEFSCommon
{
    public class WCF : IWCF
    {
        private UserLoginClient _userLoginClient;
        private UserUpOrDownloadClient _userUpOrDownloadClient;

        public WCF()
        {
            _userLoginClient = new UserLoginClient();
            _userUpOrDownloadClient = new UserUpOrDownloadClient();
        }

        public int CheckFileName(string userName, string fileName)
        {
            // Returns the service's code unchanged; FileEncrypt.Check treats -1 and -2 as
            // failures.
            return _userUpOrDownloadClient.CheckEncryptFile(userName, fileName);
        }

        public int CheckDecryptFileName(string userName, string fileName)
        {
            return _userUpOrDownloadClient.CheckDecryptFile(userName, fileName);
        }

        public async Task<Stream> GetValidateTask()
        {

            // Both login calls pass Common.ClientId, so the service receives the same id with the
            // validation request and with the login.
            return await _userLoginClient.GetValidateStreamAsync(Common.ClientId);
        }

        public async Task<UserLoginOutput> Login(string username,byte[] pwd,string validatecode)
        {
           var userLoginInput = new UserLoginInput()
                {
                    UserName = username,
                    Password =pwd,
                    ValidateCode = validatecode,
                    ClientId = Common.ClientId
                };
            return await _userLoginClient.LoginAsync(userLoginInput);
        }

        public async Task<Msg> SendDics(FileUploadMessage fileUploadMessage)
        {
            // Unpacks the message into the client's positional parameters, whose order must match
            // the SendDicsAsync signature.
            return await _userUpOrDownloadClient.SendDicsAsync(fileUploadMessage.DataLength, fileUploadMessage.FileExtension, fileUploadMessage.FileName, fileUploadMessage.FillCount, fileUploadMessage.PieceSize, fileUploadMessage.SaveName, fileUploadMessage.Token, fileUploadMessage.UserName, fileUploadMessage.FileData);

        }

        public async Task<FileDownloadData> GetDics(FileDownloadMessage fileDownloadMessage)
        {
            // Sends only the name, token and user. The answer carries the table stream along with
            // the file name, piece size and fill count.
            return await _userUpOrDownloadClient.GetDicsAsync(fileDownloadMessage.SaveName, fileDownloadMessage.Token,
                fileDownloadMessage.UserName);
        }
    }
}
