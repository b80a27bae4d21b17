/*
 * Declares memberless exception types, grouped by region, so callers can tell failures apart by
 * type in catch clauses rather than by message.
 */
using System;
namespace pp
{
    #region Order
    /// <summary>
    /// Like every type in this file, it derives directly from Exception and declares nothing, so
    /// only the implicit parameterless constructor exists and Message is the framework default
    /// text.
    /// </summary>
    public class WeightMin10Exception : Exception
    {

    }
    public class ZadeklarowanaWartoscException : Exception
    {

    }
    public class potwierdzenieOdbioruException : Exception
    {

    }
    public class NrRachunkuException : Exception
    {

    }
    public class KwotaException : Exception
    {

    }
    #endregion

    #region erc:authorization
    /// <summary>
    /// No inner exception or custom message can be passed through these types, so any detail must
    /// be carried elsewhere.
    /// </summary>
    public class ChangePassException : Exception
    {

    }
    #endregion

    #region erc:crp
    public class odbiorcaException : Exception
    {

    }
    #endregion

    #region erc:partner
    public class ImieNazwiskoException : Exception
    {

    }
    #endregion

    #region erc:security
    public class LoginException : Exception
    {

    }
    #endregion

    #region pkd:orderdata - pkOrderDataReqType
    /// <summary>
    /// This region holds the most types; each still differs from the others only by its type.
    /// </summary>
    public class ZeroPaczekException : Exception
    {

    }
    public class ZamowienieException : Exception
    {

    }
    public class StartException : Exception
    {

    }
    public class CODException : Exception
    {

    }
    public class ServiceException : Exception
    {

    }
    public class DimensionException : Exception
    {

    }
    public class PhoneException : Exception
    {

    }
    public class WeightNullException : Exception
    {

    }
    public class WeightMaxException : Exception
    {

    }
    public class EmailException : Exception
    {

    }
    public class LicenceException : Exception
    {

    }
    public class AccountException : Exception
    {

    }
    public class UserException : Exception
    {

    }
    public class PassException : Exception
    {

    }
    #endregion
}
