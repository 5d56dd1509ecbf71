namespace CloudEFSCommonServices.ServiceReference1 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserLoginInput", Namespace="http://schemas.datacontract.org/2004/07/CloudEFSWebServ.WCF")]
    public class UserLoginInput : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] PasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValidateCodeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientId {
            get {
                return this.ClientIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientIdField, value) != true)) {
                    this.ClientIdField = value;
                    this.RaisePropertyChanged("ClientId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Password {
            get {
                return this.PasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.PasswordField, value) != true)) {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ValidateCode {
            get {
                return this.ValidateCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ValidateCodeField, value) != true)) {
                    this.ValidateCodeField = value;
                    this.RaisePropertyChanged("ValidateCode");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserLoginOutput", Namespace="http://schemas.datacontract.org/2004/07/CloudEFSWebServ.WCF")]
    public class UserLoginOutput : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] TokenField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Token {
            get {
                return this.TokenField;
            }
            set {
                if ((object.ReferenceEquals(this.TokenField, value) != true)) {
                    this.TokenField = value;
                    this.RaisePropertyChanged("Token");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.IUserLogin")]
    public interface IUserLogin {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserLogin/GetValidateStream", ReplyAction="http://tempuri.org/IUserLogin/GetValidateStreamResponse")]
        System.IO.Stream GetValidateStream(string validateInput);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserLogin/GetValidateStream", ReplyAction="http://tempuri.org/IUserLogin/GetValidateStreamResponse")]
        System.Threading.Tasks.Task<System.IO.Stream> GetValidateStreamAsync(string validateInput);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserLogin/Login", ReplyAction="http://tempuri.org/IUserLogin/LoginResponse")]
        CloudEFSCommonServices.ServiceReference1.UserLoginOutput Login(CloudEFSCommonServices.ServiceReference1.UserLoginInput userInput);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserLogin/Login", ReplyAction="http://tempuri.org/IUserLogin/LoginResponse")]
        System.Threading.Tasks.Task<CloudEFSCommonServices.ServiceReference1.UserLoginOutput> LoginAsync(CloudEFSCommonServices.ServiceReference1.UserLoginInput userInput);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserLogin/Hello", ReplyAction="http://tempuri.org/IUserLogin/HelloResponse")]
        string Hello();
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserLogin/Hello", ReplyAction="http://tempuri.org/IUserLogin/HelloResponse")]
        System.Threading.Tasks.Task<string> HelloAsync();
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UserLoginClient : System.ServiceModel.ClientBase<CloudEFSCommonServices.ServiceReference1.IUserLogin>, CloudEFSCommonServices.ServiceReference1.IUserLogin {
        
        /// <remarks/>
        public UserLoginClient() {
        }
        
        /// <remarks/>
        public UserLoginClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public UserLoginClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public UserLoginClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public UserLoginClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public System.IO.Stream GetValidateStream(string validateInput) {
            return base.Channel.GetValidateStream(validateInput);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.IO.Stream> GetValidateStreamAsync(string validateInput) {
            return base.Channel.GetValidateStreamAsync(validateInput);
        }
        
        /// <remarks/>
        public CloudEFSCommonServices.ServiceReference1.UserLoginOutput Login(CloudEFSCommonServices.ServiceReference1.UserLoginInput userInput) {
            return base.Channel.Login(userInput);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<CloudEFSCommonServices.ServiceReference1.UserLoginOutput> LoginAsync(CloudEFSCommonServices.ServiceReference1.UserLoginInput userInput) {
            return base.Channel.LoginAsync(userInput);
        }
        
        /// <remarks/>
        public string Hello() {
            return base.Channel.Hello();
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> HelloAsync() {
            return base.Channel.HelloAsync();
        }
    }
}
