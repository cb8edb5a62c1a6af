/*
 * Declares the design-time operations a provider offers: loading, saving and removing data
 * definitions, synchronizing relations, filters and base data, reading plugin function metadata,
 * running parameterized SQL commands, and moving definitions as XML text or byte packages. Results
 * come back as DataSet objects, string arrays, record types and flags. The interface fixes the
 * shape of each exchange, and all behavior lives in the classes that implement it.
 */
using System.Data;
using Cydemex.TalroZa.Utdata.Types;

namespace Cydemex.TalroZa.Utdata.Common
{
    /// <summary>
    /// Every operation except GetCydemexAdminAlias, Encrypt and ValidateLogin takes an engineGUID,
    /// and the provider also exposes its own EngineGUID. Callers therefore choose per call which
    /// engine a request addresses.
    /// </summary>
    public interface IDesignProvider
    {
        /// <summary>
        /// Takes only the resetDbTemplates flag and no engine identifier, so unlike most members
        /// the caller cannot point this call at a particular engine.
        /// </summary>
        DataSet LoadBaseData(bool resetDbTemplates);

        DatadefinitionRecord NewDataDefinition(string engineGUID, string newname, string name, string description);

        void UnLoadDataDefinition(string engineGUID, int id);

        DataSet LoadDataDefinition(string engineGUID, int id);

        DataSet DesignResultOfDataDefinition(string engineGUID, string template, bool AllData);

        // cydemex3000
        bool OkompatibelCfgOchDistribuerad(string engineGUID);

        DatadefinitionRecord SaveDataDefinition(string engineGUID, string name, string newname);

        bool RemoveDataDefinition(string engineGUID, string name);

        string[] Validate_And_Syncronize_TableRelations(string engineGuid, string templatename, string[] reltbls, string datasource);

        bool Syncronize_DataDefinition(string engineGUID, DataSet _ds, string datasource);

        string Syncronize_Filter(string engineGUID, string datadefinitionsnamn, string valueOfFilterBase);

        string[] GetStoredProcedures(string engineGUID);

        /// <summary>
        /// This call and the next three share the engineGUID, pluginFunctionInterface and extrainfo
        /// parameters; SetDemandedParameters returns a bool, while the other three return string
        /// arrays.
        /// </summary>
        string[] GetDemandedParameters(string engineGUID, string pluginFunctionInterface, string extrainfo);

        bool SetDemandedParameters(string engineGUID, string pluginFunctionInterface, string extrainfo);
        
        string[] GetDemandedColumns(string engineGUID, string pluginFunctionInterface, string extrainfo);

        string[] GetGeneratedColumns(string engineGUID, string pluginFunctionInterface, string extrainfo);

        string[] GetPluginFunctions(string engineGUID);

        void ReleaseServerPlugin(string engineGUID);

        string[] GetCydemexAdminAlias();

        string Encrypt(string encryptedStr);

        bool ValidateLogin(string AliasName, string loginname, string password);

        /// <summary>
        /// Takes the same inputs as ExecuteScalarParameterizedQuery; this form returns an int,
        /// while the scalar form returns an untyped object that callers must cast.
        /// </summary>
        int ExecuteParameterizedQuery(string engineGUID, udTransactSQLCommands tsql, udSQLArgument[] args, bool RequireLogging);

        object ExecuteScalarParameterizedQuery(string engineGUID, udTransactSQLCommands tsql, udSQLArgument[] args, bool RequireLogging);

        /// <summary>
        /// Read-only in this contract: there is no setter, so a caller can read the provider's own
        /// engine identifier but cannot change it through this interface.
        /// </summary>
        string EngineGUID
        {
            get;
        }

        string[] TableToTableRelations(string engineGUID, string[] tablesToResolve);

        bool Syncronize_VirtalDbRelations(string engineGUID, string datadefinitionsnamn, string[] relations);

        bool Syncronize_DataSourceRelations(string engineGUID, string datadefinitionsnamn, string[] relations, bool[] optimize);

        bool SetActive_DataDefinition(string engineGUID, string dataDefinitionName);

        // cydemex3000
        byte[] GetUpdatePackage(string engineGUID, int LopNrDatadefinition);


        //*************************** 
        // Data Management Funktioner
        //*************************** 

        // cydemex3000
        int ImportUpdatePackage(string engineGUID, byte[] ms, bool ReplaceDD, bool ReplaceConfigs);

        // cydemex3000
        bool[] ImportQueries(string engineGUID, byte[] ms);

        /// <summary>
        /// Paired with SetDataDefinitionXML, and both are keyed by engineGUID and the integer id;
        /// the setter returns void, so no outcome comes back through this contract.
        /// </summary>
        string GetDataDefinitionXML(string engineGUID, int id);

        void SetDataDefinitionXML(string engineGUID, int id, string XMLStrang);

        // cydemex3000
        void SetLocalCompability(string engineGUID, bool value);

        int SetGetUserGroup(string engineGUID, int userGroup, bool setUserGroup);

        DataSet Syncronize_BaseData(string engineGUID);

        string GetAssociatedRenderer(string engineGUID, string pluginName);
    }
}
