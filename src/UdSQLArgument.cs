/*
 * Carries one named, typed value for a parameterized SQL call, fixed at construction.
 */
using System;


namespace Cydemex.TalroZa.Utdata.Common {
	[Serializable]
	public class udSQLArgument {
		string _name = string.Empty;
		Cydemex.TalroZa.Utdata.Types.DbParameterColumnTypes _type;
		Object _value;
		bool _passThruSQL;

		public udSQLArgument(string name, Cydemex.TalroZa.Utdata.Types.DbParameterColumnTypes typ, Object value) {
			// Prefixes "@" only when the name has no "@" anywhere: "id" becomes "@id", while "@id"
			// and "a@b" stay unchanged; a null name throws here.
			if (name.IndexOf("@") == -1)
				_name = "@" + name;
			else
				_name = name;
			_type = typ;
			_value = value;
		}

		public udSQLArgument(string name, Cydemex.TalroZa.Utdata.Types.DbParameterColumnTypes typ, Object value, bool passThruSQL)
			: this(name, typ, value) {
			_passThruSQL = passThruSQL;
		}

		public Cydemex.TalroZa.Utdata.Types.DbParameterColumnTypes DbParameterColumnType {
			get { return _type; }
		}
		public Object Value {
			get { return _value; }
		}
		public string Name {
			get { return _name; }
		}
		public bool PassThruSQL {
			get { return _passThruSQL; }
		}
	}
}
