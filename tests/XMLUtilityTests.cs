/*
 * Tests XMLUtility on a hand-written language file and on the built language.xml. Lookup within a
 * language falls back to the English entry, the current culture picks a language name, and a
 * missing file raises a plain Exception.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using Xunit;

namespace WinInstallStart.Tests
{
    public class XMLUtilityTests
    {
        [Fact]
        public void TextMissingInLanguageComesFromEnglish()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<LANGUAGES>"
                + "<LANGUAGE name=\"English\"><STRINGS><STRING index=\"A\" value=\"en A\"/><STRING index=\"B\" value=\"en B\"/></STRINGS></LANGUAGE>"
                + "<LANGUAGE name=\"Spanish\"><STRINGS><STRING index=\"A\" value=\"es A\"/></STRINGS></LANGUAGE>"
                + "</LANGUAGES>");
            try
            {
                XMLUtility xml = new XMLUtility(file);
                // This reaches the Spanish LANGUAGE, then its STRINGS, then its first STRING. The
                // sibling search starts from that node.
                XmlNode first = xml.getLangageRootNode("Spanish").FirstChild.FirstChild;
                Assert.Equal("es A", xml.getSiblingNodeOnAttribute(first, "index", "A").Attributes["value"].Value);
                // Spanish has no B, so the English value is returned.
                Assert.Equal("en B", xml.getSiblingNodeOnAttribute(first, "index", "B").Attributes["value"].Value);
                // A language absent from the file gives null rather than an exception.
                Assert.Null(xml.getLangageRootNode("French"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CurrentLocaleMapsSpanishAndJapaneseAndElseEnglish()
        {
            XMLUtility xml = new XMLUtility(Path.Combine(Disc.Output, "conf", "language.xml"));
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // es-MX shows that the region is ignored. French has no entry, so it falls back to
                // English.
                foreach (string[] pair in new[] { new[] { "es-MX", "Spanish" }, new[] { "ja-JP", "Japanese" }, new[] { "fr-FR", "English" } })
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(pair[0]);
                    Assert.Equal(pair[1], xml.getCurrentLocale());
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void MissingLanguageFileRaisesCouldNotOpen()
        {
            // The folder "none" does not exist, so the constructor cannot open the file.
            Exception e = Assert.Throws<Exception>(() => new XMLUtility(Path.Combine(Path.GetTempPath(), "none", "language.xml")));
            Assert.Contains("Could not open", e.Message);
        }
    }
}
