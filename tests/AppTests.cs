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
            // Console input and output are process-wide, so each run swaps both; the program's
            // loop stops when ReadLine reaches the end of the given string.
            Console.SetIn(new StringReader(lines));
            Console.SetOut(printed);
            typeof(App).Assembly.EntryPoint.Invoke(null, null);
            return printed.ToString();
        }

        static string LastScreen(string lines)
        {
            // The trailing blank line is trimmed first, so that the last piece is the screen left
            // after the final input and not an empty string.
            return Run(lines).TrimEnd().Split("\n\n").Last();
        }

        static string MainScreen(string roman, string arabic, string error = "")
        {
            // A given error sits between the Arabic box and the two buttons and brings its own
            // line break; an empty error expects no error line at all.
            return "ROMAN NUMERALS\nRoman\n[" + roman + "]\nArabic\n[" + arabic + "]\n" + error + "(time)\n(about)";
        }

        [Fact]
        public void StartShowsTheMainPage()
        {
            Assert.Equal(MainScreen("", ""), LastScreen(""));
        }

        [Theory]
        [InlineData("txtRoman IIII\ntxtRoman MCMXCIV", "MCMXCIV", "1994", "")]
        [InlineData("txtArabic 2026", "MMXXVI", "2026", "")]
        [InlineData("txtRoman IIII", "IIII", "", "More than 3 iterations of I are not allowed\n")]
        [InlineData("txtRoman VV", "VV", "", "Iterations of V are not allowed\n")]
        [InlineData("txtRoman IC", "IC", "", "C cannot follow I\n")]
        [InlineData("txtRoman VX", "VX", "", "X cannot follow V\n")]
        [InlineData("txtRoman IIX", "IIX", "", "X cannot follow iterations of I\n")]
        [InlineData("txtRoman XCX", "XCX", "", "X cannot follow XC\n")]
        [InlineData("txtRoman VIV", "VIV", "", "IV cannot follow V\n")]
        [InlineData("txtRoman XA", "XA", "", "Inavlid Character A\n")]
        [InlineData("txtArabic 4000", "", "4000", "Enter a value less than 4000\n")]
        [InlineData("txtArabic 0", "", "0", "Enter a valid value in range 1-3999\n")]
        [InlineData("txtArabic abc", "", "abc", "Enter a valid value in range 1-3999\n")]
        [InlineData("txtArabic 5\ntxtArabic 4000\ntxtArabic", "", "", "")]
        public void ConvertsBetweenTheBoxes(string lines, string roman, string arabic, string error)
        {
            // In the last row, 5 and then 4000 are followed by a bare txtArabic, which sets the
            // box to empty, so the expected screen has both boxes empty and no error.
            Assert.Equal(MainScreen(roman, arabic, error), LastScreen(lines));
        }

        [Fact]
        public void TimeShowsTimeAndDateInRomanNumerals()
        {
            // \D+ allows no digits, so the time and date must be written without Arabic digits;
            // the OK-only message box reads no input.
            Assert.Matches(@"\[Roman Numerals\] Time: \D+\nDate: \D+\n", Run("time"));
        }

        [Fact]
        public void AboutShowsTheAboutPage()
        {
            Assert.Equal("about\n<more apps>\n<website>\n<support>\n(rate)", LastScreen("about"));
        }

        [Theory]
        [InlineData("more apps", "Marketplace search: Sample Developer")]
        [InlineData("website", "Web browser: http://developer.example/")]
        [InlineData("support\nok", "[Support] Get support via E-Mail?\nE-mail to support@developer.example: Roman Numerals 1.1, Support\n")]
        [InlineData("rate", "Marketplace review")]
        public void AboutPageOpensWhatItsLinkNames(string taps, string opened)
        {
            Assert.Contains(opened, Run("about\n" + taps));
        }

        [Fact]
        public void SupportCancelledComposesNoEmail()
        {
            string printed = Run("about\nsupport\ncancel");
            Assert.Contains("[Support] Get support via E-Mail?", printed);
            Assert.DoesNotContain("E-mail to", printed);
        }
    }
}
