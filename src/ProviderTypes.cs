/*
 * Defines two event delegate types and two int-backed enums that share a namespace. ObjType
 * numbers object kinds from 0 to 38 with no gaps. ReportingCosts assigns an integer cost to named
 * report types and to general estimate categories.
 */
#region Using

using System;

#endregion

namespace Cydemex.TalroZa.Utdata.Common
{
    /// <summary>
    /// Both delegates have the same (object, EventArgs) shape as EventHandler, yet they are
    /// distinct types, so an instance of one cannot be assigned to the other without wrapping,
    /// though a single method can be bound to either.
    /// </summary>
    public delegate void _Action_Event(object sender, EventArgs e);
    public delegate void _FilterChange_Event(object sender, EventArgs e);

    public enum ObjType : int
    {
        /// <summary>
        /// Zero maps to Undefined, so a field or default(ObjType) that was never assigned reads as
        /// Undefined.
        /// </summary>
        Undefined = 0,
        // Server manager
        ServerManager = 1,
        Servers = 2,
        Server = 3,
        DataBases = 4,
        DataBase = 5,
        PropertyManager = 6,
        GuideManager = 7,
        // Data defintions     
        DataDefinitions = 8,
        DataDefinition = 9,
        DataSources = 10,
        DataSource = 11,
        DataSourceTables = 12,
        DataSourceTable = 13,
        DataSourceFields = 14,
        DataSourceField = 15,
        DataSourceRelations = 16,
        DataSourceRelation = 17,
        FilterSource = 18,
        Relations = 19,
        Filters = 20,
        ToolBox = 21,
        DataSourcePreview = 22,
        CalculatedColumns = 23,
        CalculatedColumn = 24,
        DataSetRelation = 25,
        DataBaseRelation = 26,
        FilterItem = 27,
        FunctionItem = 28,
        FiltersPreview = 29,
        SortingItem = 30,
        Functions = 31,
        Report = 32,
        Info = 33,
        Variabler = 34,
        Variabel = 35,
        FilterDataSources = 36,
        Diagrams = 37,
        DiagramItem = 38
    }

    /// <summary>
    /// Several members share a value, such as 600 for both Bemanningsrapport and
    /// BemanningsrapportSchema and 250 for both Arbetstidsrapport and ArbetstidsrapportStatusUrval,
    /// so casting an int back to this enum or calling ToString cannot tell those members apart.
    /// </summary>
    public enum ReportingCosts : int
    {
        // 2012-10-04: När denna ändras måste kostnadsestimeringsfunktionen uppdateras. Se FormDistributionAddIn.cs
        Adresslista = 100,
        Bemanningsrapport = 600,    
        BemanningsrapportSchema = 600,  // Om detta ändras även bar.itext.xml ändras!!
        Overtidsjournal = 150,
        Arbetstidsrapport = 250,
        ArbetstidsrapportStatusUrval = 250,
        Personallista = 100,
        Handelsesignallista = 120,
        CV = 200,
        KompetenserPerPerson = 200,
        PersonerPerKompetens = 200,
        UtbildningsdagarPerPerson = 150,
        Medarbetarsamtal = 50,
        Granskningslista = 150,
        Projektrapport = 200,
        Persontidrapport = 150,
        Fordelningslista = 100,
        // Funktionerna Cydemex Document samt Time Compile
        EstimatedAddOnCostDistribution = 50,
        // rapporter skapade av användaren
        EstimatedCostOrdinaryUserReport = 50,
        // hit hör rapporter skapade av expert och administratörer som ska markeras ut i spridningsunderlaget och prissättas
        EstimatedCostALorExpertReport = 500,
    }
}
