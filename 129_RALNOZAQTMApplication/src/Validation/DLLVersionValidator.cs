/*
 * Checks test DLL files on disk against version numbers recorded in the registry and in .NET
 * tests. GetFileVersions builds a cache from file name to file version for every existing test
 * container of every target. Validate then walks a test tree and records the Index of each
 * DotNetTest whose minimum DLL version exceeds the cached version. ValidateRegistryVersions checks
 * each container that declares a version and stops at the first missing file or mismatch,
 * describing it in errorMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using RALNOZA.QTMInterface;
using RALNOZA.QsprTestObjects.Tests.Base;
using RALNOZA.QsprTestObjects.Tests.DotNet;
using RALNOZA.QsprTestObjects.Registry;


namespace RALNOZA.QTMApplication.Validation
{
    public class DLLVersionValidator
    {
        QTMRegistry _registry = null;
        /// <summary>
        /// Maps a file name without directory, such as Foo.dll for Libs\Foo.dll, to its file
        /// version; a missing or unparseable FileVersion is stored as new Version(), which is 0.0.
        /// </summary>
        private Dictionary<string, Version> _filenames = new Dictionary<string, Version>();
        /// <summary>
        /// Accumulates Index values of failing tests; Validate hands this same list instance to the
        /// caller, not a copy.
        /// </summary>
        private List<string> _invalidTestIndexList = new List<string>();

        public DLLVersionValidator(QTMRegistry registry)
        {
            _registry = registry;
        }

        public bool Validate(BaseTest startingTest, out List<string> invalidTestIndexList)
        {
            invalidTestIndexList = new List<string>();
            // The cache must be filled before ValidateTest, since IsDllVersionValidForTest reads
            // only from it.
            GetFileVersions();
            ValidateTest(startingTest);
            invalidTestIndexList = _invalidTestIndexList;

            return invalidTestIndexList.Count == 0;
        }

        private void GetFileVersions()
        {
            _filenames.Clear();

            DllLoadedDetails details;
            
            foreach (QTMThisPCTarget target in _registry.Targets.Values)
            {
                foreach(QTMTestContainer container in target.TestContainers )
                    _registry.UpdateDllPath(container, out details); //to updated the clay DLL if using clay software

                foreach (QTMTestContainer container in target.TestContainers)
                {
                    string filename = Path.GetFileName(container.Name);
                    // When two containers share a file name, only the first one found is cached.
                    // Containers whose file is missing are skipped, so their tests later count as
                    // valid.
                    if (!_filenames.ContainsKey(filename) && File.Exists(container.Name))
                    {
                        var fileVersionInfo = FileVersionInfo.GetVersionInfo(container.Name);
                        Version version = null;
                        if (fileVersionInfo.FileVersion != null)
                        {
                            if (!Version.TryParse(fileVersionInfo.FileVersion, out version))
                                version = new Version();
                        }
                        else
                            version = new Version();
        
                        _filenames.Add(filename, version);

                    }
                }
            }
        }
        /// <summary>
        /// DotNet tests are checked directly and folders recurse through TestList; other test types
        /// are passed over. Failures are recorded in the list.
        /// </summary>
        private bool ValidateTest(BaseTest test)
        {

            if (test is DotNetTest)
            {
                if (!IsDllVersionValidForTest(test as DotNetTest))
                    _invalidTestIndexList.Add(test.Index);
            }
            else if (test is FolderTest)
            {
                foreach(BaseTest tchild in ((FolderTest)test).TestList)
                {
                    if (!ValidateTest(tchild))
                        return false;
                }
            }


            return true;
        }

        private bool IsDllVersionValidForTest(DotNetTest dotNetTest)
        {
            // DllName is looked up as a bare file name against the cache keys, using the
            // Dictionary's default case-sensitive comparison.
            Version dllVer = GetDLLVersion(dotNetTest.DotNetProperties.DllName);

            //if dll not found, then its valid
            if (dllVer == null)
                return true;

            Version minDllVersion;
            if (!Version.TryParse(dotNetTest.DotNetProperties.MinDllVersion, out minDllVersion)) //by default version will be initialized to 0.0.0.0
                minDllVersion = new Version();

            return minDllVersion <= dllVer;

        }


        private Version GetDLLVersion(string name)
        {
            //remember we only process .NET library here
            if (string.IsNullOrEmpty(name) || !_filenames.ContainsKey(name)) 
                return null;

            return _filenames[name];
        }


        #region Registry Dll Validation

        public bool ValidateRegistryVersions(out string errorMessage)
        {
            errorMessage = string.Empty;

            // Also calls UpdateDllPath on every container in TestContainers before the file checks
            // below.
            GetFileVersions();

            foreach (object register in _registry.Targets.Values)
            {
                QTMTarget target = register as QTMTarget;

                foreach (object hashContainers in target.HashContainers.Values)
                {
                    QTMTestContainer container = hashContainers as QTMTestContainer;

                    //Ignore DLL without reqruied version
                    if (string.IsNullOrWhiteSpace(container.Version))
                        continue;

                    // A container with a declared version but no file on disk fails at once, with
                    // its path in the message.
                    if (!File.Exists(container.Name))
                    {
                        errorMessage = string.Format("The DLL {0} is required but not found.", container.Name);
                        return false;
                    }

                    FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(container.Name);

                    Version dotNetRequiredVersion = new Version();
                    // Both the file version and the container version fall back to 0.0 when
                    // missing or unparseable.
                    if (!Version.TryParse(fileVersionInfo.FileVersion, out dotNetRequiredVersion))
                        dotNetRequiredVersion = new Version();

                    Version currentDotNetVersion = new Version();
                    if (!Version.TryParse(container.Version, out currentDotNetVersion))
                        currentDotNetVersion = new Version();

                    if (currentDotNetVersion > dotNetRequiredVersion)
                    {
                        errorMessage = string.Format("The DLL {0} version {1} is lower than the required version {2}", container.Name, dotNetRequiredVersion.ToString(), currentDotNetVersion.ToString());
                        return false;
                    }
                }
            }

            return true;

        }

        #endregion Registry Dll Validation

    }
}
