namespace KSlAppruBD.Tests
{
    using System;
    using System.Text;
    using KSlAppruBD;
    using Xunit;

    public class ProveedorTests : IClassFixture<Servidor>, IDisposable
    {
        private readonly KSlAppru appru;

        public ProveedorTests(Servidor servidor)
        {
            appru = servidor.Ingresar("ana", "secreta");
        }

        public void Dispose()
        {
            appru.Dispose();
        }

        private string Leer(string proveedor, int count, object parametros, out int recsOut)
        {
            object ownerData = null;
            byte[] paquete = (byte[])appru.AS_GetRecords(proveedor, count, out recsOut, 0, null, ref parametros, ref ownerData);
            // Whatever was passed as parameters, whether DBNull.Value or "filtro", the ref
            // argument is expected to come back as "".
            Assert.Equal("", parametros);
            return Encoding.UTF8.GetString(paquete);
        }

        [Fact]
        public void WriteProvider_ApplyUpdatesAndExecuteAppendRecords()
        {
            object ownerData = null;
            int errorCount;
            Assert.Equal(DBNull.Value, appru.AS_ApplyUpdates("Escritura", Encoding.UTF8.GetBytes("uno\ndos"), -1, out errorCount, ref ownerData));
            Assert.Equal(0, errorCount);

            object parametros = null;
            // The command text is stored as one more record, so the read below gives three
            // records.
            appru.AS_Execute("Escritura", "tres", ref parametros, ref ownerData);

            int recsOut;
            Assert.Equal("uno\ndos\ntres", Leer("Escritura", -1, DBNull.Value, out recsOut));
            Assert.Equal(3, recsOut);
        }

        [Fact]
        public void ReadProvider_NamesParamsRecordsRowsAndData()
        {
            object ownerData = null;
            int errorCount;
            appru.AS_ApplyUpdates("Lectura", Encoding.UTF8.GetBytes("a\nb\nc"), -1, out errorCount, ref ownerData);

            Assert.Contains("Lectura", ((string)appru.AS_GetProviderNames()).Split(','));
            Assert.Equal(3, appru.AS_GetParams("Lectura", ref ownerData));

            int recsOut;
            // A count of 2 keeps the first two records in the order they were added, so the read
            // gives "a\nb" and RecsOut is 2.
            Assert.Equal("a\nb", Leer("Lectura", 2, "filtro", out recsOut));
            Assert.Equal(2, recsOut);

            Assert.Equal("b", appru.AS_RowRequest("Lectura", "b", 1, ref ownerData));
            Assert.Equal("x,y", appru.AS_DataRequest("Lectura", new object[] { "x", "y" }));
            Assert.Equal("", appru.AS_DataRequest("Lectura", DBNull.Value));
        }
    }
}
