/*
 * Adds to DataColumn an integer field_type, the type code by which Database reads and writes each
 * cell.
 */
using System.Data;
namespace CCGDatabaseEditor
{
    class CCGDataColumn : DataColumn
    {
        public CCGDataColumn()
        {}

        public CCGDataColumn(string column_name, int field_type)
        {
            this.ColumnName = column_name;
            this.field_type = field_type;
        }

        public int field_type;
    }
}
