/*
 * Lets the user pick an NV item from a list and add it to an NV file node. The list is filled
 * asynchronously. The instance subscribes to NVLoading messages on the platform configuration
 * message bus and then asks the node for the items to add. When a message with loaded items
 * arrives, it appends them on the UI thread and unsubscribes.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.NVFileNode;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationMessages;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.Messages;
using System.Windows;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.SecondaryToolBars
{
    public class NvItemAddToolBarVM : SecondaryToolBarVM, ISubscriber<NVLoading>
    {
        NVFileNodeVM _nvFileVM;

        /// <summary>
        /// Subscribes before the public constructor calls GetNvItemsToAdd, so any NVLoading message
        /// that follows that call already has a receiver.
        /// </summary>
        NvItemAddToolBarVM()
        {
            nvItems = new ObservableCollection<object>();
            PlatformConfigurationMessageBusFactory.PlatformConfigurationMessageBus.SubscribeMessages(this);
        }

        public NvItemAddToolBarVM(NVFileNodeVM nvFileNodeVM) : this()
        {
            _nvFileVM = nvFileNodeVM;
            _nvFileVM.GetNvItemsToAdd();
        }

        ObservableCollection<object> nvItems;
        public ObservableCollection<object> NvItems
        {
            get { return nvItems; }
            set
            {
                nvItems = value;
                OnPropertyChanged("NvItems");
            }
        }

        object selectedNvItem;
        public object SelectedNvItem
        {
            get { return selectedNvItem; }
            set
            {
                selectedNvItem = value;
                OnPropertyChanged("SelectedItem");
            }
        }

        RelayCommand add;
        public ICommand Add
        {
            get
            {
                if (add == null)
                {
                    add = new RelayCommand(parameter => OnAdd());
                }
                return add;
            }
        }

        /// <summary>
        /// Passes whatever SelectedNvItem holds to the node, including null when nothing has been
        /// chosen.
        /// </summary>
        void OnAdd()
        {
            _nvFileVM.AddNvItem(SelectedNvItem);
        }

        public void OnMessage(NVLoading message)
        {
            // A message without items is ignored and the subscription is kept, so a later message
            // can still fill the list.
            if (message.LoadedItems == null)
                return;

            // BeginInvoke queues the work on the UI dispatcher without waiting, because the bound
            // ObservableCollection must be changed on the thread that owns it. Unsubscribing
            // inside the same callback means only the first message with items fills the list.
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                // update combobox list only
                foreach (var item in message.LoadedItems)
                {
                    NvItems.Add(item);
                }

                PlatformConfigurationMessageBusFactory.PlatformConfigurationMessageBus.UnsubscribeMessages(this);
            }));
        }
    }
}
