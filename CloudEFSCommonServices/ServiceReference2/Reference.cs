namespace CloudEFSCommonServices.ServiceReference2 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileUploadMessage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileUploadMessage {
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int DataLength;
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string FileExtension;
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string FileName;
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int FillCount;
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int PieceSize;
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string SaveName;
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public byte[] Token;
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string UserName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.IO.Stream FileData;
        
        public FileUploadMessage() {
        }
        
        public FileUploadMessage(int DataLength, string FileExtension, string FileName, int FillCount, int PieceSize, string SaveName, byte[] Token, string UserName, System.IO.Stream FileData) {
            this.DataLength = DataLength;
            this.FileExtension = FileExtension;
            this.FileName = FileName;
            this.FillCount = FillCount;
            this.PieceSize = PieceSize;
            this.SaveName = SaveName;
            this.Token = Token;
            this.UserName = UserName;
            this.FileData = FileData;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileDownloadMessage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileDownloadMessage {
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string SaveName;
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public byte[] Token;
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string UserName;
        
        public FileDownloadMessage() {
        }
        
        public FileDownloadMessage(string SaveName, byte[] Token, string UserName) {
            this.SaveName = SaveName;
            this.Token = Token;
            this.UserName = UserName;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileDownloadData", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileDownloadData {
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string FileName;
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int FillCount;
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int Length;
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int PieceSize;
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int Status;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.IO.Stream FileData;
        
        public FileDownloadData() {
        }
        
        public FileDownloadData(string FileName, int FillCount, int Length, int PieceSize, int Status, System.IO.Stream FileData) {
            this.FileName = FileName;
            this.FillCount = FillCount;
            this.Length = Length;
            this.PieceSize = PieceSize;
            this.Status = Status;
            this.FileData = FileData;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Msg", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class Msg {
        
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public int Status;
        
        public Msg() {
        }
        
        public Msg(int Status) {
            this.Status = Status;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference2.IUserUpOrDownload")]
    public interface IUserUpOrDownload {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserUpOrDownload/CheckEncryptFile", ReplyAction="http://tempuri.org/IUserUpOrDownload/CheckEncryptFileResponse")]
        int CheckEncryptFile(string userName, string fileName);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserUpOrDownload/CheckEncryptFile", ReplyAction="http://tempuri.org/IUserUpOrDownload/CheckEncryptFileResponse")]
        System.Threading.Tasks.Task<int> CheckEncryptFileAsync(string userName, string fileName);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserUpOrDownload/SendDics", ReplyAction="http://tempuri.org/IUserUpOrDownload/SendDicsResponse")]
        CloudEFSCommonServices.ServiceReference2.Msg SendDics(CloudEFSCommonServices.ServiceReference2.FileUploadMessage request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserUpOrDownload/SendDics", ReplyAction="http://tempuri.org/IUserUpOrDownload/SendDicsResponse")]
        System.Threading.Tasks.Task<CloudEFSCommonServices.ServiceReference2.Msg> SendDicsAsync(CloudEFSCommonServices.ServiceReference2.FileUploadMessage request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserUpOrDownload/CheckDecryptFile", ReplyAction="http://tempuri.org/IUserUpOrDownload/CheckDecryptFileResponse")]
        int CheckDecryptFile(string usernmae, string fileName);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserUpOrDownload/CheckDecryptFile", ReplyAction="http://tempuri.org/IUserUpOrDownload/CheckDecryptFileResponse")]
        System.Threading.Tasks.Task<int> CheckDecryptFileAsync(string usernmae, string fileName);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserUpOrDownload/GetDics", ReplyAction="http://tempuri.org/IUserUpOrDownload/GetDicsResponse")]
        CloudEFSCommonServices.ServiceReference2.FileDownloadData GetDics(CloudEFSCommonServices.ServiceReference2.FileDownloadMessage request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserUpOrDownload/GetDics", ReplyAction="http://tempuri.org/IUserUpOrDownload/GetDicsResponse")]
        System.Threading.Tasks.Task<CloudEFSCommonServices.ServiceReference2.FileDownloadData> GetDicsAsync(CloudEFSCommonServices.ServiceReference2.FileDownloadMessage request);
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UserUpOrDownloadClient : System.ServiceModel.ClientBase<CloudEFSCommonServices.ServiceReference2.IUserUpOrDownload>, CloudEFSCommonServices.ServiceReference2.IUserUpOrDownload {
        
        /// <remarks/>
        public UserUpOrDownloadClient() {
        }
        
        /// <remarks/>
        public UserUpOrDownloadClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public UserUpOrDownloadClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public UserUpOrDownloadClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public UserUpOrDownloadClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public int CheckEncryptFile(string userName, string fileName) {
            return base.Channel.CheckEncryptFile(userName, fileName);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<int> CheckEncryptFileAsync(string userName, string fileName) {
            return base.Channel.CheckEncryptFileAsync(userName, fileName);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Msg CloudEFSCommonServices.ServiceReference2.IUserUpOrDownload.SendDics(FileUploadMessage request) {
            return base.Channel.SendDics(request);
        }
        
        /// <remarks/>
        public int SendDics(int DataLength, string FileExtension, string FileName, int FillCount, int PieceSize, string SaveName, byte[] Token, string UserName, System.IO.Stream FileData) {
            CloudEFSCommonServices.ServiceReference2.FileUploadMessage inValue = new CloudEFSCommonServices.ServiceReference2.FileUploadMessage();
            inValue.DataLength = DataLength;
            inValue.FileExtension = FileExtension;
            inValue.FileName = FileName;
            inValue.FillCount = FillCount;
            inValue.PieceSize = PieceSize;
            inValue.SaveName = SaveName;
            inValue.Token = Token;
            inValue.UserName = UserName;
            inValue.FileData = FileData;
            CloudEFSCommonServices.ServiceReference2.Msg retVal = ((CloudEFSCommonServices.ServiceReference2.IUserUpOrDownload)(this)).SendDics(inValue);
            return retVal.Status;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CloudEFSCommonServices.ServiceReference2.Msg> CloudEFSCommonServices.ServiceReference2.IUserUpOrDownload.SendDicsAsync(FileUploadMessage request) {
            return base.Channel.SendDicsAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<CloudEFSCommonServices.ServiceReference2.Msg> SendDicsAsync(int DataLength, string FileExtension, string FileName, int FillCount, int PieceSize, string SaveName, byte[] Token, string UserName, System.IO.Stream FileData) {
            CloudEFSCommonServices.ServiceReference2.FileUploadMessage inValue = new CloudEFSCommonServices.ServiceReference2.FileUploadMessage();
            inValue.DataLength = DataLength;
            inValue.FileExtension = FileExtension;
            inValue.FileName = FileName;
            inValue.FillCount = FillCount;
            inValue.PieceSize = PieceSize;
            inValue.SaveName = SaveName;
            inValue.Token = Token;
            inValue.UserName = UserName;
            inValue.FileData = FileData;
            return ((CloudEFSCommonServices.ServiceReference2.IUserUpOrDownload)(this)).SendDicsAsync(inValue);
        }
        
        /// <remarks/>
        public int CheckDecryptFile(string usernmae, string fileName) {
            return base.Channel.CheckDecryptFile(usernmae, fileName);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<int> CheckDecryptFileAsync(string usernmae, string fileName) {
            return base.Channel.CheckDecryptFileAsync(usernmae, fileName);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CloudEFSCommonServices.ServiceReference2.FileDownloadData CloudEFSCommonServices.ServiceReference2.IUserUpOrDownload.GetDics(FileDownloadMessage request) {
            return base.Channel.GetDics(request);
        }
        
        /// <remarks/>
        public string GetDics(string SaveName, byte[] Token, string UserName, out int FillCount, out int Length, out int PieceSize, out int Status, out System.IO.Stream FileData) {
            CloudEFSCommonServices.ServiceReference2.FileDownloadMessage inValue = new CloudEFSCommonServices.ServiceReference2.FileDownloadMessage();
            inValue.SaveName = SaveName;
            inValue.Token = Token;
            inValue.UserName = UserName;
            CloudEFSCommonServices.ServiceReference2.FileDownloadData retVal = ((CloudEFSCommonServices.ServiceReference2.IUserUpOrDownload)(this)).GetDics(inValue);
            FillCount = retVal.FillCount;
            Length = retVal.Length;
            PieceSize = retVal.PieceSize;
            Status = retVal.Status;
            FileData = retVal.FileData;
            return retVal.FileName;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CloudEFSCommonServices.ServiceReference2.FileDownloadData> CloudEFSCommonServices.ServiceReference2.IUserUpOrDownload.GetDicsAsync(FileDownloadMessage request) {
            return base.Channel.GetDicsAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<CloudEFSCommonServices.ServiceReference2.FileDownloadData> GetDicsAsync(string SaveName, byte[] Token, string UserName) {
            CloudEFSCommonServices.ServiceReference2.FileDownloadMessage inValue = new CloudEFSCommonServices.ServiceReference2.FileDownloadMessage();
            inValue.SaveName = SaveName;
            inValue.Token = Token;
            inValue.UserName = UserName;
            return ((CloudEFSCommonServices.ServiceReference2.IUserUpOrDownload)(this)).GetDicsAsync(inValue);
        }
    }
}
