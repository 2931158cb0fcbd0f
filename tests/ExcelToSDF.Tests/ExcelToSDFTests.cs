/*
 * The tests run the built ExcelToSDF.exe under mono as a child process and judge it by what it
 * prints and by the rows it leaves in the local MySQL database rest. Each import test first
 * empties the article and price tables and seeds two price ids. It then runs an import and reads
 * the result back with a single scalar query.
 */
using System;
using System.Diagnostics;
using System.IO;
using MySql.Data.MySqlClient;
using Xunit;

namespace ExcelToSDF.Tests
{
    public class StartTests
    {
        [Theory]
        [InlineData("", "Usage:\nExcelToSDF PathToExcelFile\\ExcelFile.[xls|xlsx]\n")]
        [InlineData("nope.xlsx", "File Not Found: nope.xlsx\n")]
        public void ArgumentIsChecked(string args, string expected)
        {
            Assert.Equal(expected, Program.Run(args));
        }
    }

    // Every test that touches the database stands in this one class, so none runs in parallel.
    public class ImportTests
    {
        [Theory]
        [InlineData("items.xlsx", "items.xlsx", "C")]
        [InlineData("items.xls", "items.xls", "C")]
        [InlineData("items.xlsx", "ITEMS.XLSX", "C")]
        [InlineData("items.xlsx", "items.xlsx", "es_ES.UTF-8")]
        public void WorkbookRowsBecomeArticlesWithPrices(string data, string name, string locale)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            File.Copy(data, path, true);
            Reset();
            // TrimEnd drops the trailing newline so that the last printed text can be matched
            // against Done!.
            Assert.EndsWith("Done!", Program.Run(path, locale).TrimEnd());
            // CONCAT_WS skips NULLs, so an article that the LEFT JOIN leaves without prices would
            // shorten its entry and fail the match. The es_ES case, whose decimal separator is a
            // comma, must still give 50.85.
            Assert.Equal("1002 Cafe Grande 1 100.00|1002 Cafe Grande 2 100.00|A-7 Plain tea 1 50.85|A-7 Plain tea 2 50.85",
                Query("SELECT GROUP_CONCAT(CONCAT_WS(' ', a.artCodigo, a.artNombre, p.precioID, p.precio) ORDER BY a.id, p.precioID SEPARATOR '|') FROM articulos a LEFT JOIN preciosArt p ON p.artID = a.id"));
        }

        [Fact]
        public void ReimportedArticlesGetTheirOwnPrices()
        {
            Reset();
            Program.Run("items.xlsx");
            Program.Run("items.xlsx");
            // Two runs of the two-article workbook give four articles, and each must own exactly
            // the two prices of precios ids 1 and 2.
            Assert.Equal("4", Query("SELECT COUNT(*) FROM articulos a WHERE (SELECT COUNT(*) FROM preciosArt p WHERE p.artID = a.id) = 2"));
        }

        private static void Reset()
        {
            // Seeding precios ids 1 and 2 is what gives every imported article its two price rows.
            Query("DELETE FROM articulos; DELETE FROM preciosArt; DELETE FROM precios; INSERT INTO precios (id) VALUES (1), (2)");
        }

        private static string Query(string sql)
        {
            using (MySqlConnection conn = new MySqlConnection("server=localhost;user id=root;password=YOUR_MYSQL_PASSWORD;database=rest"))
            {
                conn.Open();
                // A count comes back as a number and prints as "4". A NULL result prints as an
                // empty string.
                return Convert.ToString(new MySqlCommand(sql, conn).ExecuteScalar());
            }
        }
    }

    internal static class Program
    {
        // Runs ExcelToSDF.exe as its users do, under the given locale with standard input
        // redirected, and returns what it prints.
        public static string Run(string args, string locale = "C")
        {
            // The arguments follow the exe name unquoted, so an empty string runs the program with
            // no argument.
            ProcessStartInfo info = new ProcessStartInfo("mono", "ExcelToSDF.exe " + args);
            info.EnvironmentVariables["LC_ALL"] = locale;
            info.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                // With input closed, any console read in the program gets end of input instead of
                // waiting forever.
                process.StandardInput.Close();
                // Output is read to the end before WaitForExit, so a full pipe cannot stall the
                // child.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
