using System.Collections.Generic;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using Xunit;

namespace SharedLibrary.Tests
{
    /// <summary>
    /// The pivot table behind the reports, and the copier used for descriptors
    /// </summary>
    public class TableAndCopierTests
    {
        [Fact]
        public void ColumnAddedAfterADeleteGetsItsOwnCells()
        {
            var table = new Table<string>();
            table.AddColumn("A");
            table.AddColumn("B");
            table.AddColumn("C");
            int row = table.AddNewRow();
            table.SetValue("a", row, 0);
            table.SetValue("b", row, 1);
            table.SetValue("c", row, 2);

            table.DeleteColumn("A");
            int d = table.AddColumn("D");
            table.SetValue("d", row, d);

            Assert.Equal("b", table.GetValue(row, "B"));
            Assert.Equal("c", table.GetValue(row, "C"));
            Assert.Equal("d", table.GetValue(row, "D"));
            Assert.Equal("D", table.GetColumnName(d));
        }

        /// <summary>
        /// Not serializable, so the copier takes the reflection path
        /// </summary>
        public class Channel
        {
            private readonly Dictionary<int, double> levels = new Dictionary<int, double>();
            public string Name { get; set; }
            public Channel Self { get; set; }
            public double this[int band] { get { return levels[band]; } set { levels[band] = value; } }
        }

        [Fact]
        public void CopyOfAClassWithAnIndexerKeepsItsProperties()
        {
            var channel = new Channel { Name = "Tx" };
            channel[1] = -20;

            var copy = (Channel)ObjectCopier.GetCopy(channel);

            Assert.Equal("Tx", copy.Name);
        }

        [Fact]
        public void CopyOfASelfReferencingClassPointsAtItself()
        {
            var channel = new Channel { Name = "Rx" };
            channel.Self = channel;

            var copy = (Channel)ObjectCopier.CopyUsingReflection(channel);

            Assert.Equal("Rx", copy.Name);
            Assert.Same(copy, copy.Self);
        }
    }
}
