/*
 * Defines a label filter that only sets its filter type and runtime type.
 */
using System;
using Cydemex.TalroZa.Utdata.Types;

namespace Cydemex.TalroZa.Utdata.Common
{
    [Serializable]
    public class FilterLabel : FilterBase
    {
        public FilterLabel()
            : base()
        {
            this.m_filter_typ = EnumFilterType.fftLabel;
            this.m_type = this.GetType();
        }
    }
}
