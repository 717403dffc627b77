using System.Collections.Generic;
using System.Linq;
using System.Text;
using Snail;
using Xunit;

namespace Program.Tests.SnailSystem
{
    public class SegmentationStreamTests
    {
        /// <summary>
        /// Latin-1 maps each byte 0–255 to one char and back, so test strings stand for exact byte
        /// sequences.
        /// </summary>
        private static readonly Encoding Latin1 = Encoding.GetEncoding("iso-8859-1");

        private static byte[] Bytes(string text)
        {
            return Latin1.GetBytes(text);
        }

        private static string[] Text(IList<byte[]> frames)
        {
            return frames.Select(f => Latin1.GetString(f)).ToArray();
        }

        [Fact]
        public void HeadAndFinishMarksCutFramesAcrossReads()
        {
            var stream = new SegmentationStream { HeadBits = Bytes("\x02"), FinishBits = Bytes("\x03") };
            // Bytes before the first head are dropped; the trailing partial frame is kept and
            // finished by the next read.
            Assert.Equal(new[] { "\x02R318:OPEN\x03" }, Text(stream.Splitter(Bytes("xx\x02R318:OPEN\x03\x02R5"))));
            Assert.Equal(new[] { "\x02R501:CLOSE\x03" }, Text(stream.Splitter(Bytes("01:CLOSE\x03"))));
        }

        [Fact]
        public void MarksSplitOrEndingBetweenReadsAreRecognized()
        {
            var stream = new SegmentationStream { HeadBits = Bytes("\xAA\x55"), FinishBits = Bytes("\r\n") };
            Assert.Empty(stream.Splitter(Bytes("\xAA\x55R318:OPEN\r")));
            Assert.Equal(new[] { "\xAA\x55R318:OPEN\r\n" }, Text(stream.Splitter(Bytes("\n\xAA"))));
            Assert.Equal(new[] { "\xAA\x55R501:CLOSE\r\n" }, Text(stream.Splitter(Bytes("\x55R501:CLOSE\r\n\xAA\x55"))));
            Assert.Equal(new[] { "\xAA\x55R602:OPEN\r\n" }, Text(stream.Splitter(Bytes("R602:OPEN\r\n"))));
            // With only a head mark, a frame ends where the next head begins, so "CA" comes out
            // only once the following head arrives, even when that head is split across reads.
            var head = new SegmentationStream { HeadBits = Bytes("\xAA\x55") };
            Assert.Empty(head.Splitter(Bytes("\xAA\x55")));
            Assert.Empty(head.Splitter(Bytes("CA\xAA")));
            Assert.Equal(new[] { "\xAA\x55" + "CA", "\xAA\x55" + "RD" }, Text(head.Splitter(Bytes("\x55RD\xAA\x55"))));
            Assert.Equal(new[] { "\xAA\x55" + "9E" }, Text(head.Splitter(Bytes("9E\xAA\x55"))));
            // With only a finish mark, everything up to each mark forms a frame.
            var finish = new SegmentationStream { FinishBits = Bytes("\r\n") };
            Assert.Empty(finish.Splitter(Bytes("WEIGHT 12.5kg\r")));
            Assert.Equal(new[] { "WEIGHT 12.5kg\r\n", "WEIGHT 3.0kg\r\n" }, Text(finish.Splitter(Bytes("\nWEIGHT 3.0kg\r\n"))));
        }

        [Fact]
        public void HeadOnlyKeepsTheTailForTheNextReadOrReturnsItIncomplete()
        {
            var stream = new SegmentationStream { HeadBits = Bytes("\xAA\x55") };
            Assert.Equal(new[] { "\xAA\x55" + "CA" }, Text(stream.Splitter(Bytes("\xAA\x55" + "CA\xAA\x55" + "RD"))));
            Assert.Equal(new[] { "\xAA\x55" + "RD9" }, Text(stream.Splitter(Bytes("9\xAA\x55" + "E"))));
            // Incomplete returns the trailing frame at once instead of holding it for the next
            // read.
            var incomplete = new SegmentationStream { HeadBits = Bytes("\xAA\x55"), Incomplete = true };
            Assert.Equal(new[] { "\xAA\x55" + "CA", "\xAA\x55" + "RD" }, Text(incomplete.Splitter(Bytes("\xAA\x55" + "CA\xAA\x55" + "RD"))));
        }

        [Fact]
        public void FinishOnlyJoinsALineSplitOverReadsAndNoMarksIsRefused()
        {
            var stream = new SegmentationStream { FinishBits = Bytes("\r\n") };
            Assert.Equal(new[] { "WEIGHT 12.5kg\r\n" }, Text(stream.Splitter(Bytes("WEIGHT 12.5kg\r\nWEI"))));
            Assert.Equal(new[] { "WEIGHT 3.0kg\r\n" }, Text(stream.Splitter(Bytes("GHT 3.0kg\r\n"))));
            // Without any mark there is nothing to split on, so the call must throw.
            Assert.Throws<System.Exception>(() => new SegmentationStream().Splitter(Bytes("1")));
        }
    }
}
