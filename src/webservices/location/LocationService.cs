/*
 * Client-side proxies and data classes for a remote SOAP location service, called over HTTP
 * through the .NET `SoapHttpClientProtocol` base class. Each operation has a blocking method and a
 * Begin/End pair. All three pack the arguments into an object array, hand them to the base class
 * with the operation name, and cast the first element of the reply array to the declared return
 * type. `Location`, `MapStruct` and `Signal` are plain property bags that `XmlSerializer` turns
 * into request and response XML. `Signal` arrays carry the signal readings sent to the fingerprint
 * lookup, add and nearby-search calls.
 */
using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;

namespace SELRIVEX.webservices.location {
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members. DesignerCategory "code"
    /// stops Visual Studio from opening the class in a designer. WebServiceBinding names the
    /// binding and XML namespace that every SoapDocumentMethod attribute below refers to.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LocationServiceSoap", Namespace="http://campus-services.example/webservices/")]
    public class LocationService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Every new instance targets the same endpoint. Assign a different Url on the instance
        /// before the first call to reach another server.
        /// </summary>
        public LocationService() {
            this.Url = "http://campus-services.example/webservices/LocationService.asmx";
        }
        
        /// <summary>
        /// The first argument is the SOAPAction header value. Literal use with Wrapped parameters
        /// means the body is one element named after the operation, in the service namespace,
        /// holding one child element per parameter.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://campus-services.example/webservices/GetLocationByName", RequestNamespace="http://campus-services.example/webservices/", ResponseNamespace="http://campus-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Location[] GetLocationByName(string searchString) {
            // The string passed to Invoke must match this C# method's name, because the base class
            // uses it to find the attribute metadata above. `results[0]` holds the deserialized
            // return value, and a SOAP fault reply is raised as an exception.
            object[] results = this.Invoke("GetLocationByName", new object[] {
                        searchString});
            return ((Location[])(results[0]));
        }
        
        /// <summary>
        /// Returns at once without waiting for the reply. The callback, if given, fires when the
        /// call finishes, and the matching End method must then be called with the returned
        /// `IAsyncResult`.
        /// </summary>
        public System.IAsyncResult BeginGetLocationByName(string searchString, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLocationByName", new object[] {
                        searchString}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke blocks until the call started by the Begin method has finished, and rethrows
        /// any failure from it.
        /// </summary>
        public Location[] EndGetLocationByName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Location[])(results[0]));
        }
        
        /// <summary>
        /// `IsNullable=false` on the array items tells `XmlSerializer` that each `Signal` element
        /// is not nillable, so no `xsi:nil` entries are written for array items.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://campus-services.example/webservices/GetLocationByFingerprint", RequestNamespace="http://campus-services.example/webservices/", ResponseNamespace="http://campus-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Location GetLocationByFingerprint([System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] Signal[] signalVector) {
            object[] results = this.Invoke("GetLocationByFingerprint", new object[] {
                        signalVector});
            return ((Location)(results[0]));
        }
        
        public System.IAsyncResult BeginGetLocationByFingerprint(Signal[] signalVector, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLocationByFingerprint", new object[] {
                        signalVector}, callback, asyncState);
        }
        
        public Location EndGetLocationByFingerprint(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Location)(results[0]));
        }
        
        /// <summary>
        /// Sends a location together with its signal vector in one request, and returns the
        /// server's boolean answer unboxed from `results[0]`.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://campus-services.example/webservices/AddLocation", RequestNamespace="http://campus-services.example/webservices/", ResponseNamespace="http://campus-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddLocation(Location location, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] Signal[] signalVector) {
            object[] results = this.Invoke("AddLocation", new object[] {
                        location,
                        signalVector});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginAddLocation(Location location, Signal[] signalVector, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddLocation", new object[] {
                        location,
                        signalVector}, callback, asyncState);
        }
        
        public bool EndAddLocation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// The object array below must list `locationType`, `signalVector` and `locationsToReturn`
        /// in signature order. `locationsToReturn` is sent unchanged, and any limit on the result
        /// count is applied by the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://campus-services.example/webservices/GetNearbyLocations", RequestNamespace="http://campus-services.example/webservices/", ResponseNamespace="http://campus-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Location[] GetNearbyLocations(LocationTypes locationType, [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] Signal[] signalVector, int locationsToReturn) {
            object[] results = this.Invoke("GetNearbyLocations", new object[] {
                        locationType,
                        signalVector,
                        locationsToReturn});
            return ((Location[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetNearbyLocations(LocationTypes locationType, Signal[] signalVector, int locationsToReturn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetNearbyLocations", new object[] {
                        locationType,
                        signalVector,
                        locationsToReturn}, callback, asyncState);
        }
        
        public Location[] EndGetNearbyLocations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Location[])(results[0]));
        }
    }
    
    /// <summary>
    /// `XmlSerializer` maps each public read/write property to a child element of the same name in
    /// the service namespace, and the private fields only back those properties. When a response
    /// omits an element, int and double fields stay 0 and reference fields stay null.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://campus-services.example/webservices/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Location {
        private string nameField;
        private string descriptionField;
        private string keywordsField;
        private int floorField;
        private LocationTypes locationTypeField;
        /// <summary>
        /// A nested object that is left null when the response carries no map data.
        /// </summary>
        private MapStruct mapDataField;
        private double distanceFromCurrentField;

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string Keywords {
            get {
                return this.keywordsField;
            }
            set {
                this.keywordsField = value;
            }
        }
        
        public int Floor {
            get {
                return this.floorField;
            }
            set {
                this.floorField = value;
            }
        }
        
        public LocationTypes LocationType {
            get {
                return this.locationTypeField;
            }
            set {
                this.locationTypeField = value;
            }
        }
        
        public MapStruct MapData {
            get {
                return this.mapDataField;
            }
            set {
                this.mapDataField = value;
            }
        }
        
        public double DistanceFromCurrent {
            get {
                return this.distanceFromCurrentField;
            }
            set {
                this.distanceFromCurrentField = value;
            }
        }
    }
    
    /// <summary>
    /// The lowercase property names below are used as the XML element names, so renaming one
    /// changes what is sent and read on the wire.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://campus-services.example/webservices/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MapStruct {
        private string[] coordinateArrayField;

        private string[] mapArrayField;

        public string[] coordinateArray {
            get {
                return this.coordinateArrayField;
            }
            set {
                this.coordinateArrayField = value;
            }
        }

        public string[] mapArray {
            get {
                return this.mapArrayField;
            }
            set {
                this.mapArrayField = value;
            }
        }
    }
    
    /// <summary>
    /// One entry of the signal vector passed to `GetLocationByFingerprint`, `AddLocation` and
    /// `GetNearbyLocations`. As in `MapStruct`, the lowercase property names are the element names.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://campus-services.example/webservices/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Signal {
        private string ssidField;
        
        private string bssidField;
        
        /// <summary>
        /// A plain int, so a `Signal` built without setting it sends 0.
        /// </summary>
        private int rssiField;

        public string ssid {
            get {
                return this.ssidField;
            }
            set {
                this.ssidField = value;
            }
        }
        
        public string bssid {
            get {
                return this.bssidField;
            }
            set {
                this.bssidField = value;
            }
        }
        
        public int rssi {
            get {
                return this.rssiField;
            }
            set {
                this.rssiField = value;
            }
        }
    }
}
