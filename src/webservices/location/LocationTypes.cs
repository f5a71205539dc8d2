namespace SELRIVEX.webservices.location {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://campus-info.example/webservices/")]
    public enum LocationTypes {
        
        /// <remarks/>
        Building,
        
        /// <remarks/>
        Misc,
        
        /// <remarks/>
        Lecture_Hall,
        
        /// <remarks/>
        Restaurant,
        
        /// <remarks/>
        Computer_Lab,
        
        /// <remarks/>
        Meeting_Room,
        
        /// <remarks/>
        Office,
        
        /// <remarks/>
        Laboratory,
        
        /// <remarks/>
        Toilet,
    }
}
