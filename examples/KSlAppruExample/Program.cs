// What a MIDAS client does with KSlAppru: KSlAppruExample host port user password
namespace KSlAppruExample
{
    using System;
    using System.Text;
    using KSlAppruBD;

    public static class Program
    {
        public static void Main(string[] args)
        {
            KSlAppru appru = new KSlAppru();
            // Host and port come from args[0] and args[1], and both logins fields from args[2] and
            // args[3]; fewer than four arguments makes the indexing throw.
            appru.Set_Appserver(args[0], args[1]);

            object dataOut;
            string error;
            int login = appru.ProgramLogin(new object[] { args[2], args[3] }, out dataOut, out error);
            // After a successful login dataOut is cast to object[] and its items are joined; after
            // a failure the error text is printed instead.
            Console.WriteLine("ProgramLogin: {0} {1}", login, login == 0 ? string.Join(" ", (object[])dataOut) : error);

            if (login != 0)
            {
                appru.Dispose();
                return;
            }

            Console.WriteLine("BuscarFechaServidor: {0}", appru.BuscarFechaServidor());

            object ownerData = null;
            int errorCount;
            // Sends the two lines "uno" and "dos" as UTF-8 bytes under the provider name that is
            // read back below.
            appru.AS_ApplyUpdates("Ejemplo", Encoding.UTF8.GetBytes("uno\ndos"), -1, out errorCount, ref ownerData);

            int recsOut;
            object parametros = DBNull.Value;
            // The answer is cast to byte[] and decoded as UTF-8, so both sides must use that
            // encoding.
            byte[] paquete = (byte[])appru.AS_GetRecords("Ejemplo", -1, out recsOut, 0, "", ref parametros, ref ownerData);
            Console.WriteLine("AS_GetRecords: {0}\n{1}", recsOut, Encoding.UTF8.GetString(paquete));

            appru.Dispose();
        }
    }
}
