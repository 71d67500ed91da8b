/// <summary>
/// Blocking SOAP RPC client for one remote web service over HTTPS. Each public method sends its
/// string arguments as the named operation through the base class's synchronous Invoke and returns
/// the first response value as a string.
/// </summary>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="TorroNorSoftwareSoapBinding", Namespace="TorroNorSoftwareWebService")]
public class DeepWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {

    public DeepWebService() {
        try
        {
            // Every new instance targets this fixed address; callers can set Url again afterwards
            // to use another endpoint.
            this.Url = "https://www.courier-services.example/CourierAdmin/courierServices.php";
        }
        catch
        {
        }
    }

    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="TorroNorSoftwareWebService", ResponseNamespace="TorroNorSoftwareWebService")]
    [return: System.Xml.Serialization.SoapElementAttribute("authenticate")]
    public string authenticate(string userName, string password) {
        // Invoke sends the array in the method's parameter order, so reordering these elements
        // would mismatch the parameter names.
        object[] results = this.Invoke("authenticate", new object[] {
                    userName,
                    password});
        // The cast throws if the first response value is not a string.
        return ((string)(results[0]));
    }

    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="TorroNorSoftwareWebService", ResponseNamespace="TorroNorSoftwareWebService")]
    [return: System.Xml.Serialization.SoapElementAttribute("sendRequestXML")]
    public string sendRequestXML(string ticket, string updateXML) {
        // The XML arrives here as a plain string argument.
        object[] results = this.Invoke("sendRequestXML", new object[] {
                    ticket,
                    updateXML});
        return ((string)(results[0]));
    }

    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="TorroNorSoftwareWebService", ResponseNamespace="TorroNorSoftwareWebService")]
    [return: System.Xml.Serialization.SoapElementAttribute("closeConnection")]
    public string closeConnection(string ticket) {
        // This call sends a single argument.
        object[] results = this.Invoke("closeConnection", new object[] {
                    ticket});
        return ((string)(results[0]));
    }
}
