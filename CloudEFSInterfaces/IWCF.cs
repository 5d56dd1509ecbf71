/*
 * The client's view of the service calls. The name checks for encrypting and decrypting return int
 * codes directly, while the captcha image, login, and dictionary upload and download are returned
 * as tasks over the generated service types.
 */
using System.IO;
using System.Threading.Tasks;
using CloudEFSCommonServices.ServiceReference1;
using CloudEFSCommonServices.ServiceReference2;

namespace CloudEFSInterfaces
{
    public interface IWCF
    {
        int CheckFileName(string userName, string fileName);

        int CheckDecryptFileName(string userName, string fileName);

        Task<Stream> GetValidateTask();

        /// <summary>
        /// The password travels as bytes, which the server stub decrypts with the user's local code
        /// before comparing.
        /// </summary>
        Task<UserLoginOutput> Login(string username, byte[] pwd, string validatecode);

        Task<Msg> SendDics(FileUploadMessage fileUploadMessage);

        Task<FileDownloadData> GetDics(FileDownloadMessage fileDownloadMessage);
    }
}
