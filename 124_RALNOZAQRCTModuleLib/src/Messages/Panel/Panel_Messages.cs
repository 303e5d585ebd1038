/*
 * Defines typed panel messages that derive from PanelMessages: a two-string WiGig status, a chip
 * selection change, and a download-complete notice.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using static RALNOZA.QRCT.ModuleLib.Constants.ChipSelection;
using RALNOZA.QRCT.ModuleLib.Module;

namespace RALNOZA.QRCT.ModuleLib.Messages.Panel
{
    public class WigigStatusInfo : PanelMessages
    {
        /// <summary>
        /// The two values are kept in the order given.
        /// </summary>
        public WigigStatusInfo(string param1, string param2)
        {
            Param1 = param1;
            Param2 = param2;
        }
        public string Param1 { get; private set; }
        public string Param2 { get; private set; }
    }
    public class MessageChipSelectionChanged : PanelMessages
    {
        public MessageChipSelectionChanged(ApplicationConstants.QRCTTargetType? target, Category category, QRCTChipType chipType)
        {
            Target = target;
            Category = category;
            ChipType = chipType;
        }
        /// <summary>
        /// Each single-argument overload sets one field and leaves the other two null. The first
        /// overload turns a non-nullable target into a nullable one.
        /// </summary>
        public MessageChipSelectionChanged(ApplicationConstants.QRCTTargetType target) : this(target, null, null) { }
        public MessageChipSelectionChanged(Category category) : this(null, category, null) { }
        public MessageChipSelectionChanged(QRCTChipType chipType) : this(null, null, chipType) { }

        public ApplicationConstants.QRCTTargetType? Target { get; }
        public Category Category { get; }
        public QRCTChipType ChipType { get; }
    }

    public class PanelMessages
    {
        /// <summary>The message a panel gets when a download has finished.</summary>
        public class DOWNLOAD_COMPLETE : PanelMessages { }

        public PanelMessages()
        {

        }
    }
}
