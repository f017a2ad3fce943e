// Stands in for the maker's "Combined" WCF service host: answers SOAP 1.1 as a BasicHttpBinding client sends it.
// The operation is found by the SOAPAction header among the Actions of the contract (the add-in's CombinedService/combinedService.cs),
// its parts are read and written with DataContractSerializer, as WCF does for that contract.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using renrara.Revit.Plugin.CombinedService;

namespace renrara.WebService.Stub
{
    internal static class SoapEndpoint
    {
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ContractNs = "http://tempuri.org/";

        /// <summary>Action -> synchronous contract operation of ICombined and IRegistration.</summary>
        private static readonly Dictionary<string, MethodInfo> Operations = new[] { typeof(ICombined), typeof(IRegistration) }
            .SelectMany(contract => contract.GetMethods())
            .Where(op => !typeof(Task).IsAssignableFrom(op.ReturnType))
            .ToDictionary(op => op.GetCustomAttribute<OperationContractAttribute>().Action);

        internal static void Handle(HttpListenerContext context, CombinedServiceStub service)
        {
            string action = context.Request.Headers["SOAPAction"].Trim('"');
            if (!Operations.TryGetValue(action, out MethodInfo op))
            {
                Fault(context, "a:ActionNotSupported", $"The action '{action}' is not in the contract.");
                return;
            }
            ParameterInfo[] parts = op.GetParameters();
            MethodInfo impl = typeof(CombinedServiceStub).GetMethod(op.Name, parts.Select(p => p.ParameterType).ToArray());
            if (impl == null)
            {
                Fault(context, "s:Server", $"{op.Name} is not served by the stand-in (no caller in the add-in or the updater).");
                return;
            }

            object[] values = parts.Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
            using (XmlReader reader = XmlReader.Create(context.Request.InputStream, new XmlReaderSettings { IgnoreWhitespace = true }))
            {
                reader.ReadToFollowing("Body", SoapNs);
                reader.Read();
                reader.MoveToContent();
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    reader.ReadStartElement();
                    while (reader.MoveToContent() == XmlNodeType.Element)
                    {
                        int i = Array.FindIndex(parts, p => p.Name == reader.LocalName);
                        if (i < 0)
                            reader.Skip();
                        else
                            values[i] = new DataContractSerializer(parts[i].ParameterType, parts[i].Name, ContractNs).ReadObject(reader);
                    }
                }
            }

            object result;
            try
            {
                result = impl.Invoke(service, values);
            }
            catch (TargetInvocationException ex)
            {
                Console.WriteLine($"  {op.Name} failed: {ex.InnerException}");
                Fault(context, "s:Server", ex.InnerException.Message);
                return;
            }

            Reply(context, 200, writer =>
            {
                writer.WriteStartElement(op.Name + "Response", ContractNs);
                if (op.ReturnType != typeof(void))
                    new DataContractSerializer(op.ReturnType, op.Name + "Result", ContractNs).WriteObject(writer, result);
                writer.WriteEndElement();
            });
        }

        private static void Fault(HttpListenerContext context, string code, string message)
        {
            Console.WriteLine($"  fault: {message}");
            Reply(context, 500, writer =>
            {
                writer.WriteStartElement("s", "Fault", SoapNs);
                writer.WriteStartElement("faultcode", "");
                if (code.StartsWith("a:"))
                    writer.WriteAttributeString("xmlns", "a", null, "http://schemas.microsoft.com/ws/2005/05/addressing/none");
                writer.WriteString(code);
                writer.WriteEndElement();
                writer.WriteElementString("faultstring", "", message);
                writer.WriteEndElement();
            });
        }

        private static void Reply(HttpListenerContext context, int status, Action<XmlWriter> body)
        {
            var stream = new MemoryStream();
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("s", "Envelope", SoapNs);
                writer.WriteStartElement("s", "Body", SoapNs);
                body(writer);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = stream.Length;
            stream.WriteTo(context.Response.OutputStream);
        }
    }
}
