/*
 * Exercises CtrlUsbDevice end to end: each test gets an opened device from a shared helper, sends
 * command strings and checks the success flag, the raw reply, the lines recorded as written, or
 * the parsed output. Writes, reads, error replies, a closed handle, a write-then-read of bits, and
 * block and paged reads are each covered.
 */
using System.Collections.Generic;
using Xunit;

namespace QuadeTec.Tests
{
    // The controller link (job 9): the protocol class formats each command and parses each reply.
    public class CtrlUsbDeviceTests
    {
        /// <summary>
        /// Every test starts here; asserting that Ready_USB succeeds with a zero handle makes an
        /// open failure show as a setup failure rather than as later send failures.
        /// </summary>
        private static CtrlUsbDevice Connected()
        {
            CtrlUsbDevice usb = new CtrlUsbDevice();
            Assert.True(usb.Ready_USB(System.IntPtr.Zero));
            return usb;
        }

        [Fact]
        public void WriteIsSentAndEchoed_AndReadsAnswerWithTheirCommand()
        {
            CtrlUsbDevice usb = Connected();
            string rcv;
            Assert.True(usb.StartSend_USB("0WD0101\r\n", Common.D_SEND_LENGTH, out rcv));
            Assert.StartsWith("0WD0101", rcv);
            // The recorded command lacks the trailing CRLF that was sent.
            Assert.Equal("0WD0101", usb.myWinUsbDevice.Written[0]);

            Assert.True(usb.StartSend_USB("0RV03\r\n", Common.D_SEND_LENGTH, out rcv));
            // Characters 5 to 8 of the reply hold the value read.
            Assert.Equal("0400", rcv.Substring(5, 4));
        }

        [Fact]
        public void ErrorAnswerAndClosedDeviceFail()
        {
            CtrlUsbDevice usb = Connected();
            string rcv;
            // An unrecognised command returns false with a reply of "NG" plus the command.
            Assert.False(usb.StartSend_USB("0Xx\r\n", Common.D_SEND_LENGTH, out rcv));
            Assert.StartsWith("NG0Xx", rcv);

            // Once closed, sends return false and an empty reply.
            usb.CloseDeviceHandle();
            Assert.False(usb.StartSend_USB("0RG\r\n", Common.D_SEND_LENGTH, out rcv));
            Assert.Equal("", rcv);
        }

        [Fact]
        public void SlaveBitsComeAfterTheEcho()
        {
            CtrlUsbDevice usb = Connected();
            string rcv;
            // The write comes first so the read below sees the bit it set.
            Assert.True(usb.StartSend_USB("0Wo03O001\r\n", Common.D_SEND_LENGTH, out rcv));
            byte[] data;
            Assert.True(usb.StartSend_USB_0Rl_N("0Rl03\r\n", Common.D_SEND_LENGTH, out rcv, out data));
            Assert.Equal(1, data[1]);
            Assert.Equal(1, data[5] & 1);
        }

        [Fact]
        public void TimerBlockIsReadAsSixteenBitValues()
        {
            CtrlUsbDevice usb = Connected();
            List<int> values;
            Assert.True(usb.StartSend_0RC_USB("0RCFF0\r\n", Common.D_SEND_LENGTH, out values));
            // This command yields 18 values, while the 0RK command below yields exactly one.
            Assert.Equal(18, values.Count);
            Assert.True(usb.StartSend_0RC_USB("0RK014\r\n", Common.D_SEND_LENGTH, out values));
            Assert.Single(values);
        }

        [Fact]
        public void TimerPagesAreReadUpToTheLastPage()
        {
            CtrlUsbDevice usb = Connected();
            List<List<string>> pages;
            // With arguments 0 and 1, two pages of 28 entries each come back.
            Assert.True(usb.StartSend_0RE_USB("0REFF1FF\r\n", Common.D_SEND_LENGTH, out pages, 0, 1));
            Assert.Equal(2, pages.Count);
            Assert.All(pages, p => Assert.Equal(28, p.Count));
        }
    }
}
