using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Roman_Numerals.Tests
{
    // Each test starts the program at its own entry point, types the lines and reads what it printed.
    public class AppTests
    {
        static string Run(string lines)
        {
            var printed = new StringWriter();
            Console.SetIn(new StringReader(lines));
            Console.SetOut(printed);
            typeof(App).Assembly.EntryPoint.Invoke(null, null);
            return printed.ToString();
        }

        static string LastScreen(string lines)
        {
            return Run(lines).TrimEnd().Split("\n\n").Last();
        }

        static string MainScreen(string roman, string arabic, string error = "")
        {
            return "ROMAN NUMERALS\nRoman\n[" + roman + "]\nArabic\n[" + arabic + "]\n" + error + "(time)\n(about)";
        }

        [Fact]
        public void StartShowsTheMainPage()
        {
            Assert.Equal(MainScreen("", ""), LastScreen(""));
        }
    }
}
