namespace KSlAppruBD.Tests
{
    using System;
    using KSlAppruBD;
    using Xunit;

    public class OperacionesTests : IClassFixture<Servidor>, IDisposable
    {
        /// <summary>
        /// CreateDelegate below binds to each operation by its name, so every named method on
        /// KSlAppru must match this signature, with a plain object as the data argument.
        /// </summary>
        private delegate int Operacion(object pDataIn, out object pDataOut, out string pStError);

        private readonly KSlAppru appru;

        public OperacionesTests(Servidor servidor)
        {
            appru = servidor.Ingresar("ana", "secreta");
        }

        public void Dispose()
        {
            appru.Dispose();
        }

        [Theory]
        [InlineData("EjecutarSQL")]
        [InlineData("Procesar")]
        [InlineData("Progreso")]
        [InlineData("BorrarRegistros")]
        [InlineData("EnviarCorreo")]
        [InlineData("ManageTransaction")]
        public void Operation_AnswersUserCompanyAndData(string nombre)
        {
            Operacion operacion = (Operacion)Delegate.CreateDelegate(typeof(Operacion), appru, nombre);
            object dataOut;
            string error;

            Assert.Equal(0, operacion(new object[] { "p1", 2 }, out dataOut, out error));
            Assert.Equal(new object[] { "ana", "", "p1", 2 }, (object[])dataOut);
            Assert.Equal("", error);
        }

        [Fact]
        public void Generic_SendsDBNullAsEmptyItem_AndShowsTheAssignedCompany()
        {
            object dataOut;
            // DBNull.Value is expected to arrive as a single empty item, which gives the third "".
            Assert.Equal(0, appru.Generic(DBNull.Value, out dataOut));
            Assert.Equal(new object[] { "ana", "", "" }, (object[])dataOut);

            // The company is kept in this session's service instance, so only later calls on this
            // appru see "ACME".
            appru.AsignaEmpresa(new object[] { "ACME" });
            appru.Generic(new object[] { "g" }, out dataOut);
            Assert.Equal(new object[] { "ana", "ACME", "g" }, (object[])dataOut);
        }

        [Fact]
        public void ActualizarSalidas_IsAccepted()
        {
            appru.ActualizarSalidas("PROG01");
        }

        [Fact]
        public void BuscarPathProgramaArreglo_AnswersProgramsAndUserData()
        {
            object dataOut;
            appru.BuscarPathProgramaArreglo(new object[] { "P1", "P2" }, "params", "A", "007", out dataOut);

            Assert.Equal(new object[] { "ana", "", "P1", "P2", "params", "A", "007" }, (object[])dataOut);
        }

        [Fact]
        public void GenerarRMT_CountsTheItems()
        {
            Assert.Equal(3, appru.GenerarRMT(new object[] { "a", "b", "c" }));
        }
    }
}
