/*
 * Defines fixed catalogs of modem and WLAN chips, the chip families they belong to, and one query
 * that finds chips by family. Each chip is a static instance that carries a list of target types
 * and a dictionary from family to a list of software build types. Every build list created here is
 * empty, so in practice only the family keys carry information. Chips refer to the static family
 * instances as dictionary keys. GetChipsForChipFamilies gathers chip instances through
 * EnumerationClass.GetAll and keeps each one whose dictionary has one of the requested families as
 * a key.
 */
using System.Collections.Generic;
using System.Linq;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Utilities;

namespace RALNOZA.QRCT.ModuleLib.Constants
{
    /// <summary>
    /// Holds no state of its own. It groups the nested enumeration-style types and the family
    /// lookup, so callers write ChipSelection.QRCTModemChipType.MDM9650 and similar.
    /// </summary>
    public class ChipSelection
    {
        /// <summary>
        /// Base for the modem and WLAN family catalogs. Both constructors are protected, so new
        /// family values can only be created inside the type hierarchy. That keeps the set of
        /// families limited to the static fields declared in subclasses.
        /// </summary>
        public class QRCTChipFamilyType : EnumerationClass
        {
            /// <summary>
            /// Passes nothing to EnumerationClass, so the instance gets whatever defaults that
            /// base's parameterless constructor gives.
            /// </summary>
            protected QRCTChipFamilyType()
            {
            }

            /// <summary>
            /// The value and display name go straight to EnumerationClass. Any comparison or lookup
            /// by value or name is handled there, not in this type.
            /// </summary>
            protected QRCTChipFamilyType(int value, string displayName) : base(value, displayName)
            {
            }
        }

        /// <summary>
        /// Base for software build values used in the chip-to-family mapping. No instances of it or
        /// its subclasses are declared here, so every mapping list starts out empty.
        /// </summary>
        public class QRCTSoftwareBuildType : EnumerationClass
        {
            /// <summary>
            /// Unlike the family base, this constructor is public, so any code can create a build
            /// value with default EnumerationClass state.
            /// </summary>
            public QRCTSoftwareBuildType()
            {
            }

            /// <summary>
            /// Subclasses use this to pass a numbered, named build value up to EnumerationClass.
            /// </summary>
            protected QRCTSoftwareBuildType(int value, string displayName) : base(value, displayName)
            {
            }
        }

        /// <summary>
        /// Base for every chip entry. It adds the target-type list and the family mapping to the
        /// value and display name held by EnumerationClass. GetChipsForChipFamilies filters only on
        /// the mapping's keys; it never reads the target list.
        /// </summary>
        public class QRCTChipType : EnumerationClass
        {
            /// <summary>
            /// The list holds every QRCTTargetType value that EnumHelper.GetValues returns. This
            /// entry uses the three-argument constructor, so its mapping remains the empty
            /// dictionary from the field initializer. As a result, GetChipsForChipFamilies never
            /// returns it for any family list.
            /// </summary>
            public static readonly QRCTChipType ALL_CHIPSETS = new QRCTChipType(0, "ALL_CHIPSETS",
                new List<ApplicationConstants.QRCTTargetType>(EnumHelper.GetValues<ApplicationConstants.QRCTTargetType>()));

            /// <summary>
            /// Set only by the value-carrying constructors. Instances built with a parameterless
            /// constructor leave it null, so readers must handle null. The readonly modifier fixes
            /// only the reference; adding to or removing from the list changes the shared static
            /// instance for every user.
            /// </summary>
            public readonly List<ApplicationConstants.QRCTTargetType> _qrctTargetTypes;
            /// <summary>
            /// The field initializer supplies an empty dictionary, so constructors that do not pass
            /// a mapping still leave a non-null, empty one. The four-argument constructor replaces
            /// it with whatever the caller passes, which may be null. That is why the family filter
            /// checks for null before calling Any.
            /// </summary>
            public readonly Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>> _chipFamilySoftwareBuildMapping = new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>();

            /// <summary>
            /// Leaves _qrctTargetTypes null and the mapping as the empty initializer dictionary, so
            /// an instance made this way never matches any family.
            /// </summary>
            public QRCTChipType()
            {
            }

            /// <summary>
            /// Used for entries that belong to no family, such as ALL_CHIPSETS. The mapping stays
            /// empty.
            /// </summary>
            protected QRCTChipType(int value, string displayName, List<ApplicationConstants.QRCTTargetType> qrctTargetTypes) : base(value, displayName)
            {
                // Stores the caller's list reference as it is, so later changes made through
                // either reference are seen by both.
                this._qrctTargetTypes = qrctTargetTypes;
            }

            /// <summary>
            /// Used by every modem and WLAN chip entry. The field initializer runs before this
            /// body, and its empty dictionary is then replaced.
            /// </summary>
            protected QRCTChipType(int value, string displayName, Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>> chipFamilySoftwareBuildMapping, List<ApplicationConstants.QRCTTargetType> qrctTargetTypes) : base(value, displayName)
            {
                // Both assignments keep the caller's references instead of copies. The
                // dictionaries and lists built inline in the static fields below therefore belong
                // to the chip instance from then on.
                this._qrctTargetTypes = qrctTargetTypes;
                // Overwrites the initializer dictionary. Passing null here leaves a null mapping,
                // which GetChipsForChipFamilies filters out.
                this._chipFamilySoftwareBuildMapping = chipFamilySoftwareBuildMapping;
            }
        }

        /// <summary>
        /// The fixed set of modem families. Chip entries use its static instances as mapping keys.
        /// Its values run 0 to 10 with no gaps or repeats inside this class.
        /// </summary>
        public class QRCTModemFamilyType : QRCTChipFamilyType
        {
            /// <summary>
            /// Protected, so outside code cannot add families. Only the static fields below exist
            /// as modem families.
            /// </summary>
            protected QRCTModemFamilyType()
            {
            }

            /// <summary>
            /// Forwards the value and display name to QRCTChipFamilyType and adds nothing of its
            /// own.
            /// </summary>
            protected QRCTModemFamilyType(int value, string displayName) : base(value, displayName)
            {
            }

        	/// <summary>
        	/// The field identifiers are short, while the display strings passed to the base are
        	/// longer. Code that compares by display name must use the string, not the field
        	/// identifier.
        	/// </summary>
        	public static readonly QRCTModemFamilyType DPM = new QRCTModemFamilyType(0, "DPM");

            public static readonly QRCTModemFamilyType BO = new QRCTModemFamilyType(1, "BOLT");

            public static readonly QRCTModemFamilyType TH = new QRCTModemFamilyType(2, "THOR");

            public static readonly QRCTModemFamilyType JO = new QRCTModemFamilyType(3, "JOLOKIA");

            public static readonly QRCTModemFamilyType TA = new QRCTModemFamilyType(4, "TABASCO");
		
			public static readonly QRCTModemFamilyType AT = new QRCTModemFamilyType(5, "ATLAS");
			
			/// <summary>
			/// Only SDX50 maps to this family in the chip list below.
			/// </summary>
			public static readonly QRCTModemFamilyType CE = new QRCTModemFamilyType(6, "CERBERUS");
		
			public static readonly QRCTModemFamilyType HE = new QRCTModemFamilyType(7, "HERCULES");
            
            public static readonly QRCTModemFamilyType CT = new QRCTModemFamilyType(8, "CHILTEPIN");	
            
            public static readonly QRCTModemFamilyType HI = new QRCTModemFamilyType(9, "HIMALAYA");	

            /// <summary>
            /// No modem chip entry below uses this family as a key, so filtering by it alone
            /// returns no modem chips.
            /// </summary>
            public static readonly QRCTModemFamilyType HA = new QRCTModemFamilyType(10, "HABANERO");	
        }

        /// <summary>
        /// Declares no static values, so no modem build value exists for a chip mapping to list.
        /// </summary>
        public class QRCTModemSoftwareBuildType : QRCTSoftwareBuildType
        {
            /// <summary>
            /// Protected, so modem build values could only be created inside this type hierarchy.
            /// </summary>
            protected QRCTModemSoftwareBuildType()
            {
            }

            /// <summary>
            /// Forwards the value and display name to QRCTSoftwareBuildType.
            /// </summary>
            protected QRCTModemSoftwareBuildType(int value, string displayName) : base(value, displayName)
            {
            }
        }

        /// <summary>
        /// Modem chips each map to exactly one modem family, with an empty build list, and each
        /// targets only MSM_MDM. Values run from 0 to 44, and the declarations are not in value
        /// order.
        /// </summary>
        public class QRCTModemChipType : QRCTChipType
        {
            /// <summary>
            /// Public, so a caller can create a modem chip with a null target list and an empty
            /// mapping. An instance made this way is never matched by family.
            /// </summary>
            public QRCTModemChipType()
            {
            }

            /// <summary>
            /// Passes a ready-made target list with no family mapping, so a chip built this way is
            /// never returned by GetChipsForChipFamilies.
            /// </summary>
            protected QRCTModemChipType(int value, string displayName, List<ApplicationConstants.QRCTTargetType> qrctTargetTypes) : base(value, displayName, qrctTargetTypes)
            {
            }

            /// <summary>
            /// Takes a single target type and wraps it in a new one-element list. Each modem chip
            /// built this way therefore has exactly one target, and its list is separate from every
            /// other chip's.
            /// </summary>
            protected QRCTModemChipType(int value, string displayName, Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>> chipFamilySoftwareBuildMapping, ApplicationConstants.QRCTTargetType qrctTargetType) : base(value, displayName, chipFamilySoftwareBuildMapping, new List<ApplicationConstants.QRCTTargetType>{qrctTargetType})
            {
            }

            /// <summary>
            /// The dictionary key is the static family instance. GetChipsForChipFamilies matches
            /// chips by testing these keys with List.Contains against the requested families.
            /// </summary>
            public static readonly QRCTModemChipType MDM9205 = new QRCTModemChipType(0, "MDM9205",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.CT,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MDM9206 = new QRCTModemChipType(1, "MDM9206",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.JO,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MDM9607 = new QRCTModemChipType(2, "MDM9607",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.JO,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MDM9650 = new QRCTModemChipType(3, "MDM9650",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.AT,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MDM9655 = new QRCTModemChipType(4, "MDM9655",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.AT,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MSM8905 = new QRCTModemChipType(5, "MSM8905",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.JO,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MSM8909 = new QRCTModemChipType(6, "MSM8909",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.JO,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MSM8917 = new QRCTModemChipType(7, "MSM8917",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.JO,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MSM8920 = new QRCTModemChipType(8, "MSM8920",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.TA,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MSM8937 = new QRCTModemChipType(9, "MSM8937",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.JO,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MSM8940 = new QRCTModemChipType(10, "MSM8940",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.TA,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MSM8952 = new QRCTModemChipType(11, "MSM8952",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.TA,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MSM8953 = new QRCTModemChipType(12, "MSM8953",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.TA,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MSM8976 = new QRCTModemChipType(13, "MSM8976",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.TA,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);
			
			public static readonly QRCTModemChipType MSM8998 = new QRCTModemChipType(14, "MSM8998",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.AT,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);
			
			/// <summary>
			/// The display string names two parts joined by a slash. Lookups by display name must
			/// use that whole string.
			/// </summary>
			public static readonly QRCTModemChipType SDM1000 = new QRCTModemChipType(15, "SDM1000/SC8180",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.HE,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType SDM439 = new QRCTModemChipType(17, "SDM439",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.JO,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType SDM450 = new QRCTModemChipType(18, "SDM450",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.TA,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType SDM630 = new QRCTModemChipType(19, "SDM630",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.AT,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType SDM632 = new QRCTModemChipType(20, "SDM632",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.TA,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType SDM636 = new QRCTModemChipType(19, "SDM636",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.AT,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType SDM660 = new QRCTModemChipType(21, "SDM660",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.AT,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType SDM670 = new QRCTModemChipType(22, "SDM670",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.AT,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType SDM845 = new QRCTModemChipType(23, "SDM845",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.AT,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            /// <summary>
            /// This entry and SDM1000 and SDX24 share the HE family, so a filter on HE returns all
            /// three.
            /// </summary>
            public static readonly QRCTModemChipType SDM855 = new QRCTModemChipType(24, "SDM855/SM8150",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.HE,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType SDX24 = new QRCTModemChipType(27, "SDX24",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.HE,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType SDX50 = new QRCTModemChipType(28, "SDX50",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.CE,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            /// <summary>
            /// Tracing a family filter: if GetAll&lt;QRCTModemChipType&gt; yields the instances
            /// declared here, a request for HI alone keeps this entry, SAIPAN, SM8250_SDX55,
            /// LAHAINA and MAKENA. That is five chips.
            /// </summary>
            public static readonly QRCTModemChipType SDX55 = new QRCTModemChipType(29, "SDX55",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.HI,new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);
                     
            /// <summary>
            /// Entries from here to the end of the class are declared after lower-numbered ones.
            /// Value order and declaration order are not the same.
            /// </summary>
            public static readonly QRCTModemChipType MDM9640 = new QRCTModemChipType(30, "MDM9640",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.TH, new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MSM8916 = new QRCTModemChipType(31, "MSM8916",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.DPM, new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MSM8936 = new QRCTModemChipType(32, "MSM8936",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.DPM, new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MSM8939 = new QRCTModemChipType(33, "MSM8939",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.DPM, new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MSM8992 = new QRCTModemChipType(34, "MSM8992",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.BO, new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MSM8994 = new QRCTModemChipType(35, "MSM8994",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.BO, new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MSM8996 = new QRCTModemChipType(36, "MSM8996",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.TH, new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType SDM710 = new QRCTModemChipType(37, "SDM710",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.AT, new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType SDM6150 = new QRCTModemChipType(38, "SDM6150",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.AT, new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType SAIPAN = new QRCTModemChipType(39, "SAIPAN",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.HI, new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType SM8250_SDX55 = new QRCTModemChipType(40, "SM8250_SDX55",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.HI, new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType RENNELL = new QRCTModemChipType(41, "RENNELL",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.AT, new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            /// <summary>
            /// The display string differs from the field identifier. It adds a parenthesised part,
            /// which matters to any code that looks chips up by display name.
            /// </summary>
            public static readonly QRCTModemChipType LAHAINA = new QRCTModemChipType(42, "LAHAINA(SM8350)",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.HI, new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            public static readonly QRCTModemChipType MAKENA = new QRCTModemChipType(43, "MAKENA(SC8280X)",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.HI, new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);

            /// <summary>
            /// One of several TA-family modem chips. A TA filter also returns MSM8920, MSM8940,
            /// MSM8952, MSM8953, MSM8976, SDM450 and SDM632.
            /// </summary>
            public static readonly QRCTModemChipType KAMORTA_AGATTI = new QRCTModemChipType(44, "KAMORTA/AGATTI",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>()
                {
                    {QRCTModemFamilyType.TA, new List<QRCTSoftwareBuildType>()},
                },
                     ApplicationConstants.QRCTTargetType.MSM_MDM);
        }

        /// <summary>
        /// The WLAN family set is made of three values that group WLAN chips. Its values restart at
        /// 0, so the number alone does not tell a WLAN family from a modem family.
        /// </summary>
        public class QRCTWLANFamilyType : QRCTChipFamilyType
        {
            /// <summary>
            /// Protected, so only the three static fields below exist as WLAN families.
            /// </summary>
            protected QRCTWLANFamilyType()
            {
            }

            /// <summary>
            /// Forwards the value and display name to QRCTChipFamilyType.
            /// </summary>
            protected QRCTWLANFamilyType(int value, string displayName) : base(value, displayName)
            {
            }

            /// <summary>
            /// The key for the largest group of WLAN chips below. These are the entries from QC9900
            /// through QCA4020, fourteen in total.
            /// </summary>
            public static readonly QRCTWLANFamilyType MANUAL_SELECT_CHIP = new QRCTWLANFamilyType(0, "MANUAL_SELECT_CHIP");

            /// <summary>
            /// WCN39XX, IPQ807X and QC6390 map to this family.
            /// </summary>
            public static readonly QRCTWLANFamilyType AUTO_DETECT_CHIP = new QRCTWLANFamilyType(1, "AUTO_DETECT_CHIP");

            /// <summary>
            /// AR6003, AR6004 and AR6005 map to this family.
            /// </summary>
            public static readonly QRCTWLANFamilyType LEGACY_CHIP = new QRCTWLANFamilyType(2, "LEGACY_CHIP");
        }

        /// <summary>
        /// Declares no static values, so WLAN chip mappings have no builds to list.
        /// </summary>
        public class QRCTWLANSoftwareBuildType : QRCTSoftwareBuildType
        {
            /// <summary>
            /// Protected, so WLAN build values could only be created inside this type hierarchy.
            /// </summary>
            protected QRCTWLANSoftwareBuildType()
            {
            }

            /// <summary>
            /// Forwards the value and display name to QRCTSoftwareBuildType.
            /// </summary>
            protected QRCTWLANSoftwareBuildType(int value, string displayName) : base(value, displayName)
            {
            }
        }

        /// <summary>
        /// Each WLAN chip targets both MSM_MDM and AP_STATION_or_PCIe. Most map to exactly one WLAN
        /// family with an empty build list. Values run 0 to 20 in declaration order.
        /// </summary>
        public class QRCTWLANChipType : QRCTChipType
        {
            /// <summary>
            /// Public, and leaves the target list null and the mapping empty, like the other
            /// parameterless chip constructors.
            /// </summary>
            public QRCTWLANChipType()
            {
            }

            /// <summary>
            /// Creates a WLAN chip with targets but no family mapping. Such a chip is never
            /// returned by a family filter.
            /// </summary>
            protected QRCTWLANChipType(int value, string displayName, List<ApplicationConstants.QRCTTargetType> qrctTargetTypes) : base(value, displayName, qrctTargetTypes)
            {
            }

            /// <summary>
            /// Unlike the modem version, this takes a full target list. That lets each WLAN chip
            /// list two targets. Every entry below builds its own new list.
            /// </summary>
            protected QRCTWLANChipType(int value, string displayName, Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>> chipFamilySoftwareBuildMapping, List<ApplicationConstants.QRCTTargetType> qrctTargetTypes) : base(value, displayName, chipFamilySoftwareBuildMapping, qrctTargetTypes)
            {
            }

            /// <summary>
            /// The dictionary key is the shared static family instance. This chip is returned
            /// whenever MANUAL_SELECT_CHIP is among the requested families.
            /// </summary>
            public static readonly QRCTWLANChipType QC9900 = new QRCTWLANChipType(0, "QC9900",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.MANUAL_SELECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            public static readonly QRCTWLANChipType QC6174 = new QRCTWLANChipType(1, "QC6174",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.MANUAL_SELECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            public static readonly QRCTWLANChipType QC9800 = new QRCTWLANChipType(2, "QC9800",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.MANUAL_SELECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe });

            public static readonly QRCTWLANChipType QC9984 = new QRCTWLANChipType(3, "QC9984",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.MANUAL_SELECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            public static readonly QRCTWLANChipType QC9886 = new QRCTWLANChipType(4, "QC9886",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.MANUAL_SELECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            public static readonly QRCTWLANChipType IPQ4019 = new QRCTWLANChipType(5, "IPQ4019",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.MANUAL_SELECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            public static readonly QRCTWLANChipType AR9561 = new QRCTWLANChipType(6, "AR9561",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.MANUAL_SELECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            public static readonly QRCTWLANChipType AR9531 = new QRCTWLANChipType(7, "AR9531",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.MANUAL_SELECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            public static readonly QRCTWLANChipType AR9551 = new QRCTWLANChipType(8, "AR9551",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.MANUAL_SELECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            public static readonly QRCTWLANChipType AR6006 = new QRCTWLANChipType(9, "AR6006",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.MANUAL_SELECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            public static readonly QRCTWLANChipType AR9300 = new QRCTWLANChipType(10, "AR9300",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.MANUAL_SELECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            public static readonly QRCTWLANChipType AR9287 = new QRCTWLANChipType(11, "AR9287",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.MANUAL_SELECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            public static readonly QRCTWLANChipType QCN5500 = new QRCTWLANChipType(12, "QCN5500",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.MANUAL_SELECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            public static readonly QRCTWLANChipType QCA4020 = new QRCTWLANChipType(13, "QCA4020",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.MANUAL_SELECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            /// <summary>
            /// The first WLAN entry keyed by AUTO_DETECT_CHIP. Filtering by that family alone
            /// returns this entry, IPQ807X and QC6390.
            /// </summary>
            public static readonly QRCTWLANChipType WCN39XX = new QRCTWLANChipType(14, "WCN39XX",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.AUTO_DETECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            public static readonly QRCTWLANChipType IPQ807X = new QRCTWLANChipType(15, "IPQ807X",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.AUTO_DETECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            /// <summary>
            /// The first of three entries keyed by LEGACY_CHIP. Only these three have that key.
            /// </summary>
            public static readonly QRCTWLANChipType AR6003 = new QRCTWLANChipType(16, "AR6003",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.LEGACY_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            public static readonly QRCTWLANChipType AR6004 = new QRCTWLANChipType(17, "AR6004",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.LEGACY_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            public static readonly QRCTWLANChipType AR6005 = new QRCTWLANChipType(18, "AR6005",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.LEGACY_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});

            /// <summary>
            /// The mapping is an empty dictionary. Any returns false for every family list, so
            /// GetChipsForChipFamilies never returns this chip. It can only be reached by direct
            /// reference or through GetAll.
            /// </summary>
            public static readonly QRCTWLANChipType WCN36XX = new QRCTWLANChipType(19, "WCN36XX",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                }, new List<ApplicationConstants.QRCTTargetType> { ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe });

			/// <summary>
			/// Added after WCN36XX with value 20. It joins the AUTO_DETECT_CHIP group rather than
			/// the empty-mapping case above.
			/// </summary>
			public static readonly QRCTWLANChipType QC6390 = new QRCTWLANChipType(20, "QC6390",
                new Dictionary<QRCTChipFamilyType, List<QRCTSoftwareBuildType>>
                {
                    {QRCTWLANFamilyType.AUTO_DETECT_CHIP, new List<QRCTSoftwareBuildType>()}
                },
                new List<ApplicationConstants.QRCTTargetType>{ ApplicationConstants.QRCTTargetType.MSM_MDM, ApplicationConstants.QRCTTargetType.AP_STATION_or_PCIe});
        }

        /// <summary>
        /// Returns a new list of chips whose mapping contains at least one of the given families as
        /// a key. The build lists under that key are ignored, even when they are empty. A null
        /// argument gives an empty list, and so does an empty list, because Contains never matches.
        /// Chip order follows the three GetAll calls, then the order each one returns.
        /// </summary>
        public static List<QRCTChipType> GetChipsForChipFamilies(List<QRCTChipFamilyType> qrctChipFamilyTypes )
        {
            // Starts empty, so the null-argument path returns an empty list instead of null.
            // Callers can iterate the result without a null check.
            List<QRCTChipType> result = new List<QRCTChipType>();
            // A null argument skips the gathering and the filter completely, so it never reaches
            // Contains.
            if (qrctChipFamilyTypes != null)
            {
                // The three calls gather QRCTChipType, modem and WLAN entries through
                // EnumerationClass.GetAll. Nothing removes repeats, so a chip returned by more
                // than one call appears once for each call. ALL_CHIPSETS, if yielded, is dropped
                // by the filter because its mapping is empty.
                result.AddRange(ChipSelection.QRCTChipType.GetAll<ChipSelection.QRCTChipType>());
                // Adds the modem chips so modem families in the request can match.
                result.AddRange(ChipSelection.QRCTChipType.GetAll<ChipSelection.QRCTModemChipType>());
                // Adds the WLAN chips so WLAN families in the request can match. A request can mix
                // modem and WLAN families, and matches of either kind are kept.
                result.AddRange(ChipSelection.QRCTChipType.GetAll<ChipSelection.QRCTWLANChipType>());
                // Keeps a chip only if its mapping is non-null and has a key that the request
                // contains. Contains compares by the families' Equals. Example: a request of [AT]
                // keeps the nine AT modem chips, MDM9650 through RENNELL, and no WLAN chips.
                result = result.Where(chipType => chipType._chipFamilySoftwareBuildMapping != null
                && chipType._chipFamilySoftwareBuildMapping.Any(x => qrctChipFamilyTypes.Contains(x.Key))).ToList();
            }
            // The list is new on each call, so callers may change it without affecting the
            // catalog. The chip instances inside it are the shared static ones.
            return result;
        }
    }
}
