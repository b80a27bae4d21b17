using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;

namespace pp
{
    /// <summary>
    /// Policy assertion that adds a filter only to outgoing client messages; returning null for any
    /// other direction means no filter is attached there.
    /// </summary>
    public class MyAssertion : PolicyAssertion
    {
        // return null as this policy does not apply to the client input
        public override SoapFilter CreateClientInputFilter(FilterCreationContext context)
        {
            return null;
        }

        // return a custom soap filter to handle all outgoing SOAP messages.
        public override SoapFilter CreateClientOutputFilter(FilterCreationContext context)
        {
            // A new filter instance is created for each pipeline that asks for one.
            return new ClientOutputFilter();
        }

        // return null as this policy does not apply to the service input
        public override SoapFilter CreateServiceInputFilter(FilterCreationContext context)
        {
            return null;
        }

        // return null as this policy does not apply to the service output
        public override SoapFilter CreateServiceOutputFilter(FilterCreationContext context)
        {
            return null;
        }
    }


}
