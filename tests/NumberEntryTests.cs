/*
 * Unit tests for number parsing, the formatting of the two value display controls and the capping
 * of the event monitor list.
 */
using System.Globalization;
using System.Threading;
using Selrelix.Util.Components;
using Selrelix.Util.Conversion;
using Selrelix.Util.EventMonitor;
using Xunit;

namespace FlashLoader.Tests
{
    public class NumberEntryTests
    {
        [Fact]
        public void HexAndDecimalTextGiveTheSameNumber()
        {
            // Both the 0x-prefixed hex text and the plain decimal text must give 31.
            Assert.Equal(31u, NumberConversion.hexStringToInt("0x1F"));
            Assert.Equal(31u, NumberConversion.hexStringToInt("31"));
        }

        [Fact]
        public void ValueControlsFormatAndParse()
        {
            // The culture is fixed so that the decimal separator is a point whatever the machine's
            // settings are.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);
            ValueTextBox oTextBox = new ValueTextBox();
            ValueLabel oLabel = new ValueLabel();
            oLabel.Format = "0.00";

            Assert.Equal(0f, oTextBox.Value);
            oTextBox.Value = 3.14f;
            oLabel.Value = 2.5f;

            // The text box shows one decimal, and its Value reads back the rounded 3.1 rather than
            // 3.14, while the label keeps its two-decimal format.
            Assert.Equal("3.1", oTextBox.Text);
            Assert.Equal(3.1f, oTextBox.Value);
            Assert.Equal("2.50", oLabel.Text);
            Assert.Equal(2.5f, oLabel.Value);
        }

        [Fact]
        public void MessageListKeepsTheNewestTwentyOnTop()
        {
            EventMonitorListBox oList = new EventMonitorListBox();

            for (int iCnt = 1; iCnt <= 25; iCnt++)
                oList.setEvent(EventType.MESSAGE, "message " + iCnt);

            // Of 25 messages only the last 20 stay, newest first, so message 6 ends up at index
            // 19.
            Assert.Equal(20, oList.Items.Count);
            Assert.Equal("message 25", oList.Items[0]);
            Assert.Equal("message 6", oList.Items[19]);
        }
    }
}
