/*
 * Defines the object graph that XmlSerializer maps to and from a preset document: a Preset root
 * carrying a list of variation configs, one parameter block per variation type, version numbers
 * and a name. Fields marked XmlAttribute become attributes of their element, while unmarked public
 * fields become nested child elements named after the field. Every type is a plain data holder
 * with no logic, and its shape fixes the XML layout, so renaming a field or the Preset class
 * changes the names that saved presets must match.
 */
namespace Patmulgen.Model
{
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Preset
    {
        public VariationConfigs VariationConfigs;

        public VariationTypeSettings VariationTypeSettings;

        public VersionInfo VersionInfo;

        /// <summary>
        /// Stored as an attribute of the root Preset element rather than as a child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PresetName;
    }

    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class VariationConfigs
    {
        /// <summary>
        /// The named XmlElement makes each array item a VariationConfig element placed directly
        /// under VariationConfigs, with no extra wrapper element for the array.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VariationConfig")]
        public VariationConfig[] VariationConfig;
    }

    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class VariationConfig
    {
        /// <summary>
        /// Unmarked, so it is written as a nested ChannelConfig element that holds the enable flags
        /// as attributes.
        /// </summary>
        public ChannelConfig ChannelConfig;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public VariationConfigVariationType VariationType;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NumberOfSlices;
    }

    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ChannelConfig
    {
        /// <summary>
        /// There are five fixed flags, one per channel, and an attribute missing from the XML
        /// leaves its flag false after loading.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Channel1Enabled;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Channel2Enabled;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Channel3Enabled;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Channel4Enabled;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Channel5Enabled;
    }

    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class VersionInfo
    {
        /// <summary>
        /// The four version parts are separate attributes, and any that are absent load as zero.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute]
        public int Major;

        [System.Xml.Serialization.XmlAttributeAttribute]
        public int Minor;

        [System.Xml.Serialization.XmlAttributeAttribute]
        public int Build;

        [System.Xml.Serialization.XmlAttributeAttribute]
        public int Revision;
    }

    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class SlowDownSlicesParameters
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SlowDownProbability;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SlowDownBy;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool EnableTapeStop;
    }

    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class RandomBreaksParameters
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SilenceProbability;
    }

    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class SliceOrderRandiomizerParameters
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RandomizationProbability;
    }

    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class RepeaterParameters
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NumberOfRepeats;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RepeatProbability;
    }

    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class VariationTypeSettings
    {
        /// <summary>
        /// One parameter block per variation type, and any block missing from the XML stays null
        /// after loading.
        /// </summary>
        public RepeaterParameters RepeaterParameters;
        
        public SliceOrderRandiomizerParameters SliceOrderRandiomizerParameters;
        
        public RandomBreaksParameters RandomBreaksParameters;
        
        public SlowDownSlicesParameters SlowDownSlicesParameters;
    }
}
