/*
 * Looks up a cost value for a report from the report's name, and holds sort settings as an ordered
 * list of pairs, each made of a field name and a sort type.
 */
using System;

namespace Cydemex.TalroZa.Utdata.Common {
	public static class GlobalReporting {
		/// <summary>
		/// Compares with ==, which is ordinal and case-sensitive, so only exact names match: "CV"
		/// gives ReportingCosts.CV, while "cv", a name with extra spaces, an unlisted name or null
		/// all fall through to EstimatedCostALorExpertReport.
		/// </summary>
		public static ReportingCosts CostOfReport(string reportName) {
			if (reportName == "Adresslista")
				return ReportingCosts.Adresslista;
			else if (reportName == "Bemanningsrapport")
				return ReportingCosts.Bemanningsrapport;
			else if (reportName == "BemanningsrapportSchema")
				return ReportingCosts.BemanningsrapportSchema;
			else if (reportName == "Övertidsjournal")
				return ReportingCosts.Overtidsjournal;
			else if (reportName == "Arbetstidsrapport")
				return ReportingCosts.Arbetstidsrapport;
			else if (reportName == "Arbetstidsrapport statusurval")
				return ReportingCosts.ArbetstidsrapportStatusUrval;
			else if (reportName == "Personallista")
				return ReportingCosts.Personallista;
			else if (reportName == "Händelsesignalering")
				return ReportingCosts.Handelsesignallista;
			else if (reportName == "CV")
				return ReportingCosts.CV;
			else if (reportName == "Kompetenser per person")
				return ReportingCosts.KompetenserPerPerson;
			else if (reportName == "Personer per kompetens")
				return ReportingCosts.PersonerPerKompetens;
			else if (reportName == "Utbildningsdagar per person")
				return ReportingCosts.UtbildningsdagarPerPerson;
			else if (reportName == "Medarbetarsamtal")
				return ReportingCosts.Medarbetarsamtal;
			else if (reportName == "Granskningslista")
				return ReportingCosts.Granskningslista;
			else if (reportName == "Projektrapport")
				return ReportingCosts.Projektrapport;
			else if (reportName == "Persontidrapport")
				return ReportingCosts.Persontidrapport;
			else if (reportName == "Fordelningslista")
				return ReportingCosts.Fordelningslista;
				
			else
				return ReportingCosts.EstimatedCostALorExpertReport;
		}
	}

	[Serializable]
	public class udSortItem {
		/// <summary>
		/// Starts as an empty string rather than null; the sort type holds the enum's zero value
		/// and CalculatedField is false until set.
		/// </summary>
		string _sortDataTableField = String.Empty;
		Types.udSortType _sortType;
		bool _calculated;

		public udSortItem() { }

		public udSortItem(string AsortDataTableField, Types.udSortType st) {
			this._sortDataTableField = AsortDataTableField;
			this._sortType = st;
		}
		/// <summary>
		/// Runs the two-argument constructor first, then sets the calculated flag.
		/// </summary>
		public udSortItem(string AsortDataTableField, Types.udSortType st, bool calculatedField)
			: this(AsortDataTableField, st) {
			this._calculated = calculatedField;
		}
		public string SortDataTableField {
			get { return _sortDataTableField; }
			set { _sortDataTableField = value; }
		}
		public bool CalculatedField {
			get { return _calculated; }
			set { _calculated = value; }
		}

		
		public Types.udSortType SortType {
			get { return _sortType; }
			set { _sortType = value; }
		}


	}
	
	[Serializable]
	public class udSort {
		/// <summary>
		/// Kept in insertion order; duplicates are not checked, so the same field can be added
		/// twice.
		/// </summary>
		System.Collections.Generic.List<udSortItem> _list = new System.Collections.Generic.List<udSortItem>();

		public udSort() {

		}
		/// <summary>
		/// Returns the created item so the caller can change it afterward, for example by setting
		/// CalculatedField, and the change shows in Sorts because the list holds the same object.
		/// </summary>
		public udSortItem Add(string AsortDataTableField, Types.udSortType st) {
			udSortItem si = new udSortItem(AsortDataTableField, st);
			_list.Add(si);
			return si;

		}
		public udSortItem Add(udSortItem si) {
			_list.Add(si);
			return si;
		}
		public System.Collections.Generic.List<udSortItem> Sorts {
			get { return _list; }
			// Replaces the whole list, so later Add calls go to the new list.
			set { _list = value; }
		}
	}
}
