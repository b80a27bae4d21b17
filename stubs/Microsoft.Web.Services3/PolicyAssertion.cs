// Stand-in for Microsoft WSE 3.0 (Microsoft.Web.Services3.Design): a policy assertion hands WSE its filters.
namespace Microsoft.Web.Services3.Design
{
    public class FilterCreationContext
    {
    }

    /// <summary>
    /// One filter, or null, for each direction of client and service messages.
    /// </summary>
    public abstract class PolicyAssertion
    {
        public abstract SoapFilter CreateClientInputFilter(FilterCreationContext context);
        public abstract SoapFilter CreateClientOutputFilter(FilterCreationContext context);
        public abstract SoapFilter CreateServiceInputFilter(FilterCreationContext context);
        public abstract SoapFilter CreateServiceOutputFilter(FilterCreationContext context);
    }
}
