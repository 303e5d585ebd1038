using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages;
using RALNOZA.QRCT.ModuleLib.ShortcutManager;
using RALNOZA.QRCT.ModuleLib.Utilities;
using Xunit;

namespace ModuleLib.Tests
{
    public class MessageBusTests
    {
        class Listener : ISubscriber<TargetChanged>
        {
            public List<ApplicationConstants.QRCTTargetType?> Seen = new List<ApplicationConstants.QRCTTargetType?>();
            public void OnMessage(TargetChanged message) { Seen.Add(message.CurrentTarget); }
        }

        [Fact]
        public void PublishReachesSubscribersUntilTheyUnsubscribe()
        {
            IMessageBus bus = new MessageBus();
            var listener = new Listener();
            bus.SubscribeMessages(listener);

            bus.PublishMessage(new TargetChanged(ApplicationConstants.QRCTTargetType.APQ));
            bus.UnsubscribeMessages(listener);
            bus.PublishMessage(new TargetChanged(ApplicationConstants.QRCTTargetType.MSM_MDM));

            Assert.Equal(new ApplicationConstants.QRCTTargetType?[] { ApplicationConstants.QRCTTargetType.APQ }, listener.Seen);
        }

        public class Note { }
        public class Alarm : Note { }
        class AlarmListener : ISubscriber<Alarm>
        {
            public int Seen;
            public void OnMessage(Alarm message) { Seen++; }
        }

        [Fact]
        public void MessagePublishedThroughItsBaseTypeReachesSubscribersOfItsOwnType()
        {
            IMessageBus bus = new MessageBus();
            var listener = new AlarmListener();
            bus.SubscribeMessages(listener);

            Note note = new Alarm();
            bus.PublishMessage(note);

            Assert.Equal(1, listener.Seen);
        }
    }

    public class CommandTests
    {
        [Fact]
        public void KeyCommandRunsItsActionOrPassesThePressedKeyOn()
        {
            int plain = 0;
            object pressed = null;
            System.Windows.Input.ICommand shortcut = new KeyCommand(() => plain++);
            System.Windows.Input.ICommand registered = new KeyCommand(key => pressed = key);

            Assert.True(shortcut.CanExecute(null));
            shortcut.Execute(null);
            registered.Execute("F5");

            Assert.Equal(1, plain);
            Assert.Equal("F5", pressed);
        }
    }

    public class LoggerTests
    {
        [Fact]
        public void LoggedMessageReachesListenersWithoutItsNewlines()
        {
            var logged = new List<LogItem>();
            ILogger logger = LoggerFactory.Logger;
            EventHandler<MessageLoggedArgs> handler = (s, e) => logged.Add(e.LogItem);
            logger.MessageLogged += handler;
            try
            {
                logger.LogMessage("\nCannot find API file: a.xml\n", LogCategory.Error);
            }
            finally
            {
                logger.MessageLogged -= handler;
            }

            Assert.Same(logger, LoggerFactory.Logger);
            Assert.Equal("Cannot find API file: a.xml", Assert.Single(logged).Message);
            Assert.Equal(LogCategory.Error, logged[0].LogCategory);
        }
    }

    public class ConfigurationTests
    {
        // ConfigManager's file load and save show a WPF MessageBox on failure, so under Mono (no
        // WPF) they cannot run; the factory, the defaults and the XML form of Config are tested.
        [Fact]
        public void FactoryHandsOutOneManagerWithTheDefaultsAndConfigSurvivesItsXmlForm()
        {
            Environment.SetEnvironmentVariable("LOCALAPPDATA", Path.Combine(Path.GetTempPath(), "qrct-" + Guid.NewGuid().ToString("N")));
            ConfigManager manager = ConfigFactory.ConfigManager;
            Assert.Same(manager, ConfigFactory.ConfigManager);
            Assert.Equal(DefaultConfig.NV_DEFINITION_FILES, manager.Config.AppSettings.NvDefinitionFiles);

            var config = new Config();
            config.AppSettings.CustomXMLFolder = "/pages/custom";
            config.AppSettings.QMSL_IP_Server_Port = "2600";
            var serializer = new XmlSerializer(typeof(Config));
            var text = new StringWriter();
            serializer.Serialize(text, config);
            var read = (Config)serializer.Deserialize(new StringReader(text.ToString()));

            Assert.Equal("/pages/custom", read.AppSettings.CustomXMLFolder);
            Assert.Equal("2600", read.AppSettings.QMSL_IP_Server_Port);
        }

        public class Holder
        {
            public ApplicationDictioanry AppDictionary { get; set; }
            public string After { get; set; }
        }

        [Fact]
        public void AppDictionaryIsReadWithoutTakingTheMembersAfterIt()
        {
            var holder = new Holder { AppDictionary = new ApplicationDictioanry(), After = "kept" };
            holder.AppDictionary.Data["SendSync"] = "0x1F";
            var serializer = new XmlSerializer(typeof(Holder));
            var text = new StringWriter();
            serializer.Serialize(text, holder);
            var read = (Holder)serializer.Deserialize(new StringReader(text.ToString()));

            Assert.Equal("0x1F", read.AppDictionary.Data["SendSync"]);
            Assert.Equal("kept", read.After);
        }

        [Fact]
        public void NvDefinitionListDropsRepeatsAndBlanksAndPortRefusesEmpty()
        {
            var settings = new ApplicationSettings();
            settings.NvDefinitionFiles = new List<string> { "a.xml", "a.xml", " ", "b.xml" };
            settings.QMSL_IP_Server_Port = "";

            Assert.Equal(new[] { "a.xml", "b.xml" }, settings.NvDefinitionFiles);
            Assert.Equal("2500", settings.QMSL_IP_Server_Port);
        }
    }

    public class ChipSelectionTests
    {
        [Fact]
        public void ModemChipsAreListedAndCompareByTypeAndNumber()
        {
            var chips = new List<ChipSelection.QRCTModemChipType>(EnumerationClass.GetAll<ChipSelection.QRCTModemChipType>());

            Assert.Contains(ChipSelection.QRCTModemChipType.MDM9205, chips);
            Assert.All(chips, c => Assert.Equal(ApplicationConstants.QRCTTargetType.MSM_MDM, Assert.Single(c._qrctTargetTypes)));
            // Same number 0, other type: not equal, though they order alike.
            Assert.False(ChipSelection.QRCTChipType.ALL_CHIPSETS.Equals(ChipSelection.QRCTModemChipType.MDM9205));
            Assert.Equal(0, ChipSelection.QRCTChipType.ALL_CHIPSETS.CompareTo(ChipSelection.QRCTModemChipType.MDM9205));
            Assert.Equal(Enum.GetValues(typeof(ApplicationConstants.QRCTTargetType)).Length, ChipSelection.QRCTChipType.ALL_CHIPSETS._qrctTargetTypes.Count);
        }
    }

    public class ComboBoxViewModelTests
    {
        enum Unit
        {
            [Description("decibel-milliwatts")] dBm = 2,
            mW = 5
        }

        [Fact]
        public void EnumSourceListsDescriptionsOrNames()
        {
            var vm = new QComboBoxViewModel();
            vm.SetComboBoxDataContext<Unit>();

            Assert.Equal(new[] { "decibel-milliwatts", "mW" }, new[] { vm.QComboBoxItems[0].DisplayMember, vm.QComboBoxItems[1].DisplayMember });
            Assert.Equal(5, vm.QComboBoxItems[1].ValueMember);
            Assert.Throws<ArgumentException>(() => vm.SetComboBoxDataContext<string>());
            Assert.Empty(vm.QComboBoxItems);
        }

        [Theory]
        [InlineData("Volts", "Volts")]
        [InlineData("", "7")]
        [InlineData(null, "7")]
        public void AddedItemShowsItsDescriptionOrItsNumber(string description, string shown)
        {
            var vm = new QComboBoxViewModel();
            vm.AddItem(7, description);
            vm.ItemSelected = vm.QComboBoxItems[0];

            Assert.Equal(shown, vm.GetSelectedItemName());
        }

        [Fact]
        public void DictionarySourceTurnsValuesIntoNumbersAndClearingDropsTheSelection()
        {
            var vm = new QComboBoxViewModel();
            vm.SetComboBoxDataContext(new Dictionary<string, int> { { "mm", 1 }, { "cm", 10 } });
            vm.ItemSelected = vm.QComboBoxItems[1];
            vm.IndexSelected = 1;
            vm.ValueSelected = "cm";

            Assert.Equal(10.0, vm.QComboBoxItems[1].ValueMember);
            vm.ClearComboBoxSelection();
            Assert.Equal(string.Empty, vm.GetSelectedItemName());
            Assert.Equal(-1, vm.IndexSelected);
            Assert.Null(vm.ToString());
        }
    }
}
