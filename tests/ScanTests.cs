/*
 * Unit tests, needing no server or database, of GS1 parsing and of turning a scan into a barcode
 * and multiplier; each GS1 input opens with the ]C1 prefix.
 */
using Galvavio.Common.Constants;
using Galvavio.Data.Core.Helpers;
using System;
using System.Linq;
using Xunit;

namespace GalvaVio.Tests
{
    public class ScanTests
    {
        private const char GS = (char)29;

        [Fact]
        public void Gs1ParsesEveryApplicationIdentifierOfABarcode()
        {
            var parsed = GS1.ParseList("]C1" + "0109501101530003" + "17250131" + "10LOT1" + GS + "21S123", true, true);

            Assert.Equal(new[] { "01", "17", "10", "21" }, parsed.Select(x => x.Code));
            Assert.Equal(new[] { "09501101530003", "250131", "LOT1", "S123" }, parsed.Select(x => x.Value));
            Assert.Equal(GS1TypeEnum.Serial_Number, parsed.Last().GS1Type);
        }

        [Fact]
        public void Gs1RejectsAMalformedBarcode()
        {
            // Rejected are a GTIN with 12 of its 14 digits and one whose check digit changes from
            // 3 to 4; with both flags false, a date whose month reads 13 yields an empty list
            // instead.
            Assert.Throws<FormatException>(() => GS1.ParseList("]C1" + "01095011015300", true, false));
            Assert.Throws<FormatException>(() => GS1.ParseList("]C1" + "0109501101530004", true, true));
            Assert.Empty(GS1.ParseList("]C1" + "17251341", false, false));
        }

        [Theory]
        [InlineData("0109501101530003" + "3712", "09501101530003", 12)]
        [InlineData("+E2080123456789XY$$8242601L123Z", "0123456789", 1)]
        [InlineData("STK-100", "STK-100", 1)]
        public void BarcodeFromScanTakesTheGtinOfGs1AndHibcCodesAndAPlainCodeAsItIs(string scan, string barcode, int multiplier)
        {
            // AI 37's count of 12 becomes the multiplier; the HIBC and plain codes give 1.
            var result = ScanHelper.GetBarcodeFromScan(scan, ScanInputType.Linear);

            Assert.Equal(barcode, result.Barcode);
            Assert.Equal(multiplier, result.Multiplier);
        }
    }
}
