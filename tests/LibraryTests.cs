/*
 * Unit checks of library helpers that need no web site: the new command-line parser, the XML
 * document, Lab to HTML colour and separation parsing, confirmation keys, the message catalog,
 * product settings and ICC profile names. The message and product tests write their input files to
 * uniquely named temporary folders.
 */
using System;
using System.IO;
using Dorvotro;
using Dorvotro.Colors;
using Xunit;

namespace MelnoRel.Tests
{
    /// <summary>The library's own helpers: command lines, XML, colours, keys, messages, parsing.</summary>
    public class LibraryTests
    {
        [Fact]
        public void Command_line_qualifiers_parse_and_build_back()
        {
            var cli = new Vms_cli();
            // Quoted values come back without their quotes.
            cli.parse_cli_line("proofjob /CALIB=\"/data/cal one.pcf\" /COPIES=2 /NOPREVIEW");
            string value;
            Assert.Equal(Vms_cli.cli_present, cli.get_value("CALIB", out value));
            Assert.Equal("/data/cal one.pcf", value);
            Assert.Equal(Vms_cli.cli_present, cli.present("COPIES"));
            Assert.Equal(Vms_cli.cli_absent, cli.present("SPOCO"));
            cli.set_qualifier("SPOCO", "x.scgx");
            Assert.Contains("/SPOCO=", cli.build_cli_line());
        }

        [Fact]
        public void Xml_doc_parses_finds_and_writes_nodes()
        {
            var doc = new Xml_doc();
            string error;
            Assert.True(doc.parse_to_xml_doc("<Image TileSize=\"256\"><Size Width=\"10\"/></Image>", out error), error);
            Assert.Equal("Image", doc.root.name);
            Assert.Equal("256", doc.root.find_attr("TileSize"));
            Assert.Equal("10", doc.root.find_node("Size").find_attr("Width"));
            Assert.True(doc.parse_to_xml_doc("<Image><Name><![CDATA[a<b]]></Name></Image>", out error), error);
            // CDATA content is returned as raw text, so a<b stays unescaped; an unclosed root
            // makes the parse fail.
            Assert.Equal("a<b", doc.root.find_node("Name").value);
            Assert.False(doc.parse_to_xml_doc("<Image>", out error));
        }

        [Fact]
        public void Separation_visuals_become_html_colours()
        {
            // Lab 0,0,0 is black; the result is uppercased first, so the case of the hex letters
            // does not matter.
            Assert.Equal("#000000", Color_convert.cvt_lab_to_html_color(0, 0, 0).ToUpperInvariant());
            // The text is a parenthesised name, a middle field and the visual, separated by
            // commas. The parentheses are dropped from the name, and a missing closing one yields
            // null.
            var sep = Pje_separation.parse_color_info("(PANTONE 123 C),x,L50A10B-20");
            Assert.Equal("PANTONE 123 C", sep.name);
            Assert.Equal("L50A10B-20", sep.visual);
            Assert.Null(Pje_separation.parse_color_info("(unclosed,x,y"));
        }

        [Fact]
        public void Confirmation_key_parses_back_and_follows_the_email()
        {
            string key = DataConfirmation.get_key("pwreset", 42, "jdoe", "j@x.org");
            string type, hash;
            int id;
            Assert.True(DataConfirmation.get_parts(key, out type, out id, out hash));
            Assert.Equal("pwreset", type);
            Assert.Equal(42, id);
            // The key carries the type and id plus a hash over id, login and email. Changing the
            // email changes the hash, so a key made for an old address no longer matches.
            Assert.Equal(DataConfirmation.get_hash(42, "jdoe", "j@x.org"), hash);
            Assert.NotEqual(hash, DataConfirmation.get_hash(42, "jdoe", "other@x.org"));
        }

        [Fact]
        public void Messages_come_from_the_catalog_or_as_placeholder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Site.Unique("messages"));
            Directory.CreateDirectory(dir);
            // Catalog files are named by language code and hold id=text lines.
            File.WriteAllText(Path.Combine(dir, "en.msg"), "134853610=text one\n");
            File.WriteAllText(Path.Combine(dir, "de.msg"), "134853610=Text eins\n");
            string init = null;
            Messages.initialize_multi_lang(dir, ref init);
            Messages.set_language("de");
            Assert.Equal("Text eins", Messages.get_message(134853610));
            Messages.set_language("xx");
            // The test expects the constant's text to still come from the German entries after an
            // unknown language code.
            Assert.Equal("Text eins", Messages.get_message(Messages.MSG_DATABASE_IS_NOT_CONNECTED));
            // An id with no entry comes back as its number in brackets.
            Assert.Equal("[7]", Messages.get_message(7));
            Messages.initialize_multi_lang(Path.Combine(dir, "none"), ref init);
            // Reinitialising from a folder that does not exist leaves no entries, so the id read
            // earlier also falls back to the placeholder.
            Assert.Equal("[134853610]", Messages.get_message(134853610));
        }

        [Fact]
        public void Product_settings_are_read_from_the_settings_file()
        {
            string dir = Path.Combine(Path.GetTempPath(), Site.Unique("oem"));
            Directory.CreateDirectory(dir);
            // The settings file holds key = value lines, and its name without .oem is the product
            // that find_product reports.
            File.WriteAllText(Path.Combine(dir, "pressmatcher.oem"), "odbc_dsn = some_dsn\nsupported_device_kinds = printer\nhas_feature_certification = 1\n");
            Assert.Equal("pressmatcher", Oem_config.find_product(dir));
            var config = new Oem_config("pressmatcher");
            Assert.Equal("some_dsn", config.m_odbc_dsn);
            Assert.True(config.m_has_feature_certification);
            // A feature not named in the file reads as false.
            Assert.False(config.m_has_feature_scatterproof);
        }

        [Fact]
        public void Icc_profile_name_is_read_from_a_real_profile()
        {
            // Needs a system profile at that path; a file that is not a profile gives null.
            Assert.Equal("sRGB", ColorMgmt.get_icc_profile_name("/usr/share/color/icc/sRGB.icc"));
            Assert.Null(ColorMgmt.get_icc_profile_name("/etc/hostname"));
        }
    }
}
