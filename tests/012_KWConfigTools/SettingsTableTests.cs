using System;
using System.Data;
using KW_ConfigTools;
using Xunit;

namespace KioskSuite.Tests.KWConfigTools
{
    /// <summary>
    /// Each test builds its own table and never touches SubMain, so this class needs no shared
    /// collection.
    /// </summary>
    public class SettingsTableTests
    {
        static Settings_Table_Functions Loaded()
        {
            var st = new Settings_Table_Functions();
            st.init();
            return st;
        }

        [Fact]
        public void InitLoadsSettingsXmlIntoTypedColumns()
        {
            var st = Loaded();
            DataColumnCollection c = st.KwSettings.Columns;
            // The value columns are object because a row holds an int or a string, depending on
            // its value type.
            Assert.Equal(typeof(object), c[st.current_value].DataType);
            Assert.Equal(typeof(object), c[st.default_value].DataType);
            Assert.Equal(typeof(bool), c[st.fixed_location].DataType);
            Assert.Equal(typeof(ushort), c[st.tab_location].DataType);
            Assert.Equal(typeof(ushort), c[st.xml_group].DataType);
            Assert.Equal(typeof(int), c[st.min_value].DataType);

            // A dword row is a boxed int (the splash casts it), its current value starts as its default,
            // and the attributes it leaves out take the schema's defaults.
            DataRow type = st["License", "Type"];
            Assert.IsType<int>(type[st.current_value]);
            Assert.Equal(type[st.default_value], type[st.current_value]);
            Assert.False((bool)type[st.is_depricated]);
            Assert.Equal(7, (int)type[st.prod_type]);
            Assert.Equal((ushort)kw_tabs.licensing, (ushort)type[st.tab_location]);
            DataRow wait = st["Screen Saver", "Wait Time"];
            Assert.Equal(10, (int)wait[st.min_value]);
            // A row without a minimum holds DBNull there. A string row with no default starts as
            // an empty string.
            Assert.True(st["Security", "Password"].IsNull(st.min_value));
            Assert.Equal(string.Empty, st["Security", "Password"][st.current_value]);
            Assert.True((bool)st["ConfigTool", "Default_Config"][st.fixed_location]);
        }

        [Fact]
        public void IndexerFindsRowByKeyAndValueName()
        {
            var st = Loaded();
            DataRow row = st["Data Transfer\\Statistics", "kiosk_name"];
            Assert.Equal("txtKiosk_Name", row[st.form_control]);
            Assert.Equal("Input", st["Input", "Input16 Scan Intent"][st.registry_key_path]);
            // With false, the lookup returns null for a missing row; the two-argument form throws.
            Assert.Null(st["Security", "NoSuchValue", false]);
            Assert.Throws<KWConfigException>(() => st["Security", "NoSuchValue"]);
        }

        [Fact]
        public void AddRowSetsDefaultAndCurrentValues()
        {
            var st = Loaded();
            // The last argument is the default, and current_value starts as the same value.
            DataRow row = st.add_row("Screen Saver\\URLs", "Screen Server Page 1", "string", false, 6, kw_tabs.Screen_Saver_URLs, kw_xml_group.Screen_Saver_URLs, string.Empty, string.Empty, "http://x/");
            Assert.Equal("http://x/", row[st.default_value]);
            Assert.Equal("http://x/", row[st.current_value]);
            Assert.Same(row, st["Screen Saver\\URLs", "Screen Server Page 1"]);

            // For a dword the three trailing numbers are minimum, maximum and default: -10, 28800
            // and 15. The tab is stored as a ushort, here 21.
            row = st.add_row("Secondary Monitors\\Secondary Monitor 1", "Page Delay", "dword", false, 4, kw_tabs.Screen_Saver_PageControl, kw_xml_group.Screen_Saver_PageControl, string.Empty, string.Empty, -10, 28800, 15);
            Assert.Equal(15, row[st.current_value]);
            Assert.Equal(-10, row[st.min_value]);
            Assert.Equal(28800, row[st.max_value]);
            Assert.Equal((ushort)21, row[st.tab_location]);
        }
    }
}
