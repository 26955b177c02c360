/*
 * Checks the weight reader through its entry points: the accumulator that joins serial chunks and
 * splits them on a terminator code, the parser for each indicator format, and ReadText, which sets
 * weight_ok and stable from a timestamp the caller supplies. The tests change static settings on
 * cs_projct, so every test shares them.
 */
using System;
using TruckSTD_weight;
using Xunit;

namespace TruckSTD_weight.Tests
{
    /// <summary>
    /// The rules us_weight reads the indicator by: lines split across reads, the configured and
    /// the AUTO1/AUTO2 formats with their sign, and the stable rule.
    /// </summary>
    public class IndicatorTests
    {
        private static readonly DateTime T0 = new DateTime(2026, 1, 1, 8, 0, 0);

        /// <summary>
        /// Resets stable_time to 1000 ms and NumArrayUseReadWeight to -1 on every call, because
        /// these are static and another test changes them. code1 7, code2 8 and "-" for both sign
        /// texts match the arguments the parse test passes.
        /// </summary>
        private static us_weight Reader(string name, string typeW)
        {
            cs_projct.stable_time = 1000;
            cs_projct.NumArrayUseReadWeight = -1;
            us_weight reader = new us_weight();
            reader.indicatorName = name;
            reader.typeW = typeW;
            reader.code1 = 7;
            reader.code2 = 8;
            reader.point_tidlob = 0;
            reader.lobning = "-";
            reader.lobmaining = "-";
            return reader;
        }

        [Fact]
        public void LinesAreJoinedAcrossReadsAndSplitOnTheConfiguredEnd()
        {
            SerialLineAccumulator lf = new SerialLineAccumulator();
            Assert.Empty(lf.Append("ST,GS,+00123", "10", "CONFIG"));
            // The first chunk has no terminator, so it yields nothing. With "10" each line is cut
            // after the line feed, so its carriage return stays in the line.
            Assert.Equal(new[] { "ST,GS,+0012340kg\r" }, lf.Append("40kg\r\nST,GS,+0", "10", "CONFIG"));
            Assert.Equal(new[] { "ST,GS,+0000100kg\r", "ST,GS,+0000200kg\r" }, lf.Append("000100kg\r\nST,GS,+0000200kg\r\n", "10", "CONFIG"));

            SerialLineAccumulator cr = new SerialLineAccumulator();
            // With "13" lines end at the carriage return, so the line feed starts the next line
            // and the final carriage return is dropped.
            Assert.Equal(new[] { "ST,GS,+0012340kg", "\nST,GS,-0000120kg" }, cr.Append("ST,GS,+0012340kg\r\nST,GS,-0000120kg\r", "13", "CONFIG"));

            // The newest line counts unless NumArrayUseReadWeight names one.
            us_weight reader = Reader("CONFIG", "10");
            Assert.True(reader.ReadText("ST,GS,+0000100kg\r\nST,GS,+0000200kg\r\n", T0));
            Assert.Equal("200", reader.weight_ok);
            cs_projct.NumArrayUseReadWeight = 0;
            Assert.True(reader.ReadText("ST,GS,+0000100kg\r\nST,GS,+0000200kg\r\n", T0));
            Assert.Equal("100", reader.weight_ok);
            // Put back to the value Reader() sets, because the setting is static.
            cs_projct.NumArrayUseReadWeight = -1;
        }

        [Theory]
        [InlineData("CONFIG", "ST,GS,+0012340kg", 12340)]
        [InlineData("CONFIG", "ST,GS,-0000120kg", -120)]
        [InlineData("CONFIG", "ST,GS,0000120-kg", -120, 7)]
        [InlineData("AUTO1", "\u0002ST,GS+0012340   040,1   4 kg", 12340)]
        [InlineData("AUTO1", "\u0002ST,GS-0000120   040,1   4 kg", -120)]
        [InlineData("AUTO2", "\u0002ST,GS,+0012340   12340,0   kg", 12340)]
        [InlineData("AUTO2", "\u0002ST,GS,-0000151   151,0   kg", -151)]
        public void EachFormatGivesTheWeightWithItsSign(string name, string line, double expected, int signAt = 0)
        {
            double weight;
            string segment;
            // No line is chosen (-1), and a carriage return ends each line, as it would on the
            // serial port.
            Assert.True(cs_indicatorParser.TryParseWeightValue(name, new[] { line + "\r" }, -1, 7, 8, signAt, "-", "-", out weight, out segment));
            Assert.Equal(expected, weight);
        }

        /// <summary>
        /// Stable once the same weight has held for stable_time ms; a change starts the wait again;
        /// a line that does not parse keeps the last reading; five reads with nothing mean the
        /// signal is lost.
        /// </summary>
        [Fact]
        public void ReadingIsStableAfterHoldingForStableTimeAndLostAfterFiveEmptyReads()
        {
            us_weight reader = Reader("CONFIG", "10");
            Assert.Equal("", reader.weight_ok);
            Assert.True(reader.ReadText("ST,GS,+0012340kg\r\n", T0));
            Assert.Equal("12340", reader.weight_ok);
            Assert.False(reader.stable);
            // 999 ms after the first reading is not yet stable; 1000 ms, equal to stable_time, is.
            reader.ReadText("ST,GS,+0012340kg\r\n", T0.AddMilliseconds(999));
            Assert.False(reader.stable);
            reader.ReadText("ST,GS,+0012340kg\r\n", T0.AddMilliseconds(1000));
            Assert.True(reader.stable);

            reader.ReadText("ST,GS,+0012345kg\r\n", T0.AddMilliseconds(1100));
            Assert.Equal("12345", reader.weight_ok);
            Assert.False(reader.stable);
            // A partial line and a line that does not parse both return false and keep 12345. The
            // match at 2100 ms comes 1000 ms after the change at 1100 ms, so it is stable.
            Assert.False(reader.ReadText("ST,GS,+00", T0.AddMilliseconds(1500)));
            Assert.False(reader.ReadText("garbage\r\n", T0.AddMilliseconds(1800)));
            Assert.Equal("12345", reader.weight_ok);
            Assert.True(reader.ReadText("ST,GS,+0012345kg\r\n", T0.AddMilliseconds(2100)));
            Assert.True(reader.stable);

            for (int i = 0; i < 4; i++)
                reader.ReadText("", T0.AddMilliseconds(2200 + i * 100));
            Assert.Equal("12345", reader.weight_ok);
            // The fifth empty read sets weight_ok to "-----". A good line after that starts the
            // stable wait again.
            reader.ReadText("", T0.AddMilliseconds(2600));
            Assert.Equal("-----", reader.weight_ok);
            Assert.False(reader.stable);
            Assert.True(reader.ReadText("ST,GS,+0012345kg\r\n", T0.AddMilliseconds(2700)));
            Assert.False(reader.stable);
        }
    }
}
