using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Selvaria.pk.alravia
{
    /// <summary>
    /// SOAP proxy of the broker's server-list web service: ws_getIp gives the '|'-separated
    /// addresses of the trading servers known under a short name.
    /// </summary>
    [WebServiceBinding(Name = "SelvariaBinding", Namespace = "urn:selvaria")]
    public class Selvaria : SoapHttpClientProtocol
    {
        [SoapRpcMethod("urn:selvaria#ws_getIp", RequestNamespace = "urn:selvaria", ResponseNamespace = "urn:selvaria")]
        [return: SoapElement("return")]
        public string ws_getIp(string serverShortName, string method)
        {
            object[] results = Invoke("ws_getIp", new object[] { serverShortName, method });
            return (string)results[0];
        }
    }
}
