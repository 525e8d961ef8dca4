/*
 * Parses a binary table file into a DataSet and writes that DataSet back in the same layout. The
 * constructor keeps the first 20 bytes unchanged as a header, and loadDatabase then walks the
 * table headers. For each table, LoadXMLData builds the columns from an XML schema named after the
 * table, or from a fixed layout for Constant. The file's type codes then replace the schema's, and
 * LoadTableData decodes the rows and adds the table to myData. GetDataSet hands the DataSet to the
 * caller for editing, and saveData serializes it, working out each table's offset and size again
 * from the current rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace CCGDatabaseEditor
{
    class Database
    {
        /// <summary>
        /// Holds the loaded tables. LoadTableData adds each table here only after its rows are
        /// read, and saveData writes the tables in this collection's order.
        /// </summary>
        private DataSet myData = new DataSet();
        /// <summary>
        /// The first 20 bytes of the file, copied without parsing and written back as they are by
        /// saveData.
        /// </summary>
        private byte[] header = new byte[20];
        public Database(byte[] database_data)
        {
            // Array.Copy throws when the input is shorter than 20 bytes, so the load fails before
            // any parsing.
            Array.Copy(database_data, header, header.Length);
            loadDatabase(database_data);
        }

        private void loadDatabase(byte[] data)
        {
            myData.Reset();

            string magi = System.Text.Encoding.ASCII.GetString(data, 0, 4);
            string magd = System.Text.Encoding.ASCII.GetString(data, 8, 8);

            // The table count sits right after the 20-byte header, and the first table header
            // follows at offset 24.
            int table_count = ReadInt(data, 20);

            int index = 24;
            for (int i = 0; i < table_count; i++)
            {
                //header
                string table_name = ReadString(data, index);
                // A header holds the name length (4 bytes), the ASCII name, the data offset, the
                // data size, the field count and then one 4-byte code per field. Each name
                // character takes one byte, so "Card_Table" moves index by 4 + 10 = 14.
                index += 4 + table_name.Length;
                // This offset counts from the start of the file, not from the header.
                int offset = ReadInt(data, index);
                index += 4;
                int size = ReadInt(data, index);
                index += 4;
                int result_field_count = ReadInt(data, index);
                index += 4;

                DataTable myTable = new DataTable(table_name);
                // The columns come from the schema first, and the loop below only changes their
                // type codes. The file therefore must not list more fields than the schema gives
                // columns, or the Columns indexer throws.
                LoadXMLData(myTable);

                for (int ic = 0; ic < result_field_count; ic++)
                {
                    int real_col_type = ReadInt(data, index);
                    index += 4;

                    // Only field_type is replaced. DataType keeps what the schema set, so the code
                    // read from the file decides the byte layout.
                    if (((CCGDataColumn)myTable.Columns[ic]).field_type != real_col_type)
                        ((CCGDataColumn)myTable.Columns[ic]).field_type = real_col_type;
                }


                // Each block is found by its own offset, so the data blocks need not lie in header
                // order.
                LoadTableData(data, offset, size, myTable);
            }
        }

        /// <summary>
        /// Column order set here is the order in which cells are read from the file and later
        /// written back.
        /// </summary>
        private void LoadXMLData(DataTable mytable)
        {
            //Constant table has a special setup!
            if (mytable.TableName != "Constant")
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                // The schema is read from the folder in settings.base_path. A missing file throws
                // and ends the whole load.
                doc.Load(Main.settings.base_path + "\\" + mytable.TableName + ".xml");

                string table_description = doc.ChildNodes[1].ChildNodes[0].InnerXml;
                // The document's second child node is taken as the root, and its second child
                // lists one element per column: the element name becomes the column name and the
                // inner text gives the type.
                XmlNode types = doc.ChildNodes[1].ChildNodes[1];

                foreach (XmlNode column_node in types.ChildNodes)
                {
                    CCGDataColumn new_column = new CCGDataColumn();
                    new_column.ColumnName = column_node.Name;
                    mytable.Columns.Add(new_column);

                    // An ID column is always a unique, read-only int, whatever its type text says.
                    if (column_node.Name == "ID")
                    {
                        new_column.Unique = true;
                        new_column.ReadOnly = true;
                        new_column.DataType = typeof(int);
                        new_column.field_type = 7;
                        continue;
                    }
                    // Type text maps to a code: int and enum to 7, string and name to 5, float to
                    // 9, and bool to 6 stored as int.
                    switch (column_node.InnerText)
                    {
                        case "enum":
                        case "int":
                            new_column.DataType = typeof(int);
                            new_column.field_type = 7;
                            break;

                        case "string":
                        case "name":
                            new_column.DataType = typeof(string);
                            new_column.field_type = 5;
                            break;
                        case "float":
                            new_column.DataType = typeof(float);
                            new_column.field_type = 9;
                            break;

                        case "bool":
                            new_column.DataType = typeof(int);
                            new_column.field_type = 6;
                            break;
                        // Any other type text is read as a 4-byte int, and " (R)" is appended to
                        // the column name, so the grid shows the column under that changed name.
                        default:
                            new_column.DataType = typeof(int);
                            new_column.field_type = 7;
                            new_column.ColumnName += " (R)";
                            break;
                    }
                }
            }
            else
            {
                // Constant has no schema file and always gets four columns in this order: ID,
                // Name, IntVal, FloatVal.
                CCGDataColumn new_column = new CCGDataColumn("ID", 7);
                mytable.Columns.Add(new_column);
                new_column.DataType = typeof(int);
                new_column.Unique = true;

                new_column = new CCGDataColumn("Name", 5);
                mytable.Columns.Add(new_column);
                new_column.DataType = typeof(string);

                new_column = new CCGDataColumn("IntVal", 7);
                mytable.Columns.Add(new_column);
                new_column.DataType = typeof(int);

                new_column = new CCGDataColumn("FloatVal", 9);
                mytable.Columns.Add(new_column);
                new_column.DataType = typeof(float);
            }
        }
        /// <summary>
        /// Decodes rows from bytes start up to start + size, then adds the finished table to
        /// myData.
        /// </summary>
        private void LoadTableData(byte[] data, int start, int size, DataTable myTable)
        {
            int ind = start;
            // Rows are read until the position reaches the block end. Each row reads one cell per
            // column in column order, so the cell sizes must match the type codes exactly for the
            // next row to start in the right place.
            while (ind < (start + size))
            {
                List<object> all_objects = new List<object>();
                List<string> all_strings = new List<string>();
                foreach (CCGDataColumn myCol in myTable.Columns)
                {
                    switch (myCol.field_type)
                    {
                        case 9://floaat
                            all_objects.Add(ReadFloat(data, ind));
                            all_strings.Add(ReadFloat(data, ind).ToString());
                            ind += 4;
                            break;
                        case 7://int
                            all_objects.Add(ReadInt(data, ind));
                            all_strings.Add(ReadInt(data, ind).ToString());
                            ind += 4;
                            break;

                        case 6://bool
                            all_objects.Add(ReadInt(data, ind));
                            all_strings.Add(ReadInt(data, ind).ToString());
                            ind += 4;
                            break;

                        case 5://string
                            // A string cell is a 4-byte length followed by that many ASCII bytes.
                            // For a row holding an int and then "abc", ind advances by 4 + 4 + 3 =
                            // 11.
                            int size_string = ReadInt(data, ind);
                            string string_val = System.Text.Encoding.ASCII.GetString(data, ind + 4, size_string);
                            all_objects.Add(string_val);
                            all_strings.Add(string_val);
                            ind += 4 + size_string;
                            break;

                        // An unknown code shows a message, advances 4 bytes and adds no value for
                        // that cell.
                        default:
                            ind += 4;
                            MessageBox.Show(myTable.TableName + "Unknown field type: " + myCol.field_type, "Grr", MessageBoxButtons.OK);
                            break;
                    }
                }
                // The row goes in as strings, and the DataTable converts each one to its column's
                // DataType. It throws if a value cannot be converted.
                myTable.Rows.Add(all_strings.ToArray());
            }

            myData.Tables.Add(myTable);
        }


        /// <summary>
        /// BitConverter reads in the host's byte order, which is also the order saveData writes.
        /// </summary>
        public int ReadInt(byte[] data, int index)
        {
            return BitConverter.ToInt32(data, index);
        }

        public bool ReadBool(byte[] data, int index)
        {
            return (BitConverter.ToInt32(data, index) == 1);
        }

        public float ReadFloat(byte[] data, int index)
        {
            return BitConverter.ToSingle(data, index);
        }

        public string ReadString(byte[] data, int index)
        {
            // Reads a 4-byte length at index and then that many ASCII bytes after it. The caller
            // must advance past 4 + length.
            return System.Text.Encoding.ASCII.GetString(data, index + 4, BitConverter.ToInt32(data, index));
        }

        /// <summary>
        /// Returns the live DataSet, so edits made through it change what saveData writes.
        /// </summary>
        public DataSet GetDataSet()
        {
            return myData;
        }

        public void saveData(string file)
        {
            // Layout written: header, table count, then every table header, then every data block
            // in the same table order. Offsets are computed up front because all headers come
            // before the data.
            // The using block closes the file also when a write throws.
            using (FileStream fileStream = File.Open(file, FileMode.Create))
            {
                // Counts the bytes that come before the data. After the header loop it equals the
                // first data block's offset. For one table "Constant" with 4 columns: 20 + 4 + (4
                // + 8 + 4 + 4 + 4 + 16) = 64.
                int total_length = 0;
                //write database header
                fileStream.Write(header, 0, header.Length);
                total_length += header.Length;

                //write table count
                fileStream.Write(BitConverter.GetBytes(myData.Tables.Count), 0, 4);
                total_length += 4;

                // Each table's data block is built while its header is written and kept here,
                // because every block must follow all the headers.
                List<byte[]> mydata_table = new List<byte[]>();
                //compute the the size of table headers
                foreach (DataTable myTable in myData.Tables)
                {
                    //string_length				4
                    total_length += 4;
                    //table_name				string_length
                    total_length += myTable.TableName.Length;
                    //data_offset				4
                    total_length += 4;
                    //data_size					4
                    total_length += 4;
                    //number_of_result_fields	4
                    total_length += 4;
                    //field_types				4 * number_of_result_fields
                    total_length += myTable.Columns.Count * 4;
                }

                System.Text.Encoding ascii = new System.Text.ASCIIEncoding();

                int col_index;
                byte[] temp_value;
                //write table info and table dataa
                foreach (DataTable myTable in myData.Tables)
                {
                    // Holds one table's serialized rows; its count becomes that table's data size
                    // in the header.
                    List<byte> current_table_data = new List<byte>();

                    //write the actual values
                    foreach (DataRow myRow in myTable.Rows)
                    {
                        col_index = 0;
                        temp_value = null;
                        // Cells are written in column order, using the same codes that
                        // loadDatabase read.
                        foreach (CCGDataColumn myCol in myTable.Columns)
                        {
                            switch (myCol.field_type)
                            {
                                case 9://floaat
                                    {
                                        temp_value = BitConverter.GetBytes(Convert.ToSingle(myRow[col_index]));
                                        foreach (byte myByte in temp_value)
                                            current_table_data.Add(myByte);
                                    }
                                    break;
                                case 7://int
                                    {
                                        temp_value = BitConverter.GetBytes(Convert.ToInt32(myRow[col_index]));
                                        foreach (byte myByte in temp_value)
                                            current_table_data.Add(myByte);
                                    }
                                    break;

                                case 6://bool
                                    {
                                        temp_value = BitConverter.GetBytes(Convert.ToInt32(myRow[col_index]));
                                        foreach (byte myByte in temp_value)
                                            current_table_data.Add(myByte);
                                    }
                                    break;

                                case 5: //string
                                    {

                                        // The length written is the character count. ASCII encodes
                                        // one byte per character, so it equals the number of bytes
                                        // that follow.
                                        temp_value = BitConverter.GetBytes(myRow[col_index].ToString().Length);
                                        foreach (byte myByte in temp_value)
                                            current_table_data.Add(myByte);
                                        temp_value = ascii.GetBytes(myRow[col_index].ToString());
                                        foreach (byte myByte in temp_value)
                                            current_table_data.Add(myByte);
                                    }
                                    break;
                                // An unknown code writes no bytes for that cell.
                                default: break;
                            }
                            col_index++;
                        }
                    }
                    mydata_table.Add(current_table_data.ToArray());

                    //write the headers
                    //write table name length
                    fileStream.Write(BitConverter.GetBytes(myTable.TableName.Length), 0, 4);
                    //write table name
                    fileStream.Write(ascii.GetBytes(myTable.TableName), 0, myTable.TableName.Length);
                    //write data offset
                    fileStream.Write(BitConverter.GetBytes(total_length), 0, 4);
                    //write data size
                    fileStream.Write(BitConverter.GetBytes(current_table_data.Count), 0, 4);
                    //write result field count
                    fileStream.Write(BitConverter.GetBytes(myTable.Columns.Count), 0, 4);
                    //wrtie result field sizes
                    foreach (CCGDataColumn myCol in myTable.Columns)
                    {
                        // The codes are written from the columns, so codes replaced from the file
                        // during the load are written back.
                        fileStream.Write(BitConverter.GetBytes(myCol.field_type), 0, 4);
                    }

                    // The next table's data starts where this one ends: offset 64 with 40 data
                    // bytes puts the next block at 104.
                    total_length += current_table_data.Count;
                }

                // Blocks are written in the same table order as the headers, so each lands at the
                // offset recorded for it.
                foreach (byte[] temp in mydata_table)
                {
                    fileStream.Write(temp, 0, temp.Length);
                }
            }
        }
    }
}
