// PortalStandIn: a stand-in for the toolbox portal, the server that Toolboxen talks to and that this
// machine lacks. It hosts the portal's WCF services TimeService, ToolboxService and UpdateService
// (the operations the client calls) on 127.0.0.1 through Toolbox.dll's own SecureHttpBinding, for one
// portal account, and serves the portal's web files from a data folder over HTTP. It stands in for a
// licence server too: CreateTicket and CreateTrialTicketAnonymous always refuse, no ticket is made.
//
//   mono PortalStandIn.exe <port> <data folder> <user> <password> <full name> <customer name>
//
// Data folder: www\ (the web files, at http://127.0.0.1:<port>/ToolboxWeb/; a folder is sent as a zip
// when <folder>.zip is asked for), ToolboxUpdates\ (the toolbox files of UpdateService, at their paths
// relative to the program folder), Logs\UseLog.txt (the received use log entries are appended).
using System;
using System.Threading;

namespace PortalStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 6 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("Brug: PortalStandIn.exe <port> <datamappe> <bruger> <kode> <fulde navn> <kundenavn>");
                return 1;
            }
            using (PortalServer server = new PortalServer(port, args[1], args[2], args[3], args[4], args[5]))
            {
                server.Start();
                Console.WriteLine("Portal stand-in kører: " + server.ServiceAddress + " og " + server.WebAddress);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
