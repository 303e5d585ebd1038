/*
 * Contract for turning report settings, a group set descriptor and a list of test runs into a
 * single output group.
 */
using System.Collections.Generic;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;

namespace RALNOZA.ELNEVIK.DM.DataStructures
{
    public interface IDescriptorProcessor
    {
        OutputGroup ProcessDescriptorData(ReportSettings reportSettings, GroupSetDescriptor groupSetDesc, List<TestRunInfo> testRuns);
    }
}
