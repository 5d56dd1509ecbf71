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
        /// Hosts both contracts under the base address of App.config, on basicHttpBinding set like
        /// the client's (streamed, large messages), with the users of users.txt beside the exe,
        /// until the process is stopped.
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
            using (var host = new ServiceHost(service, new Uri(ConfigurationManager.AppSettings["baseaddress"])))
            {
                host.AddServiceEndpoint(typeof(IUserLogin), binding, "UserLogin");
                host.AddServiceEndpoint(typeof(IUserUpOrDownload), binding, "UserUpOrDownload");
                host.Open();
                foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
                {
                    Console.WriteLine("正在监听：" + endpoint.Address.Uri);
                }
                Console.WriteLine("按 Ctrl+C 停止。");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
