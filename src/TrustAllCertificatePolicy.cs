/*
 * Certificate policy that accepts a server certificate only when the reported problem code is zero
 * and rejects any nonzero problem.
 */
using System.Net;

namespace pp
{
    public class TrustAllCertificatePolicy : System.Net.ICertificatePolicy
    {
        public TrustAllCertificatePolicy() { }

        public bool CheckValidationResult(ServicePoint sp,
                System.Security.Cryptography.X509Certificates.X509Certificate cert,
                WebRequest req, int problem)
        {
            return problem == 0;
        }
    }
}
