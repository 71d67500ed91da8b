// Stand-in for the courier services web service, which can't be reached from here. It answers
// DeepWebService's SOAP 1.1 RPC/encoded calls (authenticate, sendRequestXML, closeConnection) over
// HTTP on 127.0.0.1, for one user name and password.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace CourierServices
{
    public static class Program
    {
        const string ServiceNamespace = "TorroNorSoftwareWebService";
        const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>
        /// Arguments: port, user name, password. Serves until the process ends.
        /// </summary>
        static void Main(string[] args)
        {
            Start(int.Parse(args[0]), args[1], args[2]);
            Console.WriteLine("Courier services stand-in at http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts serving on a background thread; stop it with the listener's Stop.
        /// </summary>
        public static HttpListener Start(int port, string userName, string password)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // Open tickets and how many updates each has sent.
            Dictionary<string, int> tickets = new Dictionary<string, int>();
            Thread thread = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    XmlDocument request = new XmlDocument();
                    request.Load(context.Request.InputStream);
                    XmlElement call = (XmlElement)request.GetElementsByTagName("Body", SoapNamespace)[0].FirstChild;
                    string result = Answer(call, tickets, userName, password);
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    Respond(context.Response.OutputStream, call.LocalName, result);
                    context.Response.Close();
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }

        static string Answer(XmlElement call, Dictionary<string, int> tickets, string userName, string password)
        {
            string method = call.LocalName;
            Func<string, string> parameter = name => call[name] == null ? string.Empty : call[name].InnerText;
            string ticket = parameter("ticket");
            if (method == "authenticate")
            {
                if (parameter("userName") != userName || parameter("password") != password)
                    return string.Empty;
                ticket = Guid.NewGuid().ToString("N");
                tickets[ticket] = 0;
                return ticket;
            }
            if (!tickets.ContainsKey(ticket))
                return "Error: unknown ticket";
            if (method == "closeConnection")
            {
                tickets.Remove(ticket);
                return "Connection closed";
            }
            if (method != "sendRequestXML")
                return "Error: unknown method " + method;
            XmlDocument update = new XmlDocument();
            try { update.LoadXml(parameter("updateXML")); }
            catch (XmlException ex) { return "Error: the XML could not be read: " + ex.Message; }
            tickets[ticket]++;
            return "Received <" + update.DocumentElement.Name + "> with "
                + update.GetElementsByTagName("*").Count + " elements, update " + tickets[ticket] + " of this session";
        }

        /// <summary>
        /// The RPC/encoded response: methodResponse in the service namespace, holding one string
        /// element named after the method.
        /// </summary>
        static void Respond(Stream stream, string method, string result)
        {
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                writer.WriteStartElement("Body", SoapNamespace);
                writer.WriteAttributeString("encodingStyle", SoapNamespace, "http://schemas.xmlsoap.org/soap/encoding/");
                writer.WriteStartElement("tns", method + "Response", ServiceNamespace);
                writer.WriteStartElement(method);
                writer.WriteAttributeString("type", "http://www.w3.org/2001/XMLSchema-instance", "xsd:string");
                writer.WriteString(result);
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }
    }
}
