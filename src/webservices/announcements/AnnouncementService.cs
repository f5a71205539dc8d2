/*
 * Client proxy for a SOAP web service that returns the announcements for a user name, plus the
 * types the response is deserialized into. AnnouncementService inherits SoapHttpClientProtocol:
 * GetAnnouncements blocks on Invoke, while BeginGetAnnouncements and EndGetAnnouncements split the
 * same call for asynchronous use. Each path returns the first result slot cast to Announcement[].
 * XmlSerializer maps response elements onto Announcement's public properties, and onto
 * AnnouncementCategory members by their exact names, within the declared XML namespace.
 */
namespace SELRIVEX.webservices.announcements {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AnnouncementServiceSoap", Namespace="http://campus-info.example/webservices/")]
    public class AnnouncementService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public AnnouncementService() {
            // This is only the starting address; callers can assign Url before a call to reach
            // another server.
            this.Url = "http://campus-info.example/webservices/AnnouncementService.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://campus-info.example/webservices/GetAnnouncements", RequestNamespace="http://campus-info.example/webservices/", ResponseNamespace="http://campus-info.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Announcement[] GetAnnouncements(string username) {
            // The operation name must match this method's SOAP action, and the array holds the
            // parameters in declared order.
            object[] results = this.Invoke("GetAnnouncements", new object[] {
                        username});
            return ((Announcement[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAnnouncements(string username, System.AsyncCallback callback, object asyncState) {
            // Returns at once; the callback fires when the response arrives, and the result must
            // be passed to EndGetAnnouncements to read the announcements.
            return this.BeginInvoke("GetAnnouncements", new object[] {
                        username}, callback, asyncState);
        }
        
        /// <remarks/>
        public Announcement[] EndGetAnnouncements(System.IAsyncResult asyncResult) {
            // Blocks until the call started by BeginGetAnnouncements completes, and throws there
            // if the call failed.
            object[] results = this.EndInvoke(asyncResult);
            return ((Announcement[])(results[0]));
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://campus-info.example/webservices/")]
    public class Announcement {
        
        /// <summary>
        /// Backing fields for the serialized properties; XmlSerializer reads and writes through the
        /// public setters and getters.
        /// </summary>
        private string titleField;
        
        private string textField;
        
        /// <summary>
        /// If the response omits the category, the field keeps its default value 0, which is
        /// Deadline.
        /// </summary>
        private AnnouncementCategory categoryField;
        
        /// <summary>
        /// If the response omits the date, the field keeps default(DateTime) rather than becoming
        /// null.
        /// </summary>
        private System.DateTime dateAddedField;
        
        /// <remarks/>
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        /// <remarks/>
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        /// <remarks/>
        public AnnouncementCategory Category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DateAdded {
            get {
                return this.dateAddedField;
            }
            set {
                this.dateAddedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://campus-info.example/webservices/")]
    public enum AnnouncementCategory {
        
        /// <remarks/>
        Deadline,
        
        /// <remarks/>
        General,
        
        /// <remarks/>
        Other,
    }
}
