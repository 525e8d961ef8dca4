/*
 * Each test gets its own temp folder holding one table XML, with Main.settings pointed at it. The
 * test then builds a binary database with SampleFile and checks one of three things: the DataSet
 * that Database reads from it, an edit made through Main's private grid members, or the bytes that
 * saveData writes back. The save tests compare against SampleFile with a longer name, so saving
 * must reproduce the layout rule SampleFile follows, where offsets are recomputed from data
 * lengths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

// Main's constructor replaces Main.settings and reads settings.bin from the working directory, which
// SettingsTests changes: the test classes take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CCGDatabaseEditor.Tests
{
    /// <summary>
    /// Builds a database file in bytes and opens and saves it through Database, with Main.settings
    /// pointing at a folder that holds Card_Table.xml, as File > Open and Save do, and edits it in
    /// the main window's grid.
    /// </summary>
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh, uniquely named
        /// folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public DatabaseTests()
        {
            Directory.CreateDirectory(folder);
            // ID names another type, Note is a string that the file stores as an int, Art is unknown.
            File.WriteAllText(Path.Combine(folder, "Card_Table.xml"),
                "<?xml version=\"1.0\"?><Card_Table><Description>Cards</Description><Fields>" +
                "<ID>name</ID><Name>name</Name><Power>float</Power><Rare>bool</Rare><Note>string</Note><Art>blob</Art>" +
                "</Fields></Card_Table>");
            // A new Settings object keeps a base_path left by another test, or by Main's
            // constructor, from carrying over.
            Main.settings = new Settings();
            Main.settings.base_path = folder;
        }

        public void Dispose()
        {
            // The recursive delete also removes the XML and any saved.bin that a test wrote.
            Directory.Delete(folder, true);
        }

        private static byte[] Int(int value)
        {
            return BitConverter.GetBytes(value);
        }

        /// <summary>
        /// The value is a 4-byte little-endian length followed by the ASCII bytes, so "Elf" takes 4
        /// + 3 = 7 bytes.
        /// </summary>
        private static byte[] Str(string value)
        {
            return Int(value.Length).Concat(Encoding.ASCII.GetBytes(value)).ToArray();
        }

        private static byte[] Row(params byte[][] values)
        {
            return values.SelectMany(v => v).ToArray();
        }

        /// <summary>
        /// The file is a 20-byte header, a table count, and one directory entry per table (name,
        /// data offset, data length, field count, field type codes), followed by the tables' row
        /// data in the same order.
        /// </summary>
        private static byte[] SampleFile(string goblinName)
        {
            var tables = new[]
            {
                Tuple.Create("Card_Table", new[] { 7, 5, 9, 6, 7, 7 }, Row(
                    Int(1), Str(goblinName), BitConverter.GetBytes(1.5f), Int(1), Int(42), Int(11),
                    Int(2), Str("Elf"), BitConverter.GetBytes(0.5f), Int(0), Int(7), Int(22))),
                Tuple.Create("Constant", new[] { 7, 5, 7, 9 }, Row(
                    Int(10), Str("MaxHand"), Int(7), BitConverter.GetBytes(0f),
                    Int(11), Str("Gravity"), Int(0), BitConverter.GetBytes(9.8f))),
            };
            // These twenty arbitrary header bytes are not tied to any table, so a byte-for-byte
            // save shows they are carried over.
            var file = new List<byte>(Enumerable.Range(1, 20).Select(i => (byte)i));
            file.AddRange(Int(tables.Length));
            // Each entry is 16 fixed bytes plus the name plus 4 per field: Card_Table is 16 + 10 +
            // 24 = 50 and Constant is 16 + 8 + 16 = 40, so the data starts at 24 + 90 = 114.
            int offset = 24 + tables.Sum(t => 16 + t.Item1.Length + 4 * t.Item2.Length);
            foreach (var t in tables)
            {
                file.AddRange(Row(Str(t.Item1), Int(offset), Int(t.Item3.Length), Int(t.Item2.Length)));
                file.AddRange(t.Item2.SelectMany(Int));
                // Card_Table's rows take 30 + 27 = 57 bytes, which puts Constant at 171; with
                // "Goblin King" they take 62 bytes and Constant moves to 176.
                offset += t.Item3.Length;
            }
            file.AddRange(tables.SelectMany(t => t.Item3));
            return file.ToArray();
        }

        private byte[] SaveToBytes(Database database)
        {
            string file = Path.Combine(folder, "saved.bin");
            // saved.bin goes into the test folder, so Dispose removes it.
            database.saveData(file);
            return File.ReadAllBytes(file);
        }

        [Fact]
        public void Open_TakesColumnsFromXmlAndFileAndReadsRows()
        {
            var tables = new Database(SampleFile("Goblin")).GetDataSet().Tables;

            Assert.Equal(new[] { "Card_Table", "Constant" }, tables.Cast<System.Data.DataTable>().Select(t => t.TableName));
            var card = tables["Card_Table"];
            var columns = card.Columns.Cast<CCGDataColumn>().ToList();
            Assert.Equal(new[] { "ID", "Name", "Power", "Rare", "Note", "Art (R)" }, columns.Select(c => c.ColumnName));
            // Rare's bool is read as an int, and Art, whose XML type is unknown, becomes an int
            // column with " (R)" added to its name.
            Assert.Equal(new[] { typeof(int), typeof(string), typeof(float), typeof(int), typeof(string), typeof(int) }, columns.Select(c => c.DataType));
            // Note's field type comes from the file, not from its XML text.
            Assert.Equal(new[] { 7, 5, 9, 6, 7, 7 }, columns.Select(c => c.field_type));
            // The ID column acts as the key: it is both unique and read-only.
            Assert.True(columns[0].Unique && columns[0].ReadOnly);
            // Note's stored int 42 comes back as the string "42".
            Assert.Equal(new object[] { 1, "Goblin", 1.5f, 1, "42", 11 }, card.Rows[0].ItemArray);
            Assert.Equal(new object[] { 2, "Elf", 0.5f, 0, "7", 22 }, card.Rows[1].ItemArray);

            var constant = tables["Constant"];
            // No XML for Constant exists in the folder, yet it still gets these four columns.
            Assert.Equal(new[] { "ID", "Name", "IntVal", "FloatVal" }, constant.Columns.Cast<CCGDataColumn>().Select(c => c.ColumnName));
            Assert.True(constant.Columns["ID"].Unique);
            Assert.Equal(new object[] { 11, "Gravity", 0, 9.8f }, constant.Rows[1].ItemArray);
        }

        [Fact]
        public void Open_WithoutTheTableXml_Throws()
        {
            File.Delete(Path.Combine(folder, "Card_Table.xml"));

            // Construction itself fails when a table's XML is missing from base_path.
            Assert.Throws<FileNotFoundException>(() => new Database(SampleFile("Goblin")));
        }

        [Fact]
        public void EditInTheGrid_TakesTextInATextColumn_RefusesAnEmptyIntWithAMessage()
        {
            using (var main = new Main())
            {
                // Main's constructor replaced Main.settings, so the folder has to be set again.
                Main.settings.base_path = folder;
                var flags = BindingFlags.Instance | BindingFlags.NonPublic;
                var database = new Database(SampleFile("Goblin"));
                // Reflection installs the database in the private field and has filterTable bind
                // the grid to Card_Table.
                typeof(Main).GetField("cardDatabase", flags).SetValue(main, database);
                typeof(Main).GetMethod("filterTable", flags).Invoke(main, new object[] { "Card_Table" });
                var grid = (DataGridView)typeof(Main).GetField("dataGridView1", flags).GetValue(main);
                // Each message box that opens is counted and closed.
                int messages = 0;
                // A modal message box would block EndEdit; the timer keeps ticking inside its
                // message loop, so it can count the box and close it.
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList())
                    {
                        messages++;
                        form.Close();
                    }
                };
                // The form is shown so the grid has cells and an editing control to work with.
                main.Show();
                timer.Start();
                Func<int, string, bool> edit = (column, text) =>
                {
                    // Row 0 is Goblin; column 1 is Name and column 3 is Rare.
                    grid.CurrentCell = grid[column, 0];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = text;
                    return grid.EndEdit();
                };
                var card = database.GetDataSet().Tables["Card_Table"];

                Assert.True(edit(1, "Goblin King"));
                Assert.Equal(0, messages);
                Assert.Equal("Goblin King", card.Rows[0]["Name"]);

                // Empty text in an int column makes EndEdit return false and shows exactly one
                // message, and the stored 1 is kept.
                Assert.False(edit(3, ""));
                Assert.Equal(1, messages);
                Assert.Equal(1, card.Rows[0]["Rare"]);
                timer.Stop();
            }
        }

        [Fact]
        public void Save_UnchangedDatabase_WritesTheSameBytes()
        {
            byte[] original = SampleFile("Goblin");

            // Reading and writing without any edit must keep the header, the directory and every
            // value intact.
            Assert.Equal(original, SaveToBytes(new Database(original)));
        }

        [Fact]
        public void Save_AfterAStringGrows_MovesTheNextTableAlong()
        {
            var database = new Database(SampleFile("Goblin"));
            database.GetDataSet().Tables["Card_Table"].Rows[0]["Name"] = "Goblin King";

            byte[] saved = SaveToBytes(database);

            // The name grows by 5 bytes, so Card_Table's length goes from 57 to 62 and Constant's
            // offset from 171 to 176.
            Assert.Equal(SampleFile("Goblin King"), saved);
            var tables = new Database(saved).GetDataSet().Tables;
            Assert.Equal("Goblin King", tables["Card_Table"].Rows[0]["Name"]);
            Assert.Equal(new object[] { 11, "Gravity", 0, 9.8f }, tables["Constant"].Rows[1].ItemArray);
        }
    }
}
