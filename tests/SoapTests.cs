/*
 * Checks two WSE pieces without a database: MyAssertion's client output filter must add a
 * WS-Security UsernameToken built from the login and password settings, and
 * TrustAllCertificatePolicy must accept only a zero problem code.
 */
using System.Xml;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using pp;
using pp.Properties;
using Xunit;

public class SoapTests
{
    private const string wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";

    [Fact]
    public void MyAssertion_KlientWysylajacy_DostajeUsernameTokenZUstawien()
    {
        Settings.Default.login = "nadawca";
        // The apostrophe checks that the password reaches the token unchanged.
        Settings.Default.haslo = "tajne'haslo";
        MyAssertion assertion = new MyAssertion();
        FilterCreationContext context = new FilterCreationContext();
        SoapEnvelope envelope = new SoapEnvelope();

        SoapFilterResult wynik = assertion.CreateClientOutputFilter(context).ProcessMessage(envelope);

        XmlNamespaceManager ns = new XmlNamespaceManager(envelope.NameTable);
        ns.AddNamespace("wsse", wsse);
        XmlNode token = envelope.Header.SelectSingleNode("wsse:Security/wsse:UsernameToken", ns);
        Assert.Equal(SoapFilterResult.Continue, wynik);
        Assert.Equal("nadawca", token.SelectSingleNode("wsse:Username", ns).InnerText);
        Assert.Equal("tajne'haslo", token.SelectSingleNode("wsse:Password", ns).InnerText);
        // A Type ending in #PasswordText marks the password as sent in plain text rather than as a
        // digest; the other three filters are expected to be absent.
        Assert.EndsWith("#PasswordText", ((XmlElement)token.SelectSingleNode("wsse:Password", ns)).GetAttribute("Type"));
        Assert.Null(assertion.CreateClientInputFilter(context));
        Assert.Null(assertion.CreateServiceInputFilter(context));
        Assert.Null(assertion.CreateServiceOutputFilter(context));
    }

    [Fact]
    public void TrustAllCertificatePolicy_PrzyjmujeTylkoBrakProblemu()
    {
        TrustAllCertificatePolicy policy = new TrustAllCertificatePolicy();

        Assert.True(policy.CheckValidationResult(null, null, null, 0));
        // Any nonzero problem code, such as this one, must be rejected.
        Assert.False(policy.CheckValidationResult(null, null, null, -2146762487));
    }
}
