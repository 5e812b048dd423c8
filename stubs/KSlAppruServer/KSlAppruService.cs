// Stand-in for the Kactus application server's IKSlAppruWCF service: plain and in memory,
// each answer computed from what it was sent and the session's state.
namespace KSlAppruServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.Text;
    using KSlAppruBD.ServiceReference;

    // Mono hands a FaultException's text to the client only with IncludeExceptionDetailInFaults.
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
    public class KSlAppruService : IKSlAppruWCF
    {
        private static readonly Dictionary<string, List<string>> providers = new Dictionary<string, List<string>>();
        private string usuario;
        private string empresa = "";

        public static ServiceHost Iniciar(int puerto)
        {
            ServiceHost host = new ServiceHost(typeof(KSlAppruService));
            host.AddServiceEndpoint(typeof(IKSlAppruWCF), new NetTcpBinding(SecurityMode.None),
                string.Format("net.tcp://localhost:{0}/IKSlAppruWCF", puerto));
            host.Open();
            return host;
        }

        private void Entrar(string operacion, params object[] argumentos)
        {
            Console.WriteLine("{0} {1} {2}", operacion, usuario ?? "-", Texto(argumentos).Replace("\n", "\\n"));

            if (usuario == null && operacion != "ProgramLogin")
            {
                throw new FaultException("Sesión no iniciada");
            }
        }

        private static string Texto(object valor)
        {
            if (valor is byte[])
            {
                return Encoding.UTF8.GetString((byte[])valor);
            }

            if (valor is object[])
            {
                return "[" + string.Join(", ", ((object[])valor).Select(Texto)) + "]";
            }

            return Convert.ToString(valor);
        }

        private object[] Eco(IEnumerable<object> recibidos)
        {
            return new object[] { usuario, empresa }.Concat(recibidos).ToArray();
        }

        private static string[] Registros(string ProviderName)
        {
            lock (providers)
            {
                List<string> registros;
                return providers.TryGetValue(ProviderName, out registros) ? registros.ToArray() : new string[0];
            }
        }

        private static void Agregar(string ProviderName, IEnumerable<string> registros)
        {
            lock (providers)
            {
                if (!providers.ContainsKey(ProviderName))
                {
                    providers[ProviderName] = new List<string>();
                }

                providers[ProviderName].AddRange(registros);
            }
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            Entrar("AS_ApplyUpdates", ProviderName, Delta, MaxErrors);
            Agregar(ProviderName, Texto(Delta).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));
            ErrorCount = 0;
            return null;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
        {
            Entrar("AS_GetRecords", ProviderName, Count, Options, CommandText, Params);
            string[] registros = Count == -1 ? Registros(ProviderName) : Registros(ProviderName).Take(Count).ToArray();
            RecsOut = registros.Length;
            return Encoding.UTF8.GetBytes(string.Join("\n", registros));
        }

        public object AS_DataRequest(string ProviderName, object[] Data)
        {
            Entrar("AS_DataRequest", ProviderName, Data);
            return string.Join(",", Data);
        }

        public object AS_GetProviderNames()
        {
            Entrar("AS_GetProviderNames");

            lock (providers)
            {
                return string.Join(",", providers.Keys);
            }
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            Entrar("AS_GetParams", ProviderName);
            return Registros(ProviderName).Length;
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            Entrar("AS_RowRequest", ProviderName, Row, RequestType);
            return Row;
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            Entrar("AS_Execute", ProviderName, CommandText, Params);
            Agregar(ProviderName, new[] { CommandText });
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            Entrar("ProgramLogin", pDataIN.Take(1).ToArray());
            string usuarioIN = Convert.ToString(pDataIN.ElementAtOrDefault(0));

            if (usuarioIN == "" || Convert.ToString(pDataIN.ElementAtOrDefault(1)) == "")
            {
                pDataOUT = new object[0];
                pStError = "Usuario o clave no válidos";
                return 1;
            }

            usuario = usuarioIN;
            pDataOUT = new object[] { usuario, DateTime.Now };
            pStError = "";
            return 0;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT)
        {
            Entrar("Generic", pDataIN);
            pDataOUT = Eco(pDataIN);
            return 0;
        }

        public DateTime BuscarFechaServidor()
        {
            Entrar("BuscarFechaServidor");
            return DateTime.Now;
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            Entrar("ActualizarSalidas", pStCodProg);
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
        {
            Entrar("BuscarPathProgramaArreglo", pArrPrograma, pStParams, pStTipUsua, pStCodUsua);
            pDataOUT = Eco(pArrPrograma.Concat(new object[] { pStParams, pStTipUsua, pStCodUsua }));
        }

        public int GenerarRMT(object[] pDataIN)
        {
            Entrar("GenerarRMT", pDataIN);
            return pDataIN.Length;
        }

        public void AsignaEmpresa(object[] pDataIN)
        {
            Entrar("AsignaEmpresa", pDataIN);
            empresa = Convert.ToString(pDataIN[0]);
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            return Respuesta("EjecutarSQL", pDataIN, out pDataOUT, out pStError);
        }

        public int Procesar(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            return Respuesta("Procesar", pDataIn, out pDataOut, out pStError);
        }

        public int Progreso(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            return Respuesta("Progreso", pDataIn, out pDataOut, out pStError);
        }

        public int BorrarRegistros(object[] pDataIn, out object[] pDataOut, out string pError)
        {
            return Respuesta("BorrarRegistros", pDataIn, out pDataOut, out pError);
        }

        public int EnviarCorreo(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            return Respuesta("EnviarCorreo", pDataIn, out pDataOut, out pStError);
        }

        public int ManageTransaction(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            return Respuesta("ManageTransaction", pDataIn, out pDataOut, out pStError);
        }

        private int Respuesta(string operacion, object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            Entrar(operacion, pDataIn);
            pDataOut = Eco(pDataIn);
            pStError = "";
            return 0;
        }
    }
}
