// Stand-in for Microsoft WSE 3.0 (Microsoft.Web.Services3): the filter types the add-on's policy uses.
using System.Xml;

namespace Microsoft.Web.Services3
{
    public enum SoapFilterResult
    {
        Continue
    }

    /// <summary>
    /// A step that WSE runs on each SOAP message of the direction it was created for.
    /// </summary>
    public abstract class SoapFilter
    {
        public abstract SoapFilterResult ProcessMessage(SoapEnvelope envelope);
    }

    /// <summary>
    /// A SOAP 1.1 envelope, with an empty Header and Body to begin with.
    /// </summary>
    public class SoapEnvelope : XmlDocument
    {
        public const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        public SoapEnvelope()
        {
            LoadXml("<soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Header /><soap:Body /></soap:Envelope>");
        }

        public XmlElement Header
        {
            get { return DocumentElement["Header", SoapNamespace]; }
        }
    }
}
