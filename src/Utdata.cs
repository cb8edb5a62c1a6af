/*
 * Turns symbolic value kinds into the strings they stand for at the moment they are read.
 * predefinedSystemValues maps each udSystemDefinedTypes member to one of two things: a date or
 * time computed from the local clock, or, through its two-argument overload, a field of a
 * udCurrentCompanyUserValues object. That overload hands every member it does not list to the
 * one-argument form. ValueSystem wraps one member and resolves it through the two-argument
 * overload on each read of Value, passing the inherited m_AppValues. ValueFilter and ValueData set
 * their own ValueType and carry extra fields.
 */
namespace Cydemex.TalroZa.Utdata.Common
{
    using System;
    using Cydemex.TalroZa.Utdata.Types;

	#region Predefined Systemvärden
	[Serializable]
    public static class predefinedSystemValues
    {
        /// <summary>
        /// Builds every value from DateTime.Now. The first and last day of year and month cases
        /// produce a fixed year-month-day layout joined by hyphens. Datum_Aktuellt and
        /// Datum_Klockslag_Aktuellt instead follow the current culture's short formats. Kombinerat
        /// gives a placeholder text, and any member without a case gives "0".
        /// </summary>
        public static string valueOf(udSystemDefinedTypes systemDefinedType)
        {
            switch (systemDefinedType)
            {
                case udSystemDefinedTypes.Datum_År_Aktuell:
                    return DateTime.Now.Year.ToString();
                case udSystemDefinedTypes.Datum_År_Första:
                    // The integer year is concatenated with fixed month and day parts, so a
                    // four-digit year yields that year followed by -01-01.
                    return DateTime.Now.Year + "-" + "01" + "-" + "01";
                case udSystemDefinedTypes.Datum_År_Sista:
                    return DateTime.Now.Year.ToString() + "-" + "12" + "-" + "31";

                case udSystemDefinedTypes.Datum_Månad_Aktuell_Första:
                    DateTime t1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    return string.Format("{0:yyyy}", t1) + "-" + string.Format("{0:MM}", t1) + "-" + string.Format("{0:dd}", t1);

                case udSystemDefinedTypes.Datum_Månad_Aktuell_Sista:
                    // The last day is found by taking the first of the month, stepping one month
                    // forward and one day back, so month lengths and leap years come from
                    // DateTime. In February of a leap year, the first of March minus one day is
                    // the 29th.
                    DateTime t2 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    return string.Format("{0:yyyy}", t2.AddMonths(1).AddDays(-1)) + "-" + string.Format("{0:MM}", t2.AddMonths(1).AddDays(-1)) + "-" + string.Format("{0:dd}", t2.AddMonths(1).AddDays(-1));

                case udSystemDefinedTypes.Datum_Aktuellt:
                    // Unlike the hyphenated cases above, ToShortDateString depends on the current
                    // culture, so the layout of this string varies with the machine's settings.
                    return DateTime.Now.Date.ToShortDateString();

                case udSystemDefinedTypes.Datum_Klockslag_Aktuellt:
                    return DateTime.Now.ToShortTimeString();

                case udSystemDefinedTypes.Datum_Månad_Föregående_Första:
                    // January has no earlier month in the same year, so the year is decremented
                    // and the month wrapped to 12. In January this case therefore returns the
                    // first of December of the previous year.
                    int intFm_Aar = DateTime.Now.Year;
                    int intFm_Mnd = DateTime.Now.Month;
                    if (intFm_Mnd == 1) // Månaden ska beräknas från januari, sätt år till föregående år
                    {
                        intFm_Aar -= 1;
                        intFm_Mnd = 12;
                    }
                    else
                    {
                        intFm_Mnd -= 1;
                    }
                    DateTime t5 = new DateTime(intFm_Aar, intFm_Mnd, 1);
                    return string.Format("{0:yyyy}", t5) + "-" + string.Format("{0:MM}", t5) + "-" + string.Format("{0:dd}", t5);

                case udSystemDefinedTypes.Datum_Månad_Föregående_Sista: // Gammaldags funktion skulle vara: Month(AddMonths(1), "yyyy-mm-dd")
                    int intFm_Aar2 = DateTime.Now.Year;
                    int intFm_Mnd2 = DateTime.Now.Month;
                    if (intFm_Mnd2 == 1) // Månaden ska beräknas från januari, sätt år till föregående år
                    {
                        intFm_Aar2 -= 1;
                        intFm_Mnd2 = 12;
                    }
                    else
                    {
                        intFm_Mnd2 -= 1;
                    }
                    // With the same wrap, first-of-month plus one month minus one day gives the
                    // previous month's last day. Run in January, it yields the 31st of December of
                    // the previous year.
                    DateTime t6 = new DateTime(intFm_Aar2, intFm_Mnd2, 1);
                    return string.Format("{0:yyyy}", t6.AddMonths(1).AddDays(-1)) + "-" + string.Format("{0:MM}", t6.AddMonths(1).AddDays(-1)) + "-" + string.Format("{0:dd}", t6.AddMonths(1).AddDays(-1));

                case udSystemDefinedTypes.Kombinerat: 
                    return "-- Inget värde --";

                default:
                    return "0";
            }
        }

        /// <summary>
        /// AppValues is dereferenced directly in each listed case, so it must be non-null whenever
        /// one of these members is requested.
        /// </summary>
        public static string valueOf(udSystemDefinedTypes systemDefinedType, udCurrentCompanyUserValues AppValues)
        {
            switch (systemDefinedType)
            {
                case udSystemDefinedTypes.AnvändareIdSelected:
                    return AppValues.UserId.ToString();
                    
                case udSystemDefinedTypes.FöreatgIdSelected:
                    return AppValues.CompanyId.ToString();
                    
                case udSystemDefinedTypes.KalkidSelected:
                    return AppValues.Reg_Nr_Kal.ToString();
                    
                case udSystemDefinedTypes.KtroredtgSelected:
                    return AppValues.Reg_Nr_Kontering.ToString();
                    
                case udSystemDefinedTypes.LonartSelected:
                    return AppValues.Reg_Nr_Loneart.ToString();
                    
                case udSystemDefinedTypes.PersonalSelected:
                    return AppValues.Reg_Nr_Person.ToString();
                    
                case udSystemDefinedTypes.UtbetTyp:
                    return AppValues.UtbTyp.ToString();
                    
                case udSystemDefinedTypes.UtbetGrp: 
                    return AppValues.UtbGrp.ToString();
                    
                case udSystemDefinedTypes.AvrPeriodSelFr_1:
                    return AppValues.Period_AvrDatum_Fran;
                    
                case udSystemDefinedTypes.AvrPeriodSelTo_1: 
                    return AppValues.Period_AvrDatum_Till;
                    
                case udSystemDefinedTypes.LonperiodFr_1:
                    return AppValues.Period_PeriodDatum_Fran;
                    
                case udSystemDefinedTypes.LonperiodTo_1: 
                    return AppValues.Period_PeriodDatum_Till;
                    
                case udSystemDefinedTypes.PayDateSelect_1:
                    return AppValues.Period_UtbetalningsDatum;
                    
                case udSystemDefinedTypes.PeriodSel_1:
                    return AppValues.Period;
                    
                case udSystemDefinedTypes.GuidNyTemp:
                    // A new GUID is created on every call. ValueSystem keeps the first one so that
                    // a single value keeps one GUID.
                    Guid guid = Guid.NewGuid();

                    return guid.ToString();

                default:
                    // Every member not listed above, including all date members, goes to the
                    // one-argument overload, which never reads AppValues.
                    return predefinedSystemValues.valueOf(systemDefinedType);
            }
        }
    }
    #endregion

	#region Basklasser
	[Serializable] 
		public class ValueSystem : ValueBase
		{
		/// <summary>
		/// Caches the generated GUID only, with an empty string meaning none has been made yet. As
		/// a field of a [Serializable] class it is serialized with the object, so the GUID survives
		/// a round trip.
		/// </summary>
		private string m_strValue = string.Empty;
		private udSystemDefinedTypes m_SystemDefinedType;

		/// <summary>
		/// m_SystemDefinedType stays at the enum's zero value until set.
		/// </summary>
		public ValueSystem()
		{
			this.ValueType = EnumValueType.System;
		}

		public ValueSystem(udSystemDefinedTypes sdt)
		{
			this.ValueType = EnumValueType.System;
			this.m_SystemDefinedType = sdt;
		}

		#region Overrides of object
		public override string Value
		{
			get
			{
                // Every type except GuidNyTemp is recomputed on each read, so date values follow
                // the clock and app values follow the current m_AppValues.
                if (m_SystemDefinedType != udSystemDefinedTypes.GuidNyTemp)
                    return predefinedSystemValues.valueOf(m_SystemDefinedType, m_AppValues);
                else
                {
                    if (m_strValue != string.Empty)
                        return m_strValue;
                    else
                    {
                        // The first read generates the GUID and stores it, and later reads return
                        // the stored string.
                        m_strValue = predefinedSystemValues.valueOf(m_SystemDefinedType, m_AppValues);
                        return m_strValue;
                    }
                }
			}
			// Assigned values are discarded; Value is determined only by SystemDefinedType and
			// m_AppValues.
			set
			{
				// none
			}
		}

		#endregion
		public udSystemDefinedTypes SystemDefinedType
		{
			get { return m_SystemDefinedType; }
			// Changing the type does not clear m_strValue, so a GUID already generated is kept.
			set { m_SystemDefinedType = value; }
		}
	}


	[Serializable] 
	public class ValueFilter : ValueBase
	{
		
		private string m_strFilterUniqueId = string.Empty;
		
		public ValueFilter()
		{
			this.ValueType = EnumValueType.Filter;
		}
		
		public ValueFilter(string AValue)
		{
			this.ValueType = EnumValueType.Filter;
			this.Value = AValue;
		}

		public string FilterUniqueId
		{
			get { return m_strFilterUniqueId; }
			set { m_strFilterUniqueId = value; }
		}
		
	}

	[Serializable] 
		public class ValueData : ValueBase
	{
		
		private bool m_bInMemoryUse = false;
		private string m_strTable = string.Empty;
		private string m_strField = string.Empty;

		public ValueData()
		{
			this.ValueType = EnumValueType.Data;
		}

		/// <summary>
		/// The text is split on '.', with the first part becoming Table and the second Field.
		/// "Orders.Amount" gives Table "Orders" and Field "Amount", while "a.b.c" keeps only "a"
		/// and "b". Text without a dot throws IndexOutOfRangeException, and null throws
		/// NullReferenceException.
		/// </summary>
		public ValueData(string dt)
		{
			this.ValueType = EnumValueType.Data;
			this.Value = dt;
			this.m_strTable = dt.Split('.')[0];
			this.m_strField = dt.Split('.')[1];
		}

		public bool InMemoryUse
		{
			get { return m_bInMemoryUse; }
			set { m_bInMemoryUse = value; }
		}

		public string Table
		{
			get { return m_strTable; }
			set { m_strTable = value; }
		}
		public string Field
		{
			get { return m_strField; }
			set { m_strField = value; }
		}
	}

    [Serializable]
    public class ValueFunction : ValueBase
    {
        /// <summary>
        /// Sets no ValueType itself, so it keeps whatever ValueBase initializes.
        /// </summary>
        public ValueFunction()
		{
        }
    }
	#endregion

	public enum FilterBaseSortOptions
    {
        fbsDisplayIndex,
        fbsLengtOfTextLabelName,
    }


}
