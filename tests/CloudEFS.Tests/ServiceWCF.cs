using System.IO;
using System.Threading.Tasks;
using CloudEFSCommonServices.ServiceReference1;
using CloudEFSCommonServices.ServiceReference2;
using CloudEFSInterfaces;
using CloudEFSServer;
using CloudEFSStaticTools;

namespace CloudEFS.Tests
{
    /// <summary>
    /// Mono's WCF cannot carry the Task-based operations and message headers of these contracts,
    /// so the tests put this in Common._wcf in place of CloudEFSCommon.WCF: it hands each call
    /// straight to the server stand-in's service object, as WCF hands them to the proxies.
    /// </summary>
    internal class ServiceWCF : IWCF
    {
        private readonly CloudEFSService _service;

        public ServiceWCF(CloudEFSService service)
        {
            _service = service;
        }

        public int CheckFileName(string userName, string fileName)
        {
            return _service.CheckEncryptFile(userName, fileName);
        }

        public int CheckDecryptFileName(string userName, string fileName)
        {
            return _service.CheckDecryptFile(userName, fileName);
        }

        public Task<Stream> GetValidateTask()
        {
            return _service.GetValidateStreamAsync(Common.ClientId);
        }

        public Task<UserLoginOutput> Login(string username, byte[] pwd, string validatecode)
        {
            return _service.LoginAsync(new UserLoginInput {UserName = username, Password = pwd, ValidateCode = validatecode, ClientId = Common.ClientId});
        }

        public Task<Msg> SendDics(FileUploadMessage fileUploadMessage)
        {
            return _service.SendDicsAsync(fileUploadMessage);
        }

        public Task<FileDownloadData> GetDics(FileDownloadMessage fileDownloadMessage)
        {
            return _service.GetDicsAsync(fileDownloadMessage);
        }
    }
}
