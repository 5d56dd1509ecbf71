#pragma warning disable 1591

namespace CloudEFS.ServiceReference1 {
    
    
    /// <summary>
    /// ServiceContract for user logging in
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.IUserLogin")]
    public interface IUserLogin {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserLogin/GetValidateStream", ReplyAction="http://tempuri.org/IUserLogin/GetValidateStreamResponse")]
        System.IO.Stream GetValidateStream(string validateInput);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserLogin/GetValidateStream", ReplyAction="http://tempuri.org/IUserLogin/GetValidateStreamResponse")]
        System.Threading.Tasks.Task<System.IO.Stream> GetValidateStreamAsync(string validateInput);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserLogin/Login", ReplyAction="http://tempuri.org/IUserLogin/LoginResponse")]
        CloudEFSCommonServices.ServiceReference1.UserLoginOutput Login(CloudEFSCommonServices.ServiceReference1.UserLoginInput userInput);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserLogin/Login", ReplyAction="http://tempuri.org/IUserLogin/LoginResponse")]
        System.Threading.Tasks.Task<CloudEFSCommonServices.ServiceReference1.UserLoginOutput> LoginAsync(CloudEFSCommonServices.ServiceReference1.UserLoginInput userInput);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserLogin/Hello", ReplyAction="http://tempuri.org/IUserLogin/HelloResponse")]
        string Hello();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserLogin/Hello", ReplyAction="http://tempuri.org/IUserLogin/HelloResponse")]
        System.Threading.Tasks.Task<string> HelloAsync();
    }
}
#pragma warning restore 1591
