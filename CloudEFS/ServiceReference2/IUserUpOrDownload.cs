#pragma warning disable 1591

using CloudEFSCommonServices.ServiceReference2;

namespace CloudEFS.ServiceReference2 {
    
    
    /// <summary>
    /// ServiceContract for user uploading the encrypted file and downloading the encrypted file.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference2.IUserUpOrDownload")]
    public interface IUserUpOrDownload {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserUpOrDownload/CheckEncryptFile", ReplyAction="http://tempuri.org/IUserUpOrDownload/CheckEncryptFileResponse")]
        int CheckEncryptFile(string userName, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserUpOrDownload/CheckEncryptFile", ReplyAction="http://tempuri.org/IUserUpOrDownload/CheckEncryptFileResponse")]
        System.Threading.Tasks.Task<int> CheckEncryptFileAsync(string userName, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserUpOrDownload/SendDics", ReplyAction="http://tempuri.org/IUserUpOrDownload/SendDicsResponse")]
        Msg SendDics(FileUploadMessage request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserUpOrDownload/SendDics", ReplyAction="http://tempuri.org/IUserUpOrDownload/SendDicsResponse")]
        System.Threading.Tasks.Task<Msg> SendDicsAsync(FileUploadMessage request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserUpOrDownload/CheckDecryptFile", ReplyAction="http://tempuri.org/IUserUpOrDownload/CheckDecryptFileResponse")]
        int CheckDecryptFile(string usernmae, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserUpOrDownload/CheckDecryptFile", ReplyAction="http://tempuri.org/IUserUpOrDownload/CheckDecryptFileResponse")]
        System.Threading.Tasks.Task<int> CheckDecryptFileAsync(string usernmae, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserUpOrDownload/GetDics", ReplyAction="http://tempuri.org/IUserUpOrDownload/GetDicsResponse")]
        FileDownloadData GetDics(FileDownloadMessage request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserUpOrDownload/GetDics", ReplyAction="http://tempuri.org/IUserUpOrDownload/GetDicsResponse")]
        System.Threading.Tasks.Task<FileDownloadData> GetDicsAsync(FileDownloadMessage request);
    }
}
#pragma warning restore 1591
