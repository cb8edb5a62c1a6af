/*
 * Defines two attributes that attach descriptive text to code as metadata. The first applies to
 * classes and carries a company, a description and an id. The second applies to methods,
 * constructors or classes and carries a name and a description. Both expose their values only
 * through getters, so the values are fixed once the attribute is constructed.
 */
using System;
using Cydemex.TalroZa.Utdata.Types;

namespace Cydemex.TalroZa.Utdata.Common
{
    [AttributeUsage(AttributeTargets.Class)]
    public class FunctionLibAttribute : System.Attribute
    {
        /// <summary>
        /// These stay empty when the parameterless constructor is used.
        /// </summary>
        string comp = string.Empty;
        string _descr = string.Empty;
        string _id = string.Empty;

        public FunctionLibAttribute()
        {
        }

        public FunctionLibAttribute(string CompanyName, string aDescription, string Id)
        {
            // The arguments are stored as given, with no checks for null or empty text.
            comp = CompanyName;
            _descr = aDescription;
            _id = Id;
        }

        public string Company
        {
            get
            {
                return comp;
            }
        }

        public string Description
        {
            get
            {
                return _descr;
            }
        }

        public string Id
        {
            get
            {
                return _id;
            }
        }

    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Class)]
    public class FunctionLibMethodAttribute : System.Attribute
    {
        /// <summary>
        /// These defaults apply when the parameterless constructor is used.
        /// </summary>
        string m_Name = "General";
        string m_Description = "Method Info";

        public FunctionLibMethodAttribute()
        {
        }

        public FunctionLibMethodAttribute(string aName, string aDescription)
        {
            m_Name = aName;
            m_Description = aDescription;
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
        }

        public string Description
        {
            get
            {
                return m_Description;
            }
        }
    }
}
