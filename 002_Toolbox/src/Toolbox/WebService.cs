/*
 * Builds WCF client proxies for the portal's time, toolbox and update services, all under one base
 * address and all using the same credential-carrying SecureHttpBinding. Before a toolbox or update
 * proxy is created, a short-lived time-service client fetches the server's UTC time and passes it
 * to SecureMessageEncoder. Each of those factory calls therefore costs one extra round-trip and
 * throws if that call fails. WithoutSynchronizationContext opens a scope in which portal calls run
 * with no synchronization context.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Timers;

namespace Toolbox
{
    public static class WebService
    {
        // The appSettings key "PortalServiceAddress" of the program's .config points the client at another portal.
        static string endPointAdress = System.Configuration.ConfigurationManager.AppSettings["PortalServiceAddress"] ?? "http://toolboxportal.example/WCFWebService";

        /// <summary>
        /// Mono's HTTP channel ends a refused call through the caller's SynchronizationContext, which on the
        /// window's thread is blocked in that very call: portal calls run without it until the scope is disposed.
        /// </summary>
        internal static IDisposable WithoutSynchronizationContext()
        {
            // The current context is captured before it is cleared, so ContextRestore can put back
            // exactly that one, even when it was null.
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            return new ContextRestore(context);
        }

        /// <summary>
        /// Use it in a using block on the same thread that opened the scope, because
        /// SetSynchronizationContext only affects the calling thread.
        /// </summary>
        private sealed class ContextRestore : IDisposable
        {
            private readonly SynchronizationContext context;
            public ContextRestore(SynchronizationContext context) { this.context = context; }
            public void Dispose() { SynchronizationContext.SetSynchronizationContext(context); }
        }

        /// <summary>
        /// Each of the client's operations gets a DataContractSerializer behaviour with
        /// MaxItemsInObjectGraph set to 100000000, so large replies are not cut off by the
        /// serializer's item limit.
        /// </summary>
        internal static TimeService.TimeServiceClient CreateTimeServiceProxy(string username, string password)
        {
            TimeService.TimeServiceClient timeService = new TimeService.TimeServiceClient(
                new Elvavan.WCF.SecureHttpBinding() { Crediential = new Elvavan.WCF.SecureMessageCredential(username, password, "Elvavan") },
                new EndpointAddress(endPointAdress + "/TimeService.svc"));

            foreach (var op in timeService.Endpoint.Contract.Operations)
            {
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = op.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null) op.Behaviors.Add(dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(op)); // Mono puts none there
                dataContractBehavior.MaxItemsInObjectGraph = 100000000;
            }

            return timeService;
        }
        public static ToolboxService.ToolboxServiceClient CreateToolboxServiceProxy(string username, string password)
        {
            // The time client is disposed straight after the call; only the server time it
            // returned is kept.
            using (TimeService.TimeServiceClient timeService = CreateTimeServiceProxy(username, password))
            {
                Elvavan.WCF.SecureMessageEncoder.SetServerDateTimeUtc(timeService.GetServerTimeUtc());
            }
            // The caller owns the returned client and is responsible for closing or aborting it.
            ToolboxService.ToolboxServiceClient toolboxService = new ToolboxService.ToolboxServiceClient(
                new Elvavan.WCF.SecureHttpBinding() { Crediential = new Elvavan.WCF.SecureMessageCredential(username, password, "Elvavan") },
                new EndpointAddress(endPointAdress + "/ToolboxService.svc"));

            foreach (var op in toolboxService.Endpoint.Contract.Operations)
            {
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = op.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null) op.Behaviors.Add(dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(op)); // Mono puts none there
                dataContractBehavior.MaxItemsInObjectGraph = 100000000;
            }
            return toolboxService;
        }

        /// <summary>
        /// Follows the same sequence as CreateToolboxServiceProxy, including the server-time
        /// round-trip, but points at UpdateService.svc.
        /// </summary>
        public static UpdateService.UpdateServiceClient CreateUpdateServiceProxy(string username, string password)
        {
            using (TimeService.TimeServiceClient timeService = CreateTimeServiceProxy(username, password))
            {
                Elvavan.WCF.SecureMessageEncoder.SetServerDateTimeUtc(timeService.GetServerTimeUtc());
            }
            UpdateService.UpdateServiceClient updateProxy = new UpdateService.UpdateServiceClient(
                new Elvavan.WCF.SecureHttpBinding() { Crediential = new Elvavan.WCF.SecureMessageCredential(username, password, "Elvavan") },
                new EndpointAddress(endPointAdress + "/UpdateService.svc"));
            foreach (var op in updateProxy.Endpoint.Contract.Operations)
            {
                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior = op.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>();
                if (dataContractBehavior == null) op.Behaviors.Add(dataContractBehavior = new System.ServiceModel.Description.DataContractSerializerOperationBehavior(op)); // Mono puts none there
                dataContractBehavior.MaxItemsInObjectGraph = 100000000;
            }
            return updateProxy;
        }
    }
}
