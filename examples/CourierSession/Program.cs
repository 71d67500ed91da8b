using System;

namespace CourierSession
{
    /// <summary>
    /// One courier services session: authenticate, send an update, close.
    /// Arguments: service URL, user name, password.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            DeepWebService service = new DeepWebService();
            service.Url = args[0];
            string ticket = service.authenticate(args[1], args[2]);
            Console.WriteLine("Ticket: " + ticket);
            Console.WriteLine("Answer: " + service.sendRequestXML(ticket, "<shipment><parcel weight=\"2\"/><parcel weight=\"5\"/></shipment>"));
            Console.WriteLine("Close: " + service.closeConnection(ticket));
        }
    }
}
