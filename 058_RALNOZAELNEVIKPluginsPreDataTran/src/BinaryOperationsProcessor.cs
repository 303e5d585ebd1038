using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;
using RALNOZA.ELNEVIK.DM.DataProcessor;
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;
namespace RALNOZA.ELNEVIK.Plugins.PreDataTransformPlugins
{
    [Export(typeof(PreDataTransformationPlugin))]
    public class BinaryOperationsProcessor : PreDataTransformationPlugin
    {
        private string firstOperand = string.Empty;
        private string secondOperand = string.Empty;
        private string setOperator = string.Empty;
        /// <summary>
        /// Parameter compute plugin is a pre-transform plugin that computes delta measurements between two measurements
        /// </summary>
        public BinaryOperationsProcessor()
        {
            this.PluginName = "InputDataParameterComputePlugin";
        }

        /// <summary>
        /// This function validates if the expression provided is valid
        /// </summary>
        public override bool ValidateExpression(string expressionList)
        {
            if (!string.IsNullOrEmpty(expressionList))
            {
                //parameter delta would check if the operator is from any of the standard binary operations
                List<string> validBinaryOperators = new List<string>() { "+", "-", "*", "/", "%" };
                // The expected form is "firstGroup,secondGroup,operator". Spaces are not trimmed,
                // so " -" fails the operator check.
                string[] expressions = expressionList.Split(',');
                string op = string.Empty;
                //check if the parameter provided has three parts for the compute operation
                if (expressions != null && expressions.Count() == 3)
                {
                    op = expressions[2];
                    if (validBinaryOperators.Contains(op))
                    {
                        // These fields carry state from validation into
                        // ApplyPreTransformCalculations. They are set only on success, so a failed
                        // validation leaves the previous operands in place.
                        setOperator = op;
                        firstOperand = expressions[0];
                        secondOperand = expressions[1];
                        return true;
                    }
                    else
                    {
                        WriteLog("The operator doesnot match the standard binary operators ", LogType.Error);
                    }
                }
                else
                {
                    // The same message is logged when the part count is wrong, even though the
                    // operator itself may be fine.
                    WriteLog("The operator doesnot match the standard binary operators ", LogType.Error);
                }
            }
            // An expression that is null or empty returns false without logging here. CanUsePlugin
            // still logs its own message in that case.
            return false;
        }

        /// <summary>
        /// This function computes the difference between two sets of data
        /// The difference is stored as a new parameter that can be used to create limits for the type of plotting
        /// requested out of the data viewer
        /// </summary>
        public override InputData ApplyPreTransformCalculations(InputData inputData, string expressions)
        {
            WriteLog("Applying pre data transform calculations", LogType.Information);
            List<TestRunInfo> testRunList = new List<TestRunInfo>();
            try
            {
                // All runs from every test are flattened into one list before the group filter is
                // applied.
                var tests = inputData.TestInfoDict.Select(keyPair => keyPair.Value).SelectMany(testInfo => testInfo.TestRunsList);
                testRunList = tests.ToList();
                List<DiscGroup> firstGroupRunInfo = new List<DiscGroup>();
                List<DiscGroup> secondGroupRunInfo = new List<DiscGroup>();
                //Loads information related to the Discriminator of those values from the test run info list.
                DiscriminatorElement firstGroup = new DiscriminatorElement();
                DiscriminatorElement secondGroup = new DiscriminatorElement();
                firstGroup.Discriminator1 = new System.Collections.ObjectModel.ObservableCollection<Discriminator>();
                secondGroup.Discriminator1 = new System.Collections.ObjectModel.ObservableCollection<Discriminator>();
                //Once the discriminator 1 is loaded, then the first group would look for the TestRun parameters
                //that have the Discriminator name.
                firstGroup.Discriminator1.Add(new Discriminator() { id = "GROUP_NAME", disValue = firstOperand });
                secondGroup.Discriminator1.Add(new Discriminator() { id = "GROUP_NAME", disValue = secondOperand });
                //Get only those TestRuns that are related to the the first Discriminator
                firstGroupRunInfo = DataProcessorUtils.GetFilteredSourceData(firstGroup, testRunList, false, true);
                //Get only those TestRuns that are related to the the second Descriminator
                secondGroupRunInfo = DataProcessorUtils.GetFilteredSourceData(secondGroup, testRunList, false, true);
                List<TestRunInfo> group1TestRuns = new List<TestRunInfo>();
                List<TestRunInfo> group2TestRuns = new List<TestRunInfo>();
                firstGroupRunInfo.ForEach((DiscGroup d) => { group1TestRuns.AddRange(d.TestItems); });
                secondGroupRunInfo.ForEach((DiscGroup d) => { group2TestRuns.AddRange(d.TestItems); });
                //Compare the TestRuns from first Group to the TestRUns from Second Group
                for (int index = 0; index < firstGroupRunInfo[0].TestItems.Count && index < secondGroupRunInfo[0].TestItems.Count; index++)
                {
                    //for each of the test runs from the first group check if the test exists in the test from second group
                    bool isValuesSet = false;
                    // Runs are paired by list position, not by searching. Each name is cut just
                    // before its last occurrence of its own operand, and only the prefixes are
                    // compared. If an operand does not occur in the name, LastIndexOf returns -1
                    // and Substring throws, which ends up in the catch below.
                    if (firstGroupRunInfo[0].TestItems[index].TestName.Substring(0, firstGroupRunInfo[0].TestItems[index].TestName.LastIndexOf(firstOperand)) == secondGroupRunInfo[0].TestItems[index].TestName.Substring(0, secondGroupRunInfo[0].TestItems[index].TestName.LastIndexOf(secondOperand)))
                    {
                        // The body below does not use first, so each pass repeats the same
                        // whole-set comparison. The loop only bounds how many times that happens.
                        for (int first = 0; first < firstGroupRunInfo[0].TestItems[index].ParamsDict.Count() && first < secondGroupRunInfo[0].TestItems[index].ParamsDict.Count(); first++)
                        {
                            //The input is found to be a multi value, so we can do a join on the run list by test name so 
                            //that parameter sets contain info from both the runs
                            var fSetList = firstGroupRunInfo[0].TestItems[index].ParamsDict.Where(iParam => !(iParam.Value is OutputParamInfo) && iParam.Key != "TestName" && iParam.Key != "TestDuration" && iParam.Key != "RUN_ID" && iParam.Key != "UUT_ID");
                            var sSetList = secondGroupRunInfo[0].TestItems[index].ParamsDict.Where(iParam => !(iParam.Value is OutputParamInfo) && iParam.Key != "TestName" && iParam.Key != "TestDuration" && iParam.Key != "RUN_ID" && iParam.Key != "UUT_ID");

                            if (fSetList != null && fSetList.Count() > 0 && sSetList != null && sSetList.Count() > 0 && fSetList.Count() == sSetList.Count())
                            {
                                // The join key is key plus numeric and string value, so an input
                                // setting pairs only when all three agree. The filter drops pairs
                                // where both the number is NaN and the string is null. Runs whose
                                // settings differ yield fewer matches than settings.
                                var deltaParamSet = from d in fSetList.Join(sSetList, fSet => new { fSet.Value.Val, fSet.Value.StrVal, fSet.Key }, sSet => new { sSet.Value.Val, sSet.Value.StrVal, sSet.Key }, (fSet, sSet) => new { fSet, sSet }).
                                    Where(d => (!double.IsNaN(d.fSet.Value.Val) || d.fSet.Value.StrVal != null) && (!double.IsNaN(d.sSet.Value.Val) || d.sSet.Value.StrVal != null))
                                    select new { fParamName = d.fSet.Value.StrVal, fParamValue = d.fSet.Value.Val, fKey = d.fSet.Key, sParamName = d.sSet.Value.StrVal, sParamValue = d.sSet.Value.Val, sKey = d.sSet.Key };
                                // A count below the number of settings means some setting failed
                                // to join or was filtered out. This break only leaves the
                                // parameter loop. isValuesSet keeps any true from an earlier pass,
                                // and the loop moves on to the next run pair.
                                if (deltaParamSet == null || deltaParamSet.Count() != fSetList.Count() || deltaParamSet.Count() != sSetList.Count())
                                {
                                    //Looping through all the same set of parameters if the parameter count are not equal that mean all parameters are not loaded or the parameter names dont match
                                    //if any of the loops fails then the check for the same test name will exit
                                    //There could be some problems in the naming convention that exists in the data that is passed to this plugin then
                                    break;
                                }
                                //setting a flag so that the new parameters are computed
                                isValuesSet = true;
                            }
                        }
                        if (isValuesSet)
                        {
                            //if all the parameter in the set are equal then ..
                            for (int second = 0; second < firstGroupRunInfo[0].TestItems[index].ParamsDict.Count() && second < secondGroupRunInfo[0].TestItems[index].ParamsDict.Count(); second++)
                            {
                                //check if the paramter can be transformed or not.
                                if (firstGroupRunInfo[0].TestItems[index].ParamsDict.ElementAt(second).Value is OutputParamInfo)
                                {
                                    // Results present only in the first group's run are skipped.
                                    if (secondGroupRunInfo[0].TestItems[index].ContainsParam(firstGroupRunInfo[0].TestItems[index].ParamsDict.ElementAt(second).Key))
                                    {
                                        // The result is first combined with second using the operator
                                        // stored by ValidateExpression.
                                        // Example: with "-", 5.2 in the first group and 3.0 in the second
                                        // gives 2.2.
                                        double deltaValue = ApplyOperator(firstGroupRunInfo[0].TestItems[index].ParamsDict.ElementAt(second).Value.Val, secondGroupRunInfo[0].TestItems[index].ParamsDict[firstGroupRunInfo[0].TestItems[index].ParamsDict.ElementAt(second).Key].Val);
                                        OutputParamInfo outputDeltaParamInfo = new OutputParamInfo { Val = deltaValue, ParamUnit = firstGroupRunInfo[0].TestItems[index].ParamsDict.ElementAt(second).Value.ParamUnit };
                                        // An existing "_Delta" key is left in place, so running
                                        // the plugin again does not overwrite an earlier result or
                                        // throw on a duplicate key.
                                        if (!secondGroupRunInfo[0].TestItems[index].ParamsDict.ContainsKey(firstGroupRunInfo[0].TestItems[index].ParamsDict.ElementAt(second).Key + "_Delta"))
                                        {
                                            // The new parameter is written into the second group's
                                            // run object. It reaches the caller only through
                                            // whatever inputData references, since the same
                                            // inputData is returned.
                                            secondGroupRunInfo[0].TestItems[index].ParamsDict.Add(firstGroupRunInfo[0].TestItems[index].ParamsDict.ElementAt(second).Key + "_Delta", outputDeltaParamInfo);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                //Writes a log if the plugin fails to Process the Binary Opertions and also the exception that was thrown from catch block
                this.WriteLog("There was an error processing the expression, please re-check the expression \n" + e.Message, LogType.Error);
                // Callers get null on any failure, not a partly transformed inputData. Delta
                // parameters already added before the exception stay on their runs.
                return null;
            }
            return inputData;
        }

        private double ApplyOperator(double left, double right)
        {
            switch (setOperator)
            {
                case "+": return left + right;
                case "*": return left * right;
                case "/": return left / right;
                case "%": return left % right;
                default: return left - right;
            }
        }

        /// <summary>
        /// Check if the plugin can be used with the token expression in the data view templates
        /// </summary>
        public override bool CanUsePlugin(string expression)
        {
            bool expressionValidationCheck = this.ValidateExpression(expression);
            if (!expressionValidationCheck)
            {
                WriteLog("Validation for expression failed, the operator is not a valid binary operator supported", LogType.Error);
            }
            return expressionValidationCheck;
        }
    }
}
