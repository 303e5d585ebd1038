using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Mono.Cecil;
using Mono.Cecil.Cil;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.QMCCInterfaceLib.PhoneConnection;
using Xunit;

namespace QrctModules.Tests
{
    // The phone (stubs/QMSL_CommandCenter) is one device for the whole process: these tests run one after another.
    [CollectionDefinition("phone", DisableParallelization = true)]
    public class PhoneCollection { }

    /// <summary>
    /// What the tests of the technology modules share. Their screens are WPF, which Mono lacks, so
    /// a module class cannot even be loaded here: the module DLL is read as the QRCT application's
    /// ModuleController scans it (a type implementing IModule) with Mono.Cecil, and the commands are
    /// built from the screens' own option classes and parsers and sent through the targets that the
    /// module library loads (QMCCInterfaceLib) to the QMSL phone stand-in.
    /// </summary>
    public static class Kit
    {
        public static readonly PhoneConnection Phone = new PhoneConnection();

        public static void ConnectPhone()
        {
            Environment.SetEnvironmentVariable("LOCALAPPDATA", Path.Combine(Path.GetTempPath(), "qrct-modules"));
            Phone.LibraryMode = QmslLibraryMode.QMSL_INTERNAL;
            Assert.True(Phone.ConnectServer(5));
        }

        /// <summary>The IModule of the DLL: its ModuleID and the screens GetQRCTControls lists, as (display name, screen type).</summary>
        public static Tuple<string, List<Tuple<string, string>>> ScanModule(Assembly module)
        {
            using (var assembly = AssemblyDefinition.ReadAssembly(module.Location))
            {
                var type = assembly.MainModule.Types.Single(t => t.Interfaces.Any(i => i.InterfaceType.FullName == typeof(IModule).FullName));
                var id = type.Methods.Single(m => m.Name == "get_ModuleID").Body.Instructions.First(i => i.OpCode == OpCodes.Ldstr).Operand.ToString();
                var screens = new List<Tuple<string, string>>();
                string name = null;
                foreach (var instruction in type.Methods.Single(m => m.Name == "GetQRCTControls").Body.Instructions)
                {
                    if (instruction.OpCode == OpCodes.Ldstr && name == null) name = (string)instruction.Operand;
                    var ctor = instruction.Operand as MethodReference;
                    if (instruction.OpCode == OpCodes.Newobj && ctor.DeclaringType is GenericInstanceType && ctor.DeclaringType.Name.StartsWith("QRCT"))
                    {
                        screens.Add(Tuple.Create(name, ((GenericInstanceType)ctor.DeclaringType).GenericArguments[0].Name));
                        name = null;
                    }
                }
                return Tuple.Create(id, screens);
            }
        }

        /// <summary>A screen's option object (internal to its module), with the given properties set.</summary>
        public static object Options(Assembly module, string typeName, params object[] values)
        {
            object options = Activator.CreateInstance(module.GetType(typeName, true), true);
            for (int k = 0; k < values.Length; k += 2) options.GetType().GetProperty((string)values[k]).SetValue(options, values[k + 1]);
            return options;
        }

        public static object Get(object options, string property)
        {
            return options.GetType().GetProperty(property).GetValue(options);
        }

        /// <summary>The properties in the order the module's own CommandObjectParser sends them.</summary>
        public static IList<PropertyInfo> Sorted(Assembly module, string parserTypeName, object options)
        {
            return options == null ? null : (IList<PropertyInfo>)module.GetType(parserTypeName, true)
                .GetMethod("GetSortedListFromCommandObject", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, new[] { options });
        }
    }
}
