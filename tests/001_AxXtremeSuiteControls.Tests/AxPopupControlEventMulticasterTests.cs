using AxXtremeSuiteControls;
using Xunit;

namespace AxXtremeSuiteControls.Tests
{
    public class AxPopupControlEventMulticasterTests
    {
        private class Item : XtremeSuiteControls.PopupControlItem { }

        [Fact]
        public void PopupEventsReachTheHostControlAsSender()
        {
            AxPopupControl host = new AxPopupControl();
            object clickSender = null, stateSender = null;
            XtremeSuiteControls.PopupControlItem clicked = null;
            host.ItemClick += (s, e) => { clickSender = s; clicked = e.item; };
            host.StateChanged += (s, e) => stateSender = s;

            var sink = new AxPopupControlEventMulticaster(host);
            Item item = new Item();
            sink.ItemClick(item);
            sink.StateChanged();

            Assert.Same(host, clickSender);
            Assert.Same(item, clicked);
            Assert.Same(host, stateSender);
        }
    }
}
