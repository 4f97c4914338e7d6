using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Controls.DomainCombo
{
    /// <summary>
    /// Typed DataSet of the items of a DomainCombo, read from XML: the value of each item, its text
    /// and the unit word shown after the text.
    /// </summary>
    public partial class DSDomainCombo : DataSet
    {
        public DSDomainCombo()
        {
            DataSetName = "DSDomainCombo";
            T_DomainCombo = new T_DomainComboDataTable();
            Tables.Add(T_DomainCombo);
        }

        public T_DomainComboDataTable T_DomainCombo { get; }

        public partial class T_DomainComboDataTable : DataTable, IEnumerable<T_DomainComboRow>
        {
            internal T_DomainComboDataTable() : base("T_DomainCombo")
            {
                Columns.Add("C_ItemValue", typeof(int));
                Columns.Add("C_ItemTextValue", typeof(string));
                Columns.Add("C_ItemTextType", typeof(int));
            }

            public IEnumerator<T_DomainComboRow> GetEnumerator()
            {
                return Rows.Cast<T_DomainComboRow>().GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new T_DomainComboRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(T_DomainComboRow);
            }
        }

        public partial class T_DomainComboRow : DataRow
        {
            internal T_DomainComboRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int C_ItemValue
            {
                get { return (int)this["C_ItemValue"]; }
            }

            /// <summary>
            /// The text, or DBNull when the item has none.
            /// </summary>
            public object C_ItemTextValue
            {
                get { return this["C_ItemTextValue"]; }
            }

            /// <summary>
            /// A DomainComboItemPostfixType value.
            /// </summary>
            public int C_ItemTextType
            {
                get { return (int)this["C_ItemTextType"]; }
            }
        }
    }
}
