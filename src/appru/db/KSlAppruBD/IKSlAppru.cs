/*
 * Declares the COM-visible contract that COM clients use to reach the WCF service operations, and
 * KSlAppru implements it. Its members take and return variant-style object arguments instead of
 * typed arrays, and most of them return an integer status code together with out values.
 */
namespace KSlAppruBD
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The fixed Guid keeps the interface identity the same for COM clients that bind to it.
    /// </summary>
    [ComVisible(true), Guid("6B6AD851-B922-4DDC-9637-A388F408BB16")]
    public interface IKSlAppru
    {
        /// <summary>
        /// In KSlAppru this must run before any other member, because it builds the channel the
        /// others call through.
        /// </summary>
        void Set_Appserver(string valueA, string valueB);
        int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError);
        int Generic(object pDataIN, out object pDataOUT);
        DateTime BuscarFechaServidor();
        void ActualizarSalidas(string pStCodProg);
        void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);
        int GenerarRMT(object pDataIN);
        void AsignaEmpresa(object pDataIN);
        int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);
        int Procesar(object pDataIn, out object pDataOut, out string pStError);
        int Progreso(object pDataIn, out object pDataOut, out string pStError);
        int BorrarRegistros(object pDataIn, out object pDataOut, out string pError);
        int EnviarCorreo(object pDataIn, out object pDataOut, out string pStError);
        int ManageTransaction(object pDataIn, out object pDataOut, out string pStError);
    }
}
