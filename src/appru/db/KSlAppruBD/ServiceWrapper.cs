namespace KactusDiscovery
{
    using System.ServiceModel;

    /// <summary>
    /// Opens a channel of contract T to the application server valueA (host) on port valueB.
    /// </summary>
    public class ServiceWrapper<T>
    {
        public ServiceWrapper(string valueA, string valueB)
        {
            ChannelFactory<T> factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None),
                new EndpointAddress(string.Format("net.tcp://{0}:{1}/{2}", valueA, valueB, typeof(T).Name)));
            Channel = factory.CreateChannel();
        }

        public T Channel { get; private set; }
    }
}
