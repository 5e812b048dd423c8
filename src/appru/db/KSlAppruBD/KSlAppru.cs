/*
 * Lets COM clients call a WCF service. KSlAppru implements both the IKSlAppru members and the
 * IAppServer provider calls, and forwards each one to the IKSlAppruWCF channel held in com.
 * Set_Appserver must run first to build that channel. ProgramLogin stores its login data so that
 * InicializaServer can later rebuild the channel and log in again with the same values. The
 * methods change variant-style arguments such as DBNull or single values into object arrays and
 * report WCF errors as COMException. Some of them instead reconnect and retry once, or return the
 * error code 1. Dispose closes or aborts the channel.
 */
namespace KSlAppruBD
{
    using System;
    using System.ServiceModel;
    using System.Runtime.InteropServices;
    using ServiceReference;
    using Midas;
    using KactusDiscovery;

    /// <summary>
    /// COM clients create this class through its ProgId, and AutoDual puts all its public methods,
    /// including the IAppServer members, on a dual class interface.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("91157815-675A-4A8F-8C97-1A148ACA6C96"), ProgId("KSlAppruBD.KSlAppru")]
    public class KSlAppru : IKSlAppru, IAppServer, IDisposable
    {
        /// <summary>
        /// Channel to the WCF service. It is null until Set_Appserver runs and is replaced each
        /// time it runs, including the runs made by InicializaServer.
        /// </summary>
        private IKSlAppruWCF com;
        /// <summary>
        /// Last login input given to ProgramLogin, which InicializaServer replays when the channel
        /// has to be rebuilt.
        /// </summary>
        private Object g_data_in;
        /// <summary>
        /// Receives the login output when InicializaServer replays the login.
        /// </summary>
        private Object g_data_out;
        /// <summary>
        /// Error text from a replayed login, used as the COMException message when that login
        /// returns 1.
        /// </summary>
        private string g_Txterror;
        /// <summary>
        /// Connection values from the last Set_Appserver call, kept so InicializaServer can rebuild
        /// the channel with them.
        /// </summary>
        private string g_valueA;
        private string g_valueB;
        /// <summary>
        /// Fixed Spanish notice that the inactivity time was exceeded and the user must log in
        /// again. Several methods append it to the exception type name on communication or timeout
        /// errors, in place of the WCF message.
        /// </summary>
        private string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";

        public KSlAppru()
        {
        }

        /// <summary>
        /// Rebuilds the channel from the stored connection values and replays the stored login. It
        /// depends on Set_Appserver and ProgramLogin having each run at least once. A login result
        /// of 1 raises COMException with the returned error text, which also stops the caller from
        /// retrying.
        /// </summary>
        private void InicializaServer()
        {           
            Set_Appserver(this.g_valueA, this.g_valueB);

            // ProgramLogin reports communication and timeout failures as the code 1 instead of
            // throwing, so this check is how those failures surface during a reconnect.
            if (this.ProgramLogin(this.g_data_in, out g_data_out, out this.g_Txterror) == 1)
            {
                throw new COMException(this.g_Txterror);
            }
        }

        #region IAppServer Members

        /// <summary>
        /// Entry point to permit client Applications to send and receive messages
        /// </summary>
        /// <param name="ProviderName">A string value indicating the name of the provider.</param>
        /// <param name="Delta">Holds the current state of the data as changed by the client's application.</param>
        /// <param name="MaxErrors">Maximum number of update errors that the provider will tolerate before terminating the update attempt.</param>
        /// <param name="ErrorCount">An integer value that indicates the number of data update errors that have occurred in the dataset returned on the Result parameter.</param>
        /// <param name="OwnerData">Additional information that can be passed from the client back to the AppServer.</param>
        /// <returns></returns>
        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            object Result;
            
            try
            {
                Result = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);

                // A null result from the service goes back to COM as DBNull.Value, which the
                // client receives as a null variant rather than a null reference.
                if (Result == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return Result;
                }
		    }

            catch (FaultException e)
		    {
			    // FaultException derives from CommunicationException, so this clause must stay
			    // ahead of the next one. Otherwise an error raised by the service would trigger a
			    // reconnect and send the update again.
			    throw new COMException(e.Message);
            }

            catch (CommunicationException)
            {
                // A broken channel is rebuilt and the update is sent once more. An exception from
                // this retry leaves the method without the COMException wrapping, because sibling
                // catch clauses do not cover code inside a catch block.
                InicializaServer();
                
                Result = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);

                if (Result == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return Result;
                }
            }

            catch (TimeoutException e)
            {
                // After a timeout the channel is rebuilt so that later calls get a fresh one, but
                // the update is not resent. The type name and the message are joined with no
                // separator between them.
                InicializaServer();

                throw new COMException(e.GetType().FullName + e.Message);
            }

            catch (Exception e)
		    {
			    // Any other failure is wrapped as COMException, including the
			    // NullReferenceException raised when Set_Appserver has not run and com is still
			    // null.
			    throw new COMException(e.GetType().FullName + e.Message);
		    }
        }

        /// <summary>
        /// Used by the client application to request that the provider's dataset be returned.
        /// </summary>
        /// <param name="ProviderName">Name of the Provider component from which the dataset is returned.</param>
        /// <param name="Count">Maximum number of records to be returned in the dataset specified in the Result parameter.</param>
        /// <param name="RecsOut">Number of records actually returned in the dataset specified in the Result parameter.</param>
        /// <param name="Options">Options for returning data from the dataset.</param>
        /// <param name="CommandText">Additional information that can be passed from the client back to the AppServer.</param>
        /// <param name="Params"></param>
        /// <param name="OwnerData">Additional information that can be passed from the client back to the AppServer.</param>
        /// <returns></returns>
        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
        {
            // The service receives an empty string instead of a null command text.
            if (CommandText == null)
            {
                CommandText = "";
            }

            // A DBNull parameter set becomes an empty string, so the next step wraps it as {""}.
            if (Params is DBNull)
            {
                Params = "";
            }

            object[] pDataIN;

            // An array from the client is sent as it is, and any other value is wrapped in a
            // one-element array. For example, Params = 5 becomes {5}, and DBNull becomes {""}
            // through the step above.
            if (Params is object[] && !(Params is DBNull))
            {
                pDataIN = (object[])Params;
            }
            else
            {
                pDataIN = new object[1];
                pDataIN[0] = Params;
            }

            object pDataOUT;

            try
            {
                // Changes the service makes to pDataIN through ref stay in this local array. The
                // caller's Params is set to an empty string afterwards instead.
                pDataOUT = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref pDataIN, ref OwnerData);

                Params = "";

                return pDataOUT;

            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException)
            {
                // A broken channel is rebuilt and the read is repeated once with the same
                // arguments.
                InicializaServer();

                pDataOUT = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref pDataIN, ref OwnerData);

                Params = "";

                return pDataOUT;
            }

            catch (TimeoutException )
            {
                // Unlike AS_ApplyUpdates, a timeout here also rebuilds the channel and repeats the
                // read.
                InicializaServer();
                pDataOUT = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref pDataIN, ref OwnerData);

                Params = "";

                return pDataOUT;
            }

            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + e.Message);
            }
        }

        /// <summary>
        /// Performs custom processing for exchanging data between the user's application and the AppServer.
        /// </summary>
        /// <param name="ProviderName">A string value indicating the name of the provider.</param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public object AS_DataRequest(string ProviderName, object Data)
        {
            object[] pDataIN;

            // Data is cast before the try, so a value that is neither DBNull nor an object array
            // raises InvalidCastException directly rather than COMException. DBNull is sent as
            // {""}.
            if (!(Data is DBNull))
            {
                pDataIN = (object[])Data;
            }
            else
            {
                pDataIN = new object[1];
                pDataIN[0] = "";
            }

            try
            {
                return com.AS_DataRequest(ProviderName, pDataIN);
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException)
            {
                // A broken channel is rebuilt and the request is sent once more with the same
                // array.
                InicializaServer();

                return com.AS_DataRequest(ProviderName, pDataIN);
            }

            catch (TimeoutException timeout)
            {
                // A timeout is neither retried nor followed by a reconnect here. The client gets
                // the type name followed by the inactivity notice instead of the timeout text.
                throw new COMException(timeout.GetType().FullName + this.Message);
            }

            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + e.Message);
            }
        }

        /// <summary>
        /// Returns a list of providers names.
        /// </summary>
        /// <returns></returns>
        public object AS_GetProviderNames()
        {
            try
            {
                return com.AS_GetProviderNames();
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException)
            {
                // Channel failures reconnect and ask once more, while timeouts report the
                // inactivity notice without reconnecting.
                InicializaServer();

                return com.AS_GetProviderNames();
            }

            catch (TimeoutException timeout)
            {
                throw new COMException(timeout.GetType().FullName + this.Message);
            }

            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + e.Message);
            }
        }

        /// <summary>
        /// Returns the data from the requested provider.
        /// </summary>
        /// <param name="ProviderName">A string value indicating the name of the provider.</param>
        /// <param name="OwnerData">Additional information that can be passed from the client back to the AppServer.</param>
        /// <returns></returns>
        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            try
            {
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException)
            {
                // Reconnects and requests the parameters once more, with the same policy as the
                // other provider reads.
                InicializaServer();

                return com.AS_GetParams(ProviderName, ref OwnerData);
            }

            catch (TimeoutException timeout)
            {
                throw new COMException(timeout.GetType().FullName + this.Message);
            }

            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + e.Message);
            }
        }

        /// <summary>
        /// Instructs the AppServer for a change of the specify row.
        /// </summary>
        /// <param name="ProviderName">A string value indicating the name of the provider.</param>
        /// <param name="Row">The row to change.</param>
        /// <param name="RequestType">The type of change to perform: Insert, Update and Delete.</param>
        /// <param name="OwnerData">Additional information that can be passed from the client back to the AppServer.</param>
        /// <returns></returns>
        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            try
            {
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException)
            {
                // Reconnects and sends the row request once more with the same row and request
                // type.
                InicializaServer();
                
               return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }

            catch (TimeoutException timeout)
            {
                throw new COMException(timeout.GetType().FullName + this.Message);
            }

            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + e.Message );
            }
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        /// <param name="ProviderName">A string value indicating the name of the provider.</param>
        /// <param name="CommandText">The command text executed in the client.</param>
        /// <param name="Params">Parameters for execution of the command.</param>
        /// <param name="OwnerData">Additional information that can be passed from the client back to the AppServer.</param>
        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            try
            {
                com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException e)
            {
                // Unlike the other IAppServer members, a channel failure here does not reconnect.
                // It is reported as a COMException that carries the WCF message, and com keeps the
                // same channel.
                throw new COMException(e.Message);
            }

            catch (TimeoutException timeout)
            {
                throw new COMException(timeout.GetType().FullName + this.Message);
            }

            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + e.Message);
            }
        }

        #endregion

        #region IKSlAppru Members

        /// <summary>
        /// Logs the program in on the AppServer.
        /// </summary>
        /// <param name="p_data_in">Login data sent to the AppServer.</param>
        /// <param name="p_data_out">Data returned by the AppServer.</param>
        /// <param name="p_txtError">Error text returned by the AppServer.</param>
        /// <returns></returns>
        public int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError)
        {
            try
            {
                // Stored before the cast so that InicializaServer can replay the same login later.
                // It stays stored even if the cast or the call then fails.
                g_data_in = p_data_in;

                // The COM caller must pass an object array. Any other type throws
                // InvalidCastException, which the last catch rethrows as COMException with only
                // the message.
                object[] data_in = (object[])p_data_in;

                object[] data_out;

                int num = com.ProgramLogin(data_in, out data_out, out p_txtError);

                p_data_out = data_out;

                return num;
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException e)
            {
                // Communication and timeout failures return 1, with the WCF message and a boxed 0
                // as output, instead of throwing. InicializaServer tests for this code and raises
                // its own COMException.
                p_data_out = 0;
                p_txtError = e.Message;

                return 1;
            }

            catch (TimeoutException e)
            {
                p_data_out = 0;
                p_txtError = e.Message;

                return 1;
            }

            catch (Exception e)
            {
                throw new COMException(e.Message);
            }
        }

        public int Generic(object pDataIN, out object pDataOUT)
        {
            object[] data_in;

            // DBNull input becomes {""}, and anything else must be an object array. The cast sits
            // outside the try, so a wrong type escapes as InvalidCastException.
            if (pDataIN is DBNull)
            {
                data_in = new object[1];
                data_in[0] = "";
            }
            else
            {
                data_in = (object[])pDataIN;
            }

            try
            {
                object[] data_out;

                int num = com.Generic(data_in, out data_out);

                pDataOUT = data_out;

                return num;
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);

            }
            
            catch (CommunicationException e)
            {
                // Generic never reconnects. Communication and timeout failures both surface as the
                // type name plus the notice telling the user to log in again.
                throw new COMException(e.GetType().FullName + Message  );
            }

            catch (TimeoutException timeout)
            {
                throw new COMException(timeout.GetType().FullName + Message  );
            }

            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + e.Message );

            }
        }

        public DateTime BuscarFechaServidor()
        {
            try
            {
                return com.BuscarFechaServidor();
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException e)
            {
                // In this method and the ones below it, the type name and the text are joined with
                // two spaces. Communication and timeout failures carry the inactivity notice
                // rather than the WCF message, and no reconnect is attempted here.
                throw new COMException(e.GetType().FullName + "  " + Message );
            }

            catch (TimeoutException e)
            {
                throw new COMException(e.GetType().FullName + "  " + Message );
            }

            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message );
            }
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            try
            {
                // The program code is forwarded unchanged, and errors are mapped the same way as
                // in BuscarFechaServidor.
                com.ActualizarSalidas(pStCodProg);
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException e)
            {
                throw new COMException(e.GetType().FullName + "  " + Message );
            }

            catch (TimeoutException e)
            {
                throw new COMException(e.GetType().FullName + "  " + Message );
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message );
            }
        }

        public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT)
        {
            try
            {
                // pArrPrograma must be an object array, and the array the service returns becomes
                // the COM out value.
                object[] data_in = (object[])pArrPrograma;

                object[] data_out;

                com.BuscarPathProgramaArreglo(data_in, pStParams, pStTipUsua, pStCodUsua, out data_out);

                pDataOUT = data_out;
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException e)
            {
                throw new COMException(e.GetType().FullName + "  " + Message );
            }

            catch (TimeoutException e)
            {
                throw new COMException(e.GetType().FullName + "  " + Message );
            }

            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message );
            }
        }

        public int GenerarRMT(object pDataIN)
        {
            try
            {
                // The service's integer result is passed back unchanged, and a failed array cast
                // is reported through the final catch.
                object[] data_in = (object[])pDataIN;

                int num = com.GenerarRMT(data_in);

                return num;
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException e)
            {
                throw new COMException(e.GetType().FullName + "  " + Message );
            }

            catch (TimeoutException e)
            {
                throw new COMException(e.GetType().FullName + "  " + Message );
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message );
            }
        }

        public void AsignaEmpresa(object pDataIN)
        {
            try
            {
                // Uses the same cast and error mapping as GenerarRMT, but has no result to return.
                object[] data_in = (object[])pDataIN;

                com.AsignaEmpresa(data_in);
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException e)
            {
                throw new COMException(e.GetType().FullName + "  " + Message );
            }

            catch (TimeoutException e)
            {
                throw new COMException(e.GetType().FullName + "  " + Message );
            }

            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message );
            }
        }

        public int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError)
        {
            object[] data_in;
            object[] _out;
            int num;

            try
            {
                data_in = (object[])pDataIN;

                num = com.EjecutarSQL(data_in, out _out, out pStError);

                pDataOUT = _out;

                return num;
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException)
            {
                // A channel failure rebuilds the channel and runs the statement again with the
                // same input. If the replayed login fails, InicializaServer throws COMException,
                // and an error from the retried statement leaves without wrapping.
                InicializaServer();

                data_in = (object[])pDataIN;

                num = com.EjecutarSQL(data_in, out _out, out pStError);

                pDataOUT = _out;

                return num;
            }

            catch (TimeoutException e)
            {
                // A timeout rebuilds the channel for later calls but does not run the statement
                // again. It reports the timeout's own message.
                InicializaServer();

                throw new COMException(e.GetType().FullName + "  " + e.Message );
            }

            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message );
            }
        }

        public int Procesar(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                object[] data_in = (object[])pDataIn;

                object[] data_out;

                int num = com.Procesar(data_in, out data_out, out pStError);

                pDataOut = data_out;

                return num;
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException e)
            {
                // As in ProgramLogin, communication and timeout failures come back as code 1, with
                // the WCF message and a boxed 0 as output, and no reconnect is attempted.
                pDataOut = 0;
                pStError = e.Message;

                return 1;
            }

            catch (TimeoutException e)
            {
                pDataOut = 0;
                pStError = e.Message;

                return 1;
            }

            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message );
            }
        }

        public int Progreso(object pDataIn, out object pDataOut, out string pStError)
        {
            object[] data_in;
            object[] _out;
            int num;

            try
            {
                data_in = (object[])pDataIn;

                num = com.Progreso(data_in, out _out, out pStError);

                pDataOut = _out;

                return num;
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException )
            {
                // Channel failures and timeouts both reconnect and query once more with the same
                // input. A second failure escapes without the COMException wrapping.
                InicializaServer();

                data_in = (object[])pDataIn;  

                num = com.Progreso(data_in, out _out, out pStError);

                pDataOut = _out;

                return num;
            }

            catch (TimeoutException)
            {
                InicializaServer();

                data_in = (object[])pDataIn;  

                num = com.Progreso(data_in, out _out, out pStError);

                pDataOut = _out;

                return num;
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message );
            }
        }

        public int BorrarRegistros(object pDataIn, out object pDataOut, out string pError)
        {
            try
            {
                object[] data_in = (object[])pDataIn;

                object[] data_out;

                int num = com.BorrarRegistros(data_in, out data_out, out pError);

                pDataOut = data_out;

                return num;
            }
            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException e)
            {
                // No reconnect is attempted, and a broken channel is reported with the inactivity
                // notice.
                throw new COMException(e.GetType().FullName + "  " + Message );
            }

            catch (TimeoutException e)
            {
                throw new COMException(e.GetType().FullName + "  " + Message );
            }

            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message );
            }
        }

        public int EnviarCorreo(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                object[] data_in = (object[])pDataIn;

                object[] data_out;

                int num = com.EnviarCorreo(data_in, out data_out, out pStError);

                pDataOut = data_out;

                return num;
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }

            catch (CommunicationException e)
            {
                // A communication failure is reported with the inactivity notice and is not
                // retried, so the mail request is not sent again.
                throw new COMException(e.GetType().FullName + "  " + Message );
            }

            catch (TimeoutException e)
            {
                throw new COMException(e.GetType().FullName + "  " + Message );
            }

            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message );
            }
        }

        public int ManageTransaction(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                object[] data_in = (object[])pDataIn;

                object[] data_out;

                int num = com.ManageTransaction(data_in, out data_out, out pStError);

                pDataOut = data_out;

                return num;
            }

            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }
            catch (CommunicationException e)
            {
                // A channel or timeout failure is not retried, and the transaction request is
                // reported with the inactivity notice.
                throw new COMException(e.GetType().FullName + "  " + Message );
            }

            catch (TimeoutException e)
            {
                throw new COMException(e.GetType().FullName + "  " + Message );
            }

            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message );
            }
        }

        public void Set_Appserver(string valueA , string valueB)
        {
            // The values are stored first so that InicializaServer can call this method again with
            // them. Each call builds a new ServiceWrapper and replaces com with its Channel.
            g_valueA = valueA;
            g_valueB = valueB;

            ServiceWrapper<IKSlAppruWCF> serverChannelFactory = new ServiceWrapper<IKSlAppruWCF>(valueA, valueB);
            com = serverChannelFactory.Channel;
        }

        private void OnChannelFaulted(object sender, EventArgs e)
        {
        }

        #endregion

        public void Dispose()
        {
            if (com != null)
            {
                // Close throws on a faulted WCF channel, so a faulted channel is aborted instead.
                // A null com, left when Set_Appserver never ran, needs no cleanup.
                if (((IClientChannel)com).State == CommunicationState.Faulted)
                {
                    ((IClientChannel)com).Abort();
                    return;
                }
                ((IClientChannel)com).Close();
            }
        }
    }
}
