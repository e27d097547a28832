using System.Drawing.Printing;
using oblavia;
using Xunit;

namespace oblavia.Tests.Core
{
    // Windows Forms under Mono is not safe to drive from parallel threads: these run one at a time.
    [Collection("Core")]
    public class ExtendedPrintTests
    {
        [Fact]
        public void OnlyLongLabelsOnFamilyPrintersAreTiled()
        {
            // Under Unix the model is read from the printer name.
            Assert.True(ExtendedPrint.IsSupported("DL 4000 vinyl", ExtendedPrint.DefaultMaxLength + 1));
            Assert.True(ExtendedPrint.IsSupported("Toro", ExtendedPrint.DefaultMaxLength + 1));
            Assert.False(ExtendedPrint.IsSupported("DL 4000 vinyl", ExtendedPrint.DefaultMaxLength));
            Assert.False(ExtendedPrint.IsSupported("Office laser", ExtendedPrint.DefaultMaxLength * 3));
            Assert.True(ExtendedPrint.DefaultOverlap < ExtendedPrint.DefaultMaxLength);

            PrinterSettings settings = new PrinterSettings();
            ExtendedPrint.ConfigureForExtendedPrint(settings);
            Assert.Equal(0, settings.DefaultPageSettings.Margins.Left);
            Assert.Equal(0, settings.DefaultPageSettings.Margins.Top);

            // A printer that is not installed feeds no known dots: no correction.
            Assert.Equal(0.0, ExtendedPrint.CalculateRoundingError("Not installed", 367));
        }
    }
}
