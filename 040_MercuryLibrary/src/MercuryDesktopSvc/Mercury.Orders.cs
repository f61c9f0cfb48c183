/*
 * Wraps four MercuryDesktop SOAP operations as blocking methods on the Mercury proxy class. Each
 * method packs its parameters, in declaration order, into an object array and passes it to Invoke
 * with the operation's name. It then casts the first element of the reply: a DataTable for the two
 * reads, an int for the two writes. The methods keep no state of their own, so they can be called
 * in any order.
 */
namespace Mercury.Library.MercuryDesktopSvc {
    
    // The MercuryDesktop calls of the orders power view's order commands (041) that the generated part lacks: the
    // statuses an order can take, the clients (agencies) of an entity, and the writes of an order's client and delivery date.
    public partial class Mercury {
        
        /// <summary>
        /// Document/literal and wrapped: the arguments travel inside one element named after the
        /// operation, in RequestNamespace, and the action URI must match the one the service
        /// declares.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetStatuses", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetStatuses(string strUsername, string strPassword) {
            // Invoke pairs the array with this method's parameters by position, so the array order
            // must follow the signature.
            object[] results = this.Invoke("GetStatuses", new object[] {strUsername, strPassword});
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/GetAgencies", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetAgencies(int nAgencyID) {
            // Only the id goes out with this call; no user name or password is sent.
            object[] results = this.Invoke("GetAgencies", new object[] {nAgencyID});
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/UpdateOrderClient", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UpdateOrderClient(string strUsername, string strPassword, int nProductItemID, int nUserID, string strClientKey) {
            object[] results = this.Invoke("UpdateOrderClient", new object[] {strUsername, strPassword, nProductItemID, nUserID, strClientKey});
            // If the reply holds no value, unboxing null to int throws NullReferenceException
            // instead of giving zero.
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://desktopsvc.example/mercurydesktop/SetDeliveryDate", RequestNamespace="https://desktopsvc.example/mercurydesktop", ResponseNamespace="https://desktopsvc.example/mercurydesktop", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SetDeliveryDate(string strUsername, string strPassword, int nProductItemID, int nUserID) {
            object[] results = this.Invoke("SetDeliveryDate", new object[] {strUsername, strPassword, nProductItemID, nUserID});
            return ((int)(results[0]));
        }
    }
}
