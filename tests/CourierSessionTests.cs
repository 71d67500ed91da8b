using System.Net;
using System.Net.Sockets;
using Xunit;

namespace CourierSetup.Tests
{
    /// <summary>
    /// A DeepWebService session against the courier services stand-in.
    /// </summary>
    public class CourierSessionTests
    {
        [Fact]
        public void SessionGivesTicketAnswerAndCloseWrongPasswordIsRefused()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            HttpListener stub = CourierServices.Program.Start(port, "courier", "pass123");
            try
            {
                DeepWebService service = new DeepWebService();
                service.Url = "http://127.0.0.1:" + port + "/";
                string ticket = service.authenticate("courier", "pass123");
                Assert.NotEmpty(ticket);
                string answer = service.sendRequestXML(ticket, "<shipment><parcel/></shipment>");
                Assert.Contains("<shipment>", answer);
                Assert.Contains("update 1", answer);
                Assert.Equal("Connection closed", service.closeConnection(ticket));
                // Closing removes the ticket, so the same ticket is now answered with an
                // unknown-ticket error.
                Assert.StartsWith("Error", service.sendRequestXML(ticket, "<shipment/>"));

                string refused = service.authenticate("courier", "wrong");
                Assert.Equal(string.Empty, refused);
                Assert.StartsWith("Error", service.sendRequestXML(refused, "<shipment/>"));
            }
            finally
            {
                stub.Stop();
            }
        }
    }
}
