/*
 * Defines plain data types passed between parts of the program: a record for data definitions, a
 * forwarding wrapper around a design provider, list items for filter controls, descriptive
 * metadata for stored objects, and a holder that pairs an object with its kind and parent.
 * DesignProviderTransport keeps an IDesignProvider given at construction and hands every call to
 * it unchanged. Apart from that it only carries an engine id. UdInfo exposes each value under a
 * Swedish name shown in property grids and under an English name hidden from them, with both names
 * backed by one field.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Data;

namespace Cydemex.TalroZa.Utdata.Common {
	//Klass för utseendet i tabellen dataDefinition
	[Serializable]
	public class DatadefinitionRecord {
		private int kategori_;
		private string beskrivning_;
		private string namn_;
		private int id_;
		private int lopNr_;

		/// <summary>
		/// Leaves the numbers at 0 and the strings at null; values are then set through the
		/// properties.
		/// </summary>
		public DatadefinitionRecord() { }

		/// <summary>
		/// The argument order differs from the property order: the running number comes first, then
		/// category, id, name and description; for example (7, 2, 15, "A", "B") gives
		/// Lop_Nr_Datadefinition 7, Categorie 2, Id 15, Name "A" and Description "B".
		/// </summary>
		public DatadefinitionRecord(int lopnrdatadefinition, int categorie, int id, string nname, string description) {
			this.kategori_ = categorie;
			this.beskrivning_ = description;
			this.namn_ = nname;
			this.id_ = id;
			this.lopNr_ = lopnrdatadefinition;
		}

		public int Categorie {
			get { return kategori_; }
			set { kategori_ = value; }
		}

		public string Description {
			get { return beskrivning_; }
			set { beskrivning_ = value; }
		}

		public string Name {
			get { return namn_; }
			set { namn_ = value; }
		}

		public int Id {
			get { return id_; }
			set { id_ = value; }
		}

		public int Lop_Nr_Datadefinition {
			get { return lopNr_; }
			set { lopNr_ = value; }
		}
	}


	/// <summary>
	/// Wraps another IDesignProvider and forwards each interface member to it, passing arguments
	/// and results through with no checking, caching or conversion.
	/// </summary>
	public class DesignProviderTransport : IDesignProvider {
		/// <summary>
		/// Target of every forwarded call; it is set only by the constructors and is never
		/// replaced.
		/// </summary>
		IDesignProvider prov;
		string engineGUID_ = string.Empty;

		/// <summary>
		/// Leaves prov null, so forwarded calls need an instance built with one of the other
		/// constructors.
		/// </summary>
		public DesignProviderTransport() {

		}

		public DesignProviderTransport(IDesignProvider dp) {
			this.prov = dp;
		}

		/// <summary>
		/// Also records an engine id; the forwarded methods do not read it and instead pass on the
		/// engineGUID argument that each caller supplies.
		/// </summary>
		public DesignProviderTransport(IDesignProvider dp, string engineguid) {
			this.prov = dp;
			engineGUID_ = engineguid;
		}

		/// <summary>
		/// Empty string unless the three-argument constructor was used.
		/// </summary>
		public string EngineGUID {
			get { return engineGUID_; }
		}

		public System.Data.DataSet LoadBaseData(bool resetDbTemplates) {
			return prov.LoadBaseData(resetDbTemplates);
		}

		public DatadefinitionRecord NewDataDefinition(string engineGUID, string newname, string name, string description) {
			return prov.NewDataDefinition(engineGUID, newname, name, description);
		}

		public void UnLoadDataDefinition(string engineGUID, int id) {
			prov.UnLoadDataDefinition(engineGUID, id);
		}

		public System.Data.DataSet LoadDataDefinition(string engineGUID, int id) {
			return prov.LoadDataDefinition(engineGUID, id);
		}

		public System.Data.DataSet DesignResultOfDataDefinition(string engineGUID, string template, bool AllData) {
			return prov.DesignResultOfDataDefinition(engineGUID, template, AllData);
		}

		public bool OkompatibelCfgOchDistribuerad(string engineGUID) {
			return prov.OkompatibelCfgOchDistribuerad(engineGUID);
		}

		public DatadefinitionRecord SaveDataDefinition(string engineGUID, string name, string newname) {
			return prov.SaveDataDefinition(engineGUID, name, newname);
		}

		public bool RemoveDataDefinition(string engineGUID, string name) {
			return prov.RemoveDataDefinition(engineGUID, name);
		}

		/// <summary>
		/// The argument array and the RequireLogging flag reach prov as given; argument names have
		/// already been prefixed by udSQLArgument.
		/// </summary>
		public int ExecuteParameterizedQuery(string engineGUID, Types.udTransactSQLCommands tsql, udSQLArgument[] args, bool RequireLogging) {
			return prov.ExecuteParameterizedQuery(engineGUID, tsql, args, RequireLogging);
		}

		public string[] Validate_And_Syncronize_TableRelations(string engineGUID, string templatename, string[] reltbls, string datasource) {
			return prov.Validate_And_Syncronize_TableRelations(engineGUID, templatename, reltbls, datasource);
		}

		public bool Syncronize_DataDefinition(string engineGUID, System.Data.DataSet _ds, string datasource) {
			return prov.Syncronize_DataDefinition(engineGUID, _ds, datasource);
		}

		public string Syncronize_Filter(string engineGUID, string datadefinitionsnamn, string valueOfFilterBase) {
			return prov.Syncronize_Filter(engineGUID, datadefinitionsnamn, valueOfFilterBase);
		}

		public string[] GetStoredProcedures(string engineGUID) {
			return prov.GetStoredProcedures(engineGUID);
		}

		public string[] GetDemandedParameters(string engineGUID, string pluginFunctionInterface, string extrainfo) {
			return prov.GetDemandedParameters(engineGUID, pluginFunctionInterface, extrainfo);
		}

		public bool SetDemandedParameters(string engineGUID, string pluginFunctionInterface, string extrainfo) {
			return prov.SetDemandedParameters(engineGUID, pluginFunctionInterface, extrainfo);
		}

		public string[] GetDemandedColumns(string engineGUID, string pluginFunctionInterface, string extrainfo) {
			return prov.GetDemandedColumns(engineGUID, pluginFunctionInterface, extrainfo);
		}

		public string[] GetGeneratedColumns(string engineGUID, string pluginFunctionInterface, string extrainfo) {
			return prov.GetGeneratedColumns(engineGUID, pluginFunctionInterface, extrainfo);
		}

		public string[] GetPluginFunctions(string engineGUID) {
			return prov.GetPluginFunctions(engineGUID);
		}

		public void ReleaseServerPlugin(string engineGUID) {
			prov.ReleaseServerPlugin(engineGUID);
		}

		public string[] GetCydemexAdminAlias() {
			return prov.GetCydemexAdminAlias();
		}

		public string Encrypt(string encryptedStr) {
			return prov.Encrypt(encryptedStr);
		}

		public bool ValidateLogin(string AliasName, string loginname, string password) {
			return prov.ValidateLogin(AliasName, loginname, password);
		}

		public object ExecuteScalarParameterizedQuery(string engineGUID, Types.udTransactSQLCommands tsql, udSQLArgument[] args, bool RequireLogging) {
			return prov.ExecuteScalarParameterizedQuery(engineGUID, tsql, args, RequireLogging);
		}

		public string[] TableToTableRelations(string engineGUID, string[] tablesToResolve) {
			return prov.TableToTableRelations(engineGUID, tablesToResolve);
		}

		public bool Syncronize_VirtalDbRelations(string engineGUID, string datadefinitionsnamn, string[] relations) {
			return prov.Syncronize_VirtalDbRelations(engineGUID, datadefinitionsnamn, relations);
		}

		public bool Syncronize_DataSourceRelations(string engineGUID, string datadefinitionsnamn, string[] relations, bool[] optimize) {
			return prov.Syncronize_DataSourceRelations(engineGUID, datadefinitionsnamn, relations, optimize);
		}
		public bool SetActive_DataDefinition(string engineGUID, string dataDefinitionName) {
			return prov.SetActive_DataDefinition(engineGUID, dataDefinitionName);
		}

		/// <summary>
		/// The update package travels as a raw byte array in both directions, and this class does
		/// not look inside it.
		/// </summary>
		public byte[] GetUpdatePackage(string engineGUID, int LopNrDatadefinition) {
			return prov.GetUpdatePackage(engineGUID, LopNrDatadefinition);
		}

		public int ImportUpdatePackage(string engineGUID, byte[] ms, bool ReplaceDD, bool ReplaceConfigs) {
			return prov.ImportUpdatePackage(engineGUID, ms, ReplaceDD, ReplaceConfigs);
		}

		public bool[] ImportQueries(string engineGUID, byte[] ms) {
			return prov.ImportQueries(engineGUID, ms);
		}

		public string GetDataDefinitionXML(string engineGUID, int id) {
			return prov.GetDataDefinitionXML(engineGUID, id);
		}
		public void SetDataDefinitionXML(string engineGUID, int id, string XMLStrang) {
			prov.SetDataDefinitionXML(engineGUID, id, XMLStrang);
		}

		public void SetLocalCompability(string engineGUID, bool value) {
			prov.SetLocalCompability(engineGUID, value);
		}
		public int SetGetUserGroup(string engineGUID, int userGroup, bool setUserGroup) {
			return prov.SetGetUserGroup(engineGUID, userGroup, setUserGroup);
		}


		public System.Data.DataSet Syncronize_BaseData(string engineGUID) {
			return prov.Syncronize_BaseData(engineGUID);
		}

		public string GetAssociatedRenderer(string engineGUID, string pluginName) {
			return prov.GetAssociatedRenderer(engineGUID, pluginName);
		}
	}




	[Serializable()]
	public class FilterListItem {
		/// <summary>
		/// Null until it is assigned through FilterActions, because no constructor creates the
		/// list.
		/// </summary>
		List<FilterActionItem> _filterActions;
		/// <summary>
		/// Starts as an empty array, so AssociatedTexts is not null for items built without extra
		/// texts; the four-argument constructors replace it with the caller's array.
		/// </summary>
		string[] _associatedTextsArray = new string[0];
		string _text = string.Empty;
		string _value;
		bool _selected;

		/// <summary>
		/// Holds the enum's zero value until it is set.
		/// </summary>
		Types.SortDirection _sortDirection;
		public FilterListItem() { }
		public FilterListItem(string text, string value, bool selected) {
			_text = text;
			_value = value;
			_selected = selected;
		}
		public List<FilterActionItem> FilterActions {
			get { return _filterActions; }
			set { _filterActions = value; }
		}
		/// <summary>
		/// Stores the caller's array itself, so later changes to that array show through
		/// AssociatedTexts, and passing null makes AssociatedTexts null.
		/// </summary>
		public FilterListItem(string text, string[] associatedTexts, string value, bool selected) {
			_text = text;
			_value = value;
			_selected = selected;
			_associatedTextsArray = associatedTexts;
		}
		/// <summary>
		/// Copies the list with ToArray before chaining, so later changes to the list do not reach
		/// the item; a null list throws before the chained constructor runs.
		/// </summary>
		public FilterListItem(string text, List<string> associatedTexts, string value, bool selected)
			: this(text, associatedTexts.ToArray(), value, selected) {

		}

		/// <summary>
		/// Returns the display text, so list and combo controls that call ToString show the item's
		/// text rather than the type name.
		/// </summary>
		public override string ToString() {
			return _text;
		}
		/// <summary>
		/// Read-only: the associated texts can be set only through a constructor.
		/// </summary>
		public string[] AssociatedTexts {
			get { return _associatedTextsArray; }
		}
		public string Text {
			get { return _text; }
			set { _text = value; }
		}
		public string Value {
			get { return _value; }
			set { _value = value; }
		}
		public bool Selected {
			get { return _selected; }
			set { _selected = value; }
		}
		public Types.SortDirection SortDirection {
			get { return _sortDirection; }
			set { _sortDirection = value; }
		}
	}

	/// <summary>
	/// Each Swedish-named property marked Browsable(true) reads and writes the same field as a
	/// Browsable(false) English-named twin, so a property grid shows one entry per value while code
	/// can use either name; Avtalsnummer has no twin.
	/// </summary>
	[Serializable]	//Används för information om objektet, arkiv etc.
	public class UdInfo {
		/// <summary>
		/// Is 0 until it is set, and is visible only through LopNrAnv, which is hidden from
		/// property grids.
		/// </summary>
		private int _lopNrAnv;
		private string _createdBy = null;
		/// <summary>
		/// Both dates start at DateTime.MinValue and stay there until assigned.
		/// </summary>
		private DateTime _creationDate = DateTime.MinValue;
		private DateTime _lastModified = DateTime.MinValue;
		private string _description;
		private string _kommentar;
		private string _avtalsnummer;

		public UdInfo() {
		}
		[System.ComponentModel.Browsable(true),
		Description(" Anger vem som ursprungligen skapat objektet.")]
		public string Utgivare {
			get { return this.CreatedBy; }
			set { this.CreatedBy = value; }
		}
		[System.ComponentModel.Browsable(false)]
		public string CreatedBy {
			// DebuggerStepThrough makes the debugger step over these accessors instead of into
			// them.
			[System.Diagnostics.DebuggerStepThrough]
			get { return _createdBy; }
			[System.Diagnostics.DebuggerStepThrough]
			set { _createdBy = value; }
		}
		[System.ComponentModel.Browsable(false)]
		public int LopNrAnv {
			[System.Diagnostics.DebuggerStepThrough]
			get { return _lopNrAnv; }
			[System.Diagnostics.DebuggerStepThrough]
			set { _lopNrAnv = value; }
		}
		[System.ComponentModel.Browsable(true),
		Description("Kommentarer till objektet.")]
		public string Kommentar {
			get { return this.Comments; }
			set { this.Comments = value; }
		}
		[System.ComponentModel.Browsable(false)]
		public string Comments {
			[System.Diagnostics.DebuggerStepThrough]
			get { return _kommentar; }
			[System.Diagnostics.DebuggerStepThrough]
			set { _kommentar = value; }
		}
		[System.ComponentModel.Browsable(true),
		Description("Beskrivning av objektetet.")]
		public string Beskrivning {
			get { return this.Description; }
			set { this.Description = value; }
		}
		[System.ComponentModel.Browsable(false)]
		public string Description {
			[System.Diagnostics.DebuggerStepThrough]
			get { return _description; }
			[System.Diagnostics.DebuggerStepThrough]
			set { _description = value; }
		}
		[System.ComponentModel.Browsable(true),
		Description("Datum då objektet senast ändrades.")]
		public DateTime Ändrad {
			get { return this.LastModified; }
			set { this.LastModified = value; }
		}
		[System.ComponentModel.Browsable(false)]
		public DateTime LastModified {
			[System.Diagnostics.DebuggerStepThrough]
			get { return _lastModified; }
			[System.Diagnostics.DebuggerStepThrough]
			set { _lastModified = value; }
		}
		[System.ComponentModel.Browsable(true),
		Description("Datum då objektet skapades.")]
		public DateTime Skapad {
			get { return this.CreationDate; }
			set { this.CreationDate = value; }
		}
		[System.ComponentModel.Browsable(false)]
		public DateTime CreationDate {
			[System.Diagnostics.DebuggerStepThrough]
			get { return _creationDate; }
			[System.Diagnostics.DebuggerStepThrough]
			set { _creationDate = value; }
		}
		[System.ComponentModel.Browsable(true),
		Description("Gällande avtalsnummer då objektet skapades")]
		public string Avtalsnummer {
			[System.Diagnostics.DebuggerStepThrough]
			get { return _avtalsnummer; }
			[System.Diagnostics.DebuggerStepThrough]
			set { _avtalsnummer = value; }
		}
	}

	/// <summary>
	/// Pairs an object with its ObjType and the parent it belongs to; the type and the parent are
	/// fixed at construction.
	/// </summary>
	public class ObjInfo {
		private ObjType _objType;
		private object _object;
		private object _par;

		public ObjInfo(ObjType objtype, object obj, object parent) {
			_objType = objtype;
			_object = obj;
			_par = parent;
		}
		public object Parent {
			get { return _par; }
		}
		public ObjType ObjType {
			get { return _objType; }
		}

		public object Object {
			get {
				return _object;
			}
			set {
				_object = null;
			}
		}

		/// <summary>
		/// Puts a different object into this holder while keeping its type and parent.
		/// </summary>
		public void ObjectReplaceWith(object obj) {
			_object = obj;
		}
	}
}
