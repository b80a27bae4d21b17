/*
 * Adds a WS-Security header to the SOAP envelope it is given and lets the message go on. It nests
 * Username and Password in a UsernameToken inside a Security element, filling them with the login
 * and password from the user settings. Each call appends one more Security element to the
 * envelope's Header.
 */
using System.Xml;
using Microsoft.Web.Services3;
using pp.Properties;

namespace pp
{
    /// <summary>
    /// Dodaje do nagłówka wysyłanej wiadomości WS-Security UsernameToken z loginem i hasłem z Ustawień
    /// </summary>
    public class ClientOutputFilter : SoapFilter
    {
        private const string wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string passwordText = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText";

        public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
        {
            XmlElement security = envelope.CreateElement("wsse", "Security", wsse);
            XmlElement token = envelope.CreateElement("wsse", "UsernameToken", wsse);
            XmlElement user = envelope.CreateElement("wsse", "Username", wsse);
            XmlElement password = envelope.CreateElement("wsse", "Password", wsse);

            user.InnerText = Settings.Default.login;
            // The PasswordText type tells the receiver the password is sent as written, not as a
            // digest.
            password.SetAttribute("Type", passwordText);
            password.InnerText = Settings.Default.haslo;

            token.AppendChild(user);
            token.AppendChild(password);
            security.AppendChild(token);
            envelope.Header.AppendChild(security);
            return SoapFilterResult.Continue;
        }
    }
}
