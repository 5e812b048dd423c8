namespace KSlAppruBD.Tests
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.ServiceModel;
    using KSlAppruBD;
    using KSlAppruServer;

    /// <summary>
    /// The stand-in application server, in-process on a free local port.
    /// </summary>
    public class Servidor : IDisposable
    {
        private readonly int puerto;
        private ServiceHost host;

        public Servidor()
        {
            TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            host = KSlAppruService.Iniciar(puerto);
        }

        public KSlAppru Conectar()
        {
            KSlAppru appru = new KSlAppru();
            appru.Set_Appserver("localhost", puerto.ToString());
            return appru;
        }

        public KSlAppru Ingresar(string usuario, string clave)
        {
            KSlAppru appru = Conectar();
            object dataOut;
            string error;
            // The login's result is ignored, so a refused login still returns the client,
            // connected but without a session.
            appru.ProgramLogin(new object[] { usuario, clave }, out dataOut, out error);
            return appru;
        }

        public void Reiniciar()
        {
            // Closing ends every session, and each one's user lives in its service instance, so
            // the new host starts with no user logged in.
            host.Close();
            host = KSlAppruService.Iniciar(puerto);
        }

        public void Dispose()
        {
            host.Close();
        }
    }
}
