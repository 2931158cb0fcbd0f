using System;
using System.Diagnostics;
using System.IO;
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

    internal static class Program
    {
        // Runs ExcelToSDF.exe as its users do, standard input redirected, and returns what it prints.
        public static string Run(string args)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "ExcelToSDF.exe " + args);
            info.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
