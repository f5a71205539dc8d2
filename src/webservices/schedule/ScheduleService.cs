/*
 * Client-side proxy and data class for a remote SOAP schedule service, called over HTTP through
 * `SoapHttpClientProtocol`. Operations cover prefix-based study program and course lists, a course
 * existence check, and the lectures for a user name. Each operation has a blocking method and a
 * Begin/End pair. All three pass the arguments as an object array with the operation name to the
 * base class and cast the first reply element to the declared type. `Appointment` is the property
 * bag that `XmlSerializer` fills from the lecture response.
 */
using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;

namespace SELRIVEX.webservices.schedule {
    /// <summary>
    /// Uses the same binding setup as the location client. The WebServiceBinding name and namespace
    /// must match those given in every SoapDocumentMethod attribute in this class.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ScheduleServiceSoap", Namespace="http://campus-services.example/webservices/")]
    public class ScheduleService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each instance starts at this endpoint. Change Url on the instance before calling to
        /// reach another server.
        /// </summary>
        public ScheduleService() {
            this.Url = "http://campus-services.example/webservices/ScheduleService.asmx";
        }
        
        /// <summary>
        /// Document/literal wrapped: `prefixText` and `count` become child elements of a
        /// `GetStudyProgramList` element. Both go out unchanged, and the string array comes back as
        /// the server filled it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://campus-services.example/webservices/GetStudyProgramList", RequestNamespace="http://campus-services.example/webservices/", ResponseNamespace="http://campus-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetStudyProgramList(string prefixText, int count) {
            // The operation name must equal the C# method name for the base class to find its
            // attribute metadata. The array order must follow the parameter order.
            object[] results = this.Invoke("GetStudyProgramList", new object[] {
                        prefixText,
                        count});
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Starts the request without blocking. Pass the returned `IAsyncResult` to
        /// `EndGetStudyProgramList` to get the list or the call's exception.
        /// </summary>
        public System.IAsyncResult BeginGetStudyProgramList(string prefixText, int count, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetStudyProgramList", new object[] {
                        prefixText,
                        count}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call if it is still running, then casts `results[0]` to a string array.
        /// </summary>
        public string[] EndGetStudyProgramList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Same shape as `GetStudyProgramList`: the prefix and count are sent unchanged and the
        /// server returns the matching course strings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://campus-services.example/webservices/GetCourseList", RequestNamespace="http://campus-services.example/webservices/", ResponseNamespace="http://campus-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetCourseList(string prefixText, int count) {
            object[] results = this.Invoke("GetCourseList", new object[] {
                        prefixText,
                        count});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetCourseList(string prefixText, int count, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCourseList", new object[] {
                        prefixText,
                        count}, callback, asyncState);
        }
        
        public string[] EndGetCourseList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Unboxes the server's answer from `results[0]` as a bool.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://campus-services.example/webservices/CourseExists", RequestNamespace="http://campus-services.example/webservices/", ResponseNamespace="http://campus-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CourseExists(string courseCode) {
            object[] results = this.Invoke("CourseExists", new object[] {
                        courseCode});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginCourseExists(string courseCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CourseExists", new object[] {
                        courseCode}, callback, asyncState);
        }
        
        public bool EndCourseExists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Sends only the user name, and each returned element is deserialized into an
        /// `Appointment`.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://campus-services.example/webservices/GetLectures", RequestNamespace="http://campus-services.example/webservices/", ResponseNamespace="http://campus-services.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Appointment[] GetLectures(string username) {
            object[] results = this.Invoke("GetLectures", new object[] {
                        username});
            return ((Appointment[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetLectures(string username, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLectures", new object[] {
                        username}, callback, asyncState);
        }
        
        public Appointment[] EndGetLectures(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Appointment[])(results[0]));
        }
    }
    
    /// <summary>
    /// Start and end times are held as separate hour and minute ints. Nothing here computes
    /// `Duration` from them or keeps `Weeks` and `WeeksString` in step, so each value is exactly
    /// what the response carried.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://campus-services.example/webservices/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Appointment {
        private Type appointmentTypeField;

        /// <summary>
        /// A `System.DayOfWeek`, written and read as its enum member name.
        /// </summary>
        private DayOfWeek dayField;

        private int startHourField;

        private int startMinuteField;

        private int endHourField;

        private int endMinuteField;

        /// <summary>
        /// Filled from the response, not derived from the start and end fields, so it stays 0 if
        /// the element is missing.
        /// </summary>
        private int durationField;

        private string titleField;

        private string roomField;

        private string personField;

        /// <summary>
        /// Left null when the response has no weeks element. It is independent of `WeeksString`
        /// below.
        /// </summary>
        private int[] weeksField;

        private string weeksStringField;

        public Type AppointmentType {
            get {
                return this.appointmentTypeField;
            }
            set {
                this.appointmentTypeField = value;
            }
        }

        public DayOfWeek Day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
            }
        }

        public int StartHour {
            get {
                return this.startHourField;
            }
            set {
                this.startHourField = value;
            }
        }

        public int StartMinute {
            get {
                return this.startMinuteField;
            }
            set {
                this.startMinuteField = value;
            }
        }

        public int EndHour {
            get {
                return this.endHourField;
            }
            set {
                this.endHourField = value;
            }
        }

        public int EndMinute {
            get {
                return this.endMinuteField;
            }
            set {
                this.endMinuteField = value;
            }
        }

        public int Duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }

        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }

        public string Room {
            get {
                return this.roomField;
            }
            set {
                this.roomField = value;
            }
        }

        public string Person {
            get {
                return this.personField;
            }
            set {
                this.personField = value;
            }
        }

        public int[] Weeks {
            get {
                return this.weeksField;
            }
            set {
                this.weeksField = value;
            }
        }

        public string WeeksString {
            get {
                return this.weeksStringField;
            }
            set {
                this.weeksStringField = value;
            }
        }
    }
}
