/*
 * Input source contract: receives the controller's ReportGenerator once, then supplies InputData
 * per output call, with null meaning none.
 */
using RALNOZA.ELNEVIK.DM.ApplicationsManager;
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;

namespace RALNOZA.DataminerController
{
    public interface IDataminerInputDataBuilder
    {
        InputData GetDataminerInputData();
        void SetReportGenerator(ReportGenerator dataminerReportGenerator);
    }
}
