using System.ComponentModel;
using oblavia;
using Xunit;

namespace oblavia.Tests.Core
{
    // Windows Forms under Mono is not safe to drive from parallel threads: these run one at a time.
    [Collection("Core")]
    public class MeasurementUnitTests
    {
        [Fact]
        public void SavedUnitReadsBackAsTheSameUnit()
        {
            // Settings store the unit through its TypeConverter.
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(MeasurementUnit));
            foreach (MeasurementUnit unit in MeasurementUnit.GetStandardUnits())
            {
                string saved = converter.ConvertToInvariantString(unit);
                MeasurementUnit read = (MeasurementUnit)converter.ConvertFromInvariantString(saved);

                Assert.Equal(unit.Name, read.Name);
                Assert.Equal(unit.PointsPerInch, read.PointsPerInch);
            }
        }
    }
}
