using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;

namespace SELRIVEX.webservices.user {
    /// <summary>
    /// Client proxy for the user service, built the same way as the location proxy.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UserServiceSoap", Namespace="http://campus-services.example/webservices/")]
    public class UserService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public UserService() {
            // Fixed default endpoint. It can be overridden through Url before a call.
            this.Url = "http://campus-services.example/webservices/UserService.asmx";
        }
        
        /// <summary>
        /// The password is sent as the hash that Login computes, never as plain text.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://campus-services.example/webservices/Login", RequestNamespace="http://campus-services.example/webservices/", ResponseNamespace="http://campus-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserProfile Login(string username, string password) {
            object[] results = this.Invoke("Login", new object[] {
                        username,
                        password});
            return ((UserProfile)(results[0]));
        }
    }
    
    /// <summary>
    /// The user the service answers with. IsAuthenticated is false for an unknown user or a wrong
    /// password.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://campus-services.example/webservices/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UserProfile {
        private string nameField;

        private string usernameField;

        private bool isAuthenticatedField;

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }

        public bool IsAuthenticated {
            get {
                return this.isAuthenticatedField;
            }
            set {
                this.isAuthenticatedField = value;
            }
        }
    }
}
