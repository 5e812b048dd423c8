namespace KSlAppruBD.ServiceReference {
    using System;
    
    
    #region SF
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://kactus", ConfigurationName="ServiceReference.IKSlAppruWCF", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IKSlAppruWCF
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/AS_ApplyUpdates", ReplyAction="http://kactus/IKSlAppruWCF/AS_ApplyUpdatesResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/AS_GetRecords", ReplyAction="http://kactus/IKSlAppruWCF/AS_GetRecordsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_GetRecords(string ProviderName,
             int Count,
             out int RecsOut, 
             int Options,
             string CommandText,
             ref object[] Params,
             ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/AS_DataRequest", ReplyAction="http://kactus/IKSlAppruWCF/AS_DataRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_DataRequest(string ProviderName, object[] Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/AS_GetProviderNames", ReplyAction="http://kactus/IKSlAppruWCF/AS_GetProviderNamesResponse")]
        object AS_GetProviderNames();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/AS_GetParams", ReplyAction="http://kactus/IKSlAppruWCF/AS_GetParamsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_GetParams(string ProviderName, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/AS_RowRequest", ReplyAction="http://kactus/IKSlAppruWCF/AS_RowRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/AS_Execute", ReplyAction="http://kactus/IKSlAppruWCF/AS_ExecuteResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/ProgramLogin", ReplyAction="http://kactus/IKSlAppruWCF/ProgramLoginResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError);

        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/Generic", ReplyAction="http://kactus/IKSlAppruWCF/GenericResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int Generic(object[] pDataIN, out object[] pDataOUT);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/BuscarFechaServidor", ReplyAction="http://kactus/IKSlAppruWCF/BuscarFechaServidorResponse")]
        System.DateTime BuscarFechaServidor();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/ActualizarSalidas", ReplyAction="http://kactus/IKSlAppruWCF/ActualizarSalidasResponse")]
        void ActualizarSalidas(string pStCodProg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/BuscarPathProgramaArreglo", ReplyAction="http://kactus/IKSlAppruWCF/BuscarPathProgramaArregloResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/GenerarRMT", ReplyAction="http://kactus/IKSlAppruWCF/GenerarRMTResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int GenerarRMT(object[] pDataIN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/AsignaEmpresa", ReplyAction="http://kactus/IKSlAppruWCF/AsignaEmpresaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void AsignaEmpresa(object[] pDataIN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/EjecutarSQL", ReplyAction="http://kactus/IKSlAppruWCF/EjecutarSQLResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/Procesar", ReplyAction="http://kactus/IKSlAppruWCF/ProcesarResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int Procesar(object[] pDataIn, out object[] pDataOut, out string pStError);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/Progreso", ReplyAction="http://kactus/IKSlAppruWCF/ProgresoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int Progreso(object[] pDataIn, out object[] pDataOut, out string pStError);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/BorrarRegistros", ReplyAction="http://kactus/IKSlAppruWCF/BorrarRegistrosResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int BorrarRegistros(object[] pDataIn, out object[] pDataOut, out string pError);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/EnviarCorreo", ReplyAction="http://kactus/IKSlAppruWCF/EnviarCorreoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int EnviarCorreo(object[] pDataIn, out object[] pDataOut, out string pStError);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKSlAppruWCF/ManageTransaction", ReplyAction="http://kactus/IKSlAppruWCF/ManageTransactionResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int ManageTransaction(object[] pDataIn, out object[] pDataOut, out string pStError);
    }

    #endregion
}
