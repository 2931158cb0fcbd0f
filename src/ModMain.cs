/*
 * Imports the rows of an Excel sheet into a MySQL database as articles, each with one price row
 * per price list. Main checks the path argument, opens the connection from user settings and picks
 * a reader by file extension. For each data row it inserts an articulos row, finds that row's id,
 * reads every id in precios and inserts one preciosArt row per id. Progress is shown by rewriting
 * the current item name at one fixed console spot.
 */
using Excel;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using Microsoft.VisualBasic;

namespace ConsoleApplication1
{
    internal static class ModMain
    {
        private const string conStr = "server={0};user id={1};password={2};persistsecurityinfo=True;database={3}";
        private static string conStr1;

        [STAThread]
        public static void Main(string[] arg)
        {
            if (arg.Length == 0)
            {
                Console.WriteLine("Usage:");
                Console.WriteLine("ExcelToSDF PathToExcelFile\\ExcelFile.[xls|xlsx]");
                return;
            }
            string str = arg[0];
            if (!System.IO.File.Exists(str))
            {
                Console.WriteLine("File Not Found: " + str);
                return;
            }
            conStr1 = conStr;
            // The four user settings fill the placeholders of conStr in order: host, user,
            // password, database.
            MySqlConnection conn = new MySqlConnection(string.Format(conStr1, My.MySettingsProperty.Settings.MySQLHost, My.MySettingsProperty.Settings.MySQLUser, My.MySettingsProperty.Settings.MySQLPassword, My.MySettingsProperty.Settings.MySQLDb1));
            conn.Open();
            string sql1Art = "INSERT INTO articulos (artCodigo, artNombre, artDisponible, artItbis, artPpLey, artOtros) VALUE (@artCodigo, @artNombre, 1, 1, 1, 0)";
            string sql2Art = "INSERT INTO preciosArt (precio, ganancia, artID, precioID) VALUE ({0}, {1}, {2}, {3})";
            FileStream stream = System.IO.File.Open(str, FileMode.Open, FileAccess.Read);
            IExcelDataReader reader;
            // An .xlsx ending, in any case, selects the OpenXml reader; every other file goes to
            // the binary .xls reader.
            if (str.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase))
            {
                reader = ExcelReaderFactory.CreateOpenXmlReader(stream);
            }
            else
            {
                reader = ExcelReaderFactory.CreateBinaryReader(stream);
            }
            reader.IsFirstRowAsColumnNames = true;
            DataSet result = reader.AsDataSet();
            string artNombre = "";
            // One row is read and discarded here, so the loop's first Read lands on the row after
            // it.
            reader.Read();
            Console.Clear();
            Console.CursorVisible = false;
            Console.WriteLine("Processing {0}", str);
            Console.WriteLine();
            Console.Write("Adding Item: ");

            while (reader.Read())
            {
                // Blanks out the previous name with as many spaces as it had, so a shorter new
                // name leaves no trailing characters behind.
                if (artNombre.Length > 0)
                {
                    // Column 13 is just past "Adding Item: ", and row 2 is that prompt's line
                    // after Console.Clear, the heading and the blank line.
                    Console.CursorLeft = 13;
                    Console.CursorTop = 2;
                    Console.WriteLine(Strings.StrDup(artNombre.Length, " "));
                }
                // Zero-based columns: the code comes from column 1 and the name from column 3,
                // with single and double quotes removed.
                string artCodigo = reader.GetString(1);
                artNombre = reader.GetString(3).Replace("'", "").Replace("\"", "");
                // Column 5 holds the listed price with 18% tax included; dividing by 1.18 gives
                // the pre-tax price, e.g. 118 becomes 100. It is written with a point, whatever the
                // machine's culture, as the SQL text needs.
                string artPrecio = Convert.ToString(reader.GetDouble(5) / 1.18, CultureInfo.InvariantCulture);
                Console.CursorLeft = 13;
                Console.CursorTop = 2;
                Console.Write(artNombre);
                using (MySqlCommand cmd1 = new MySqlCommand(sql1Art, conn))
                {
                    cmd1.Parameters.AddWithValue("@artCodigo", artCodigo);
                    cmd1.Parameters.AddWithValue("@artNombre", artNombre);
                    cmd1.ExecuteNonQuery();
                }
                long artIDMS = 0;
                // Looks the new article up by artCodigo to get its id; a code shared with an
                // earlier row returns that row's id too, so the highest id, the new one, is taken.
                using (MySqlCommand cmd = new MySqlCommand("SELECT id FROM articulos WHERE artCodigo=@artCodigo", conn))
                {
                    cmd.Parameters.AddWithValue("@artCodigo", artCodigo);
                    using (MySqlDataReader reader1 = cmd.ExecuteReader())
                    {
                        while (reader1.Read())
                        {
                            artIDMS = Math.Max(artIDMS, reader1.GetInt64(0));
                        }
                        reader1.Close();
                    }
                }
                // The inserts are collected first and run only after reader2 is closed, because
                // MySql.Data lets one connection have just one open data reader at a time.
                List<string> sql2ArtQuery = new List<string>();
                using (MySqlCommand cmd2 = new MySqlCommand("SELECT id FROM precios", conn))
                {
                    using (MySqlDataReader reader2 = cmd2.ExecuteReader())
                    {
                        while (reader2.Read())
                        {
                            // Each price list id gets the same pre-tax price with ganancia 0, so
                            // three rows in precios give three preciosArt rows for this article.
                            sql2ArtQuery.Add(string.Format(sql2Art, artPrecio, 0, artIDMS, reader2.GetInt64(0)));
                        }
                        reader2.Close();
                    }
                }
                foreach (string cmdText in sql2ArtQuery)
                {
                    using (MySqlCommand cmd3 = new MySqlCommand(cmdText, conn))
                    {
                        cmd3.ExecuteNonQuery();
                    }
                }
            }
            reader.Close();
            conn.Close();
            Console.CursorVisible = true;
            // Row 4 puts "Done!" below the progress line on row 2.
            Console.CursorTop = 4;
            Console.WriteLine("Done!");
            // Keeps the console open until a key is pressed.
            Console.ReadKey();
        }
    }
}
