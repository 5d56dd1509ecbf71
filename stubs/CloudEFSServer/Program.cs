// Stand-in for the CloudEFS service's server, which cannot be had here: see CloudEFSService.
using System;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using CloudEFSCommonServices.ServiceReference1;
using CloudEFSCommonServices.ServiceReference2;

namespace CloudEFSServer
{
    internal static class Program
    {
        /// <summary>
        /// Hosts each contract in its own ServiceHost, over the one service object, under the base
        /// address of App.config, on basicHttpBinding set like the client's (streamed, large
        /// messages), with the users of users.txt beside the exe, until the process is stopped.
        /// Mono answers only the first endpoint of a host that carries both.
        /// </summary>
        private static void Main()
        {
            var service = new CloudEFSService(File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "users.txt"));
            var binding = new BasicHttpBinding
            {
                TransferMode = TransferMode.Streamed,
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue
            };
            var baseAddress = ConfigurationManager.AppSettings["baseaddress"];
            using (var loginHost = new ServiceHost(service, new Uri(baseAddress + "UserLogin")))
            using (var fileHost = new ServiceHost(service, new Uri(baseAddress + "UserUpOrDownload")))
            {
                loginHost.AddServiceEndpoint(typeof(IUserLogin), binding, "");
                fileHost.AddServiceEndpoint(typeof(IUserUpOrDownload), binding, "");
                foreach (var host in new[] { loginHost, fileHost })
                {
                    host.Open();
                    foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
                    {
                        Console.WriteLine("正在监听：" + endpoint.Address.Uri);
                    }
                }
                Console.WriteLine("按 Ctrl+C 停止。");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
