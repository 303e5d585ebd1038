// Written for the build: the data file for QSPR test trees, which DataFile.CreateInstance makes
// for a tree file, is in no part.
using System.Collections.Generic;
using System.Linq;
using RALNOZA.QSPRTreeSchemaLibrary;

namespace RALNOZA.PritaLio.DataFilesDataStructures
{
    /// <summary>
    /// Test names, parameter names and loop conditions of a QSPR test tree: every test below the
    /// root (folders are walked, not listed), the parameters of each test, the loop conditions of
    /// each test and folder.
    /// </summary>
    public class TreeDataFile : DataFile
    {
        private readonly List<string> testNames = new List<string>();
        private readonly List<string> parameterNames = new List<string>();
        private readonly List<string> loopConditionNames = new List<string>();

        public TreeDataFile(string filePath) : base(filePath)
        {
        }

        protected override void Parse(string filePath)
        {
            Walk(QSPRTreeSchema.LoadTree(filePath).theRootTest);
        }

        private void Walk(FolderTest folder)
        {
            AddLoopConditions(folder.Properties);
            foreach (BaseTest test in folder.TestList)
            {
                if (test is FolderTest)
                {
                    Walk((FolderTest)test);
                    continue;
                }
                testNames.Add(test.Properties.TestName);
                if (test.Properties.Parameters != null)
                    parameterNames.AddRange(test.Properties.Parameters.Select(parameter => parameter.Name));
                AddLoopConditions(test.Properties);
            }
        }

        private void AddLoopConditions(TestProperties properties)
        {
            if (properties != null && properties.LoopConditions != null)
                loopConditionNames.AddRange(properties.LoopConditions.Select(loop => loop.LoopName));
        }

        public override List<string> TestNames
        {
            get { return testNames.Distinct().ToList(); }
        }

        public override List<string> ParameterNames
        {
            get { return parameterNames.Distinct().ToList(); }
        }

        public override List<string> LoopConditionNames
        {
            get { return loopConditionNames.Distinct().ToList(); }
        }
    }
}
