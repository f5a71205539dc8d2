// Stand-in for the campus web services (UserService, LocationService, ScheduleService,
// AnnouncementService) and the map server, which cannot be had here. A console program on
// HttpListener: a POST is a SOAP 1.1 document/literal wrapped call, answered from campus-data.xml;
// a GET serves a map image from the maps folder. Start: CampusServer.exe <port>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace CampusServer
{
    public class Program
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        private static readonly Dictionary<string, object> services = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private static string baseDirectory;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            CampusData data = CampusData.Load(Path.Combine(baseDirectory, "campus-data.xml"));
            services.Add("UserService.asmx", new UserService(data));
            services.Add("LocationService.asmx", new LocationService(data));
            services.Add("ScheduleService.asmx", new ScheduleService(data));
            services.Add("AnnouncementService.asmx", new AnnouncementService(data));

            HttpListener listener = new HttpListener();
            string prefix = "http://localhost:" + port + "/";
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Campus server stand-in listening on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    if (context.Request.HttpMethod == "POST")
                        HandleSoap(context);
                    else
                        ServeMap(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private static string LastSegment(HttpListenerContext context)
        {
            string[] segments = context.Request.Url.AbsolutePath.Split('/');
            return segments[segments.Length - 1];
        }

        private static void ServeMap(HttpListenerContext context)
        {
            string file = LastSegment(context);
            string path = Path.Combine(Path.Combine(baseDirectory, "maps"), file);
            if (file.Length == 0 || !File.Exists(path))
            {
                context.Response.StatusCode = 404;
                return;
            }
            byte[] image = File.ReadAllBytes(path);
            context.Response.ContentType = "image/png";
            context.Response.ContentLength64 = image.Length;
            context.Response.OutputStream.Write(image, 0, image.Length);
        }

        /// <summary>
        /// The first element under soap:Body names the operation; each parameter is the child element
        /// of the parameter's name, in the operation's namespace.
        /// </summary>
        private static void HandleSoap(HttpListenerContext context)
        {
            MemoryStream body = new MemoryStream();
            XmlWriter writer = StartEnvelope(body);
            try
            {
                XmlDocument request = new XmlDocument();
                request.Load(context.Request.InputStream);
                XmlElement operation = (XmlElement)request.GetElementsByTagName("Body", SoapNamespace)[0].SelectSingleNode("*");
                string ns = operation.NamespaceURI;
                object service;
                if (!services.TryGetValue(LastSegment(context), out service))
                    throw new InvalidOperationException("No service at " + context.Request.Url.AbsolutePath);
                MethodInfo method = service.GetType().GetMethod(operation.LocalName);
                if (method == null)
                    throw new InvalidOperationException("No operation " + operation.LocalName);

                ParameterInfo[] parameters = method.GetParameters();
                object[] arguments = new object[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                {
                    Type type = parameters[i].ParameterType;
                    XmlElement element = operation[parameters[i].Name, ns];
                    if (element != null)
                        arguments[i] = new XmlSerializer(type, new XmlRootAttribute(parameters[i].Name) { Namespace = ns }).Deserialize(new XmlNodeReader(element));
                    else if (type.IsValueType)
                        arguments[i] = Activator.CreateInstance(type);
                }
                object result = method.Invoke(service, arguments);

                writer.WriteStartElement(operation.LocalName + "Response", ns);
                if (result != null)
                    new XmlSerializer(method.ReturnType, new XmlRootAttribute(operation.LocalName + "Result") { Namespace = ns }).Serialize(writer, result);
                writer.WriteEndElement();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                Console.WriteLine("Fault: " + e.Message);
                body.SetLength(0);
                writer = StartEnvelope(body);
                writer.WriteStartElement("soap", "Fault", SoapNamespace);
                writer.WriteElementString("faultcode", "soap:Server");
                writer.WriteElementString("faultstring", e.Message);
                writer.WriteEndElement();
                context.Response.StatusCode = 500;
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.Flush();

            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            body.WriteTo(context.Response.OutputStream);
        }

        private static XmlWriter StartEnvelope(Stream body)
        {
            XmlWriter writer = XmlWriter.Create(body, new XmlWriterSettings { OmitXmlDeclaration = true, Encoding = new UTF8Encoding(false) });
            writer.WriteStartElement("soap", "Envelope", SoapNamespace);
            writer.WriteStartElement("soap", "Body", SoapNamespace);
            return writer;
        }
    }
}
