namespace KSlAppruBD.Tests
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.ServiceModel;
    using System.Text;
    using System.Threading;
    using KSlAppruBD;
    using Xunit;

    /// <summary>
    /// The class fixture shares one Servidor across these tests, and the tests that restart or drop
    /// the server build their own.
    /// </summary>
    public class ConexionTests : IClassFixture<Servidor>
    {
        private readonly Servidor servidor;

        public ConexionTests(Servidor servidor)
        {
            this.servidor = servidor;
        }

        [Fact]
        public void ProgramLogin_AcceptsUserAndPasswordAndRefusesEmptyPassword()
        {
            KSlAppru appru = servidor.Conectar();
            object dataOut;
            string error;

            Assert.Equal(0, appru.ProgramLogin(new object[] { "ana", "secreta" }, out dataOut, out error));
            Assert.Equal("ana", ((object[])dataOut)[0]);
            Assert.Equal("", error);

            Assert.Equal(1, appru.ProgramLogin(new object[] { "luis", "" }, out dataOut, out error));
            Assert.Empty((object[])dataOut);
            Assert.Equal("Usuario o clave no válidos", error);
            appru.Dispose();
        }

        [Fact]
        public void BuscarFechaServidor_GivesTheServerClock()
        {
            KSlAppru appru = servidor.Ingresar("ana", "secreta");

            Assert.InRange(appru.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            appru.Dispose();
        }

        [Fact]
        public void Dispose_ClosesTheChannel()
        {
            KSlAppru appru = servidor.Ingresar("ana", "secreta");
            appru.Dispose();

            Assert.Throws<COMException>(() => appru.BuscarFechaServidor());
        }

        [Fact]
        public void Call_WithoutLogin_ThrowsTheServerFault()
        {
            KSlAppru appru = servidor.Conectar();

            COMException e = Assert.Throws<COMException>(() => appru.BuscarFechaServidor());
            Assert.Equal("Sesión no iniciada", e.Message);
            appru.Dispose();
        }

        [Fact]
        public void Reconnect_RetryingCallLogsInAgain_OtherCallReportsInactivity()
        {
            using (Servidor propio = new Servidor())
            {
                KSlAppru appru = propio.Ingresar("ana", "secreta");
                object dataOut;
                string error;

                // After the restart the new session has no user, so Progreso is expected to log in
                // again with the kept credentials; that is why the echo starts with "ana" and an
                // empty company.
                propio.Reiniciar();
                Assert.Equal(0, appru.Progreso(new object[] { "SELECT 1" }, out dataOut, out error));
                Assert.Equal(new object[] { "ana", "", "SELECT 1" }, (object[])dataOut);

                // A second restart makes Generic fail instead, and the message is expected to end
                // with the inactivity text.
                propio.Reiniciar();
                COMException e = Assert.Throws<COMException>(() => appru.Generic(new object[] { "x" }, out dataOut));
                Assert.EndsWith("El tiempo de inactividad ha sido superado, por favor ingrese nuevamente", e.Message);
                appru.Dispose();
            }
        }

        [Fact]
        public void Reconnect_KeptLoginRefused_ThrowsTheServerError()
        {
            using (Servidor propio = new Servidor())
            {
                KSlAppru appru = propio.Ingresar("ana", "secreta");
                object dataOut;
                string error;
                appru.ProgramLogin(new object[] { "ana", "" }, out dataOut, out error);

                propio.Reiniciar();
                int recsOut;
                object parametros = DBNull.Value, ownerData = null;
                COMException e = Assert.Throws<COMException>(() => appru.AS_GetRecords("Reingreso", -1, out recsOut, 0, "", ref parametros, ref ownerData));
                Assert.Equal("Usuario o clave no válidos", e.Message);
                appru.Dispose();
            }
        }

        [Fact]
        public void LostServer_LoginAndProcesarReportFailure()
        {
            // The server is dropped before any call, so both clients talk to a closed host, and
            // the failures are expected as result 1 with an error message instead of exceptions.
            Servidor propio = new Servidor();
            KSlAppru appru = propio.Ingresar("ana", "secreta"), otro = propio.Ingresar("ana", "secreta");
            object dataOut;
            string error;
            propio.Dispose();

            Assert.Equal(1, appru.ProgramLogin(new object[] { "ana", "secreta" }, out dataOut, out error));
            Assert.NotEqual("", error);
            Assert.Equal(1, otro.Procesar(new object[] { "x" }, out dataOut, out error));
            appru.Dispose();
            otro.Dispose();
        }

        /// <summary>
        /// Holds up the stand-in's log line of each call that carries "lento", so the call outlasts a short client timeout.
        /// </summary>
        private class Lento : StringWriter
        {
            /// <summary>
            /// Service threads increment this while the test thread reads it, so the increment goes
            /// through Interlocked.
            /// </summary>
            public int Llamadas;

            /// <summary>
            /// Nothing is written: this override neither stores nor forwards the text it receives.
            /// </summary>
            public override void WriteLine(string value)
            {
                if (value.Contains("lento"))
                {
                    Interlocked.Increment(ref Llamadas);
                    // Two seconds is longer than the one-second OperationTimeout set below, so the
                    // client gives up while the server is still handling the call.
                    Thread.Sleep(2000);
                }
            }
        }

        [Fact]
        public void Timeout_ApplyUpdatesAndEjecutarSQLAreNotSentAgain()
        {
            KSlAppru appru = servidor.Ingresar("ana", "secreta");

            // KSlAppru's channel waits WCF's default minute; each call below gets one second.
            FieldInfo com = typeof(KSlAppru).GetField("com", BindingFlags.NonPublic | BindingFlags.Instance);
            Lento lento = new Lento();
            TextWriter salida = Console.Out;
            Console.SetOut(lento);

            try
            {
                object dataOut, ownerData = null;
                string error;
                int errorCount;
                ((IContextChannel)com.GetValue(appru)).OperationTimeout = TimeSpan.FromSeconds(1);
                Assert.Throws<COMException>(() => appru.AS_ApplyUpdates("Doble", Encoding.UTF8.GetBytes("lento"), -1, out errorCount, ref ownerData));

                ((IContextChannel)com.GetValue(appru)).OperationTimeout = TimeSpan.FromSeconds(1);
                Assert.Throws<COMException>(() => appru.EjecutarSQL(new object[] { "lento" }, out dataOut, out error));
                // This wait lets both stalled server calls finish before the count is checked.
                Thread.Sleep(3000);
            }
            finally
            {
                Console.SetOut(salida);
            }

            // A count of two means each call that timed out reached the server only once; a resend
            // would raise the count.
            Assert.Equal(2, lento.Llamadas);
            int recsOut;
            object parametros = DBNull.Value, owner = null;
            // A single "lento" record under "Doble" shows that the update was stored once.
            Assert.Equal("lento", Encoding.UTF8.GetString((byte[])appru.AS_GetRecords("Doble", -1, out recsOut, 0, "", ref parametros, ref owner)));
            appru.Dispose();
        }
    }
}
