/*
 * Tests the program's windows through helpers inherited from ProgramTest: Open creates a window of
 * the given type from a text, and Find or Click reach its controls by name. Each test then checks
 * fields or control state.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MSC.Tests
{
    public class StartTests : ProgramTest
    {
        [Fact]
        public void MenuOpensTheFourWindowsWithTheSettingsStation()
        {
            Log log = Open<Log>("Log");
            DebugLog debug = Open<DebugLog>("Debug Log");
            Open<Options>("Opzioni");
            Open<Info>("Info");
            // Both log windows are expected to carry the same address and port, and that address
            // must also be the first entry of Form1.wlan_str.
            Assert.Equal(new[] { "127.0.0.1", "2055", "127.0.0.1", "2055" }, new[] { log.ip_s, log.port_s, debug.ip_s, debug.port_s });
            Assert.Equal("127.0.0.1", Form1.wlan_str[0]);
        }

        [Fact]
        public void OpzioniShowsTheSettingsFileRoundedAndChiudiClosesIt()
        {
            Options options = Open<Options>("Opzioni");
            string[] boxes = { "TB_STA_TEMP", "TB_STA_RH", "TB_REM_TEMP", "TB_REM_RH", "TB_ALT" };
            // Expected texts show at most four decimals with trailing zeros dropped, as in 0.5 and
            // -2.
            Assert.Equal(new[] { "1.2346", "-1.2346", "0.5", "-2", "250" }, boxes.Select(name => Find<TextBox>(options, name).Text));
            Assert.True(Find<RadioButton>(options, "BT_NORM").Checked);
            Click(options, "BT_SAVE");
            Assert.True(options.IsDisposed);
        }

        [Fact]
        public void OpzioniShowsAssolutaForAnyPressureModeButOne()
        {
            // The previous test shows BT_NORM checked by default, so a non-default value of 2 must
            // switch the selection to BT_ABSOL.
            Module1.press_2_write = 2;
            Options options = Open<Options>("Opzioni");
            Assert.True(Find<RadioButton>(options, "BT_ABSOL").Checked);
            Assert.False(Find<RadioButton>(options, "BT_NORM").Checked);
        }

        [Fact]
        public void InfoShowsItsTexts()
        {
            Info info = Open<Info>("Info");
            // Form.Controls holds only direct children, so texts inside nested containers would
            // not be found.
            string[] texts = info.Controls.Cast<Control>().Select(control => control.Text).ToArray();
            Assert.Contains("V 1.1", texts);
            Assert.Contains("19/09/2017", texts);
        }
    }
}
