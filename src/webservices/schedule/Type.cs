namespace SELRIVEX.webservices.schedule {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://campus-info.example/webservices/")]
    public enum Type {
        
        /// <remarks/>
        Lecture,
        
        /// <remarks/>
        Exercise,
        
        /// <remarks/>
        Meeting,
        
        /// <remarks/>
        Other,
    }
}
