using RALNOZA.PritaLio.PritaLioInterface;
using Xunit;

namespace RALNOZA.PritaLio.Tests
{
    /// <summary>
    /// The interface's file groups marking themselves changed (BindableObject), with no view bound.
    /// </summary>
    public class FileGroupingTests
    {
        [Fact]
        public void AChangedFileMarksItselfAndItsGroupChanged()
        {
            FileSystemItemsGroup group = new FileSystemItemsGroup();
            FileItem file = new FileItem { FullPath = "unit1.xml" };
            group.FileSystemItemsList.Add(file);
            group.ResetChange();

            file.FullPath = "unit2.xml";

            Assert.True(file.HasObjectChanged);
            Assert.True(group.HasObjectChanged);
        }
    }
}
