using System;
using System.ServiceModel;

namespace JalleRel.Tests
{
    // Calls the started program (./run.sh test) as the web portal does: SOAP on the project's own contracts.
    public static class Service
    {
        public static T Soap<T>(string svc)
        {
            var binding = new BasicHttpBinding
            {
                MaxReceivedMessageSize = 52428800,
                SendTimeout = TimeSpan.FromMinutes(5),
                ReceiveTimeout = TimeSpan.FromMinutes(5)
            };
            binding.ReaderQuotas.MaxStringContentLength = 52428800;
            binding.ReaderQuotas.MaxArrayLength = 52428800;
            return new ChannelFactory<T>(binding, new EndpointAddress("http://127.0.0.1:8080/" + svc + ".svc")).CreateChannel();
        }

        // A key of its own for each test, so tests do not depend on each other's order.
        public static string Key(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        }
    }
}
