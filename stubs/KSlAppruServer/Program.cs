// Stand-in for the Kactus application server (a host program that can't be had here):
// serves IKSlAppruWCF at net.tcp://localhost:{port}/IKSlAppruWCF until Enter or Ctrl+C.
namespace KSlAppruServer
{
    using System;
    using System.ServiceModel;
    using System.Threading;

    public static class Program
    {
        public static void Main(string[] args)
        {
            ServiceHost host = KSlAppruService.Iniciar(int.Parse(args[0]));
            Console.WriteLine("KSlAppruServer: {0} (Enter o Ctrl+C para terminar)", host.Description.Endpoints[0].Address);

            if (Console.ReadLine() == null)
            {
                Thread.Sleep(Timeout.Infinite);
            }

            host.Close();
        }
    }
}
