namespace KSlAppruBD.Tests
{
    using System;
    using System.Runtime.InteropServices;
    using KSlAppruBD;
    using Xunit;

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

                propio.Reiniciar();
                Assert.Equal(0, appru.EjecutarSQL(new object[] { "SELECT 1" }, out dataOut, out error));
                Assert.Equal(new object[] { "ana", "", "SELECT 1" }, (object[])dataOut);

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
    }
}
