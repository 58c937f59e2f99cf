/*
 * Maps a flat record of string values to XML child elements for XmlSerializer, with one element
 * per property and each element named exactly like its property. The class is abstract, so it is
 * never serialized on its own. A concrete derived type inherits every property; the serializer
 * fills them when it reads that type's XML and writes them out when it writes it. There are no
 * methods, constructors or shared state, so nothing here validates, converts or links one value to
 * another, and each value travels as raw text. The properties come in numbered runs that share a
 * prefix, followed by fifteen unnumbered Hide properties at the end.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Renvenor.Entrapass.SmartService.Entities
{
    /// <summary>
    /// Because the class is abstract, XmlSerializer cannot create it and has to be built for a
    /// concrete derived type. That type treats these inherited properties as its own members. There
    /// is no constructor, so every property starts as null until the reader finds its element. A
    /// derived class that maps another member to one of the element names below makes the
    /// serializer fail when it is built, because two members would claim the same name in one
    /// scope.
    /// </summary>
    public abstract class AccountDTOFieldsBase
    {
        /// <summary>
        /// Unqualified form means the element carries no namespace, so on read it is matched by its
        /// exact, case-sensitive local name alone. On write, a null value leaves the element out
        /// entirely. On read, a missing element leaves the property null, while an empty
        /// AccountInfo1 element yields an empty string. Callers can therefore tell "not sent"
        /// (null) from "sent blank" (""). Every property below uses the same attribute shape, so
        /// the same holds for all of them.
        /// </summary>
        [XmlElement(ElementName = "AccountInfo1", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo1 { get; set; }

        /// <summary>
        /// ElementName repeats the property name here and in every other attribute in this class,
        /// so the XML name is fixed by the attribute, not by the property. Renaming the C# property
        /// alone leaves the wire format unchanged. Editing ElementName changes what is read and
        /// written, and XML produced under the old name would then no longer fill this property.
        /// </summary>
        [XmlElement(ElementName = "AccountInfo2", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo2 { get; set; }

        [XmlElement(ElementName = "AccountInfo3", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo3 { get; set; }

        /// <summary>
        /// No attribute sets Order, so the reader accepts these elements in whatever order they
        /// arrive in the incoming XML. Moving declarations around therefore does not affect what
        /// can be read.
        /// </summary>
        [XmlElement(ElementName = "AccountInfo4", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo4 { get; set; }

        [XmlElement(ElementName = "AccountInfo5", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo5 { get; set; }

        [XmlElement(ElementName = "AccountInfo6", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo6 { get; set; }

        /// <summary>
        /// Values are taken as text, with no trimming, length check or parsing here. Whatever the
        /// element contains, after the reader's standard entity decoding (an escaped ampersand
        /// becomes a plain one), ends up in the property unchanged.
        /// </summary>
        [XmlElement(ElementName = "AccountInfo7", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo7 { get; set; }

        [XmlElement(ElementName = "AccountInfo8", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo8 { get; set; }

        [XmlElement(ElementName = "AccountInfo9", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo9 { get; set; }

        [XmlElement(ElementName = "AccountInfo10", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo10 { get; set; }

        [XmlElement(ElementName = "AccountInfo11", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo11 { get; set; }

        [XmlElement(ElementName = "AccountInfo12", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo12 { get; set; }

        /// <summary>
        /// An empty string is not the same as a cleared value. "" is written as an empty element,
        /// while null writes nothing, so a receiver sees the element present but blank in the first
        /// case and absent in the second.
        /// </summary>
        [XmlElement(ElementName = "AccountInfo13", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo13 { get; set; }

        [XmlElement(ElementName = "AccountInfo14", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo14 { get; set; }

        [XmlElement(ElementName = "AccountInfo15", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo15 { get; set; }

        [XmlElement(ElementName = "AccountInfo16", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo16 { get; set; }

        [XmlElement(ElementName = "AccountInfo17", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo17 { get; set; }

        [XmlElement(ElementName = "AccountInfo18", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo18 { get; set; }

        [XmlElement(ElementName = "AccountInfo19", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo19 { get; set; }

        /// <summary>
        /// AccountInfo stops at 20. The run is twenty separate properties, not an array, so there
        /// is no bound to raise. Supporting a 21st value means adding a property and its attribute.
        /// Until then, an AccountInfo21 element in incoming XML has no member to land in, so the
        /// reader skips it as unknown and sets nothing.
        /// </summary>
        [XmlElement(ElementName = "AccountInfo20", Form = XmlSchemaForm.Unqualified)]
        public string AccountInfo20 { get; set; }

        /// <summary>
        /// LabelCardInfo opens the first of four runs numbered 1 to 40; the others are
        /// MandatoryCardInfo, CardInfoType and HideCardInfo. Only the matching number suffix
        /// connects slot n across these four. Nothing in the class ties them together: each is an
        /// independent string, and setting one never touches another.
        /// </summary>
        [XmlElement(ElementName = "LabelCardInfo1", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo1 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo2", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo2 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo3", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo3 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo4", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo4 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo5", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo5 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo6", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo6 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo7", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo7 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo8", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo8 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo9", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo9 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo10", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo10 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo11", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo11 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo12", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo12 { get; set; }

        /// <summary>
        /// Code that picks a slot by number has to map the number to a property itself, for example
        /// through a switch or by building the element name. For n = 13 that name is
        /// "LabelCardInfo" + 13 = "LabelCardInfo13". Numbering starts at 1, so n = 0 and n = 41
        /// have no property in this run.
        /// </summary>
        [XmlElement(ElementName = "LabelCardInfo13", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo13 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo14", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo14 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo15", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo15 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo16", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo16 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo17", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo17 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo18", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo18 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo19", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo19 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo20", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo20 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo21", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo21 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo22", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo22 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo23", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo23 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo24", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo24 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo25", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo25 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo26", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo26 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo27", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo27 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo28", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo28 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo29", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo29 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo30", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo30 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo31", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo31 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo32", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo32 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo33", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo33 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo34", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo34 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo35", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo35 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo36", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo36 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo37", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo37 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo38", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo38 { get; set; }

        [XmlElement(ElementName = "LabelCardInfo39", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo39 { get; set; }

        /// <summary>
        /// This is the last LabelCardInfo slot. The run covers 1 to 40 with no gaps, so a count of
        /// 40 means exactly LabelCardInfo1 through LabelCardInfo40.
        /// </summary>
        [XmlElement(ElementName = "LabelCardInfo40", Form = XmlSchemaForm.Unqualified)]
        public string LabelCardInfo40 { get; set; }
        
        /// <summary>
        /// CardNumber has only five slots, 1 to 5, far fewer than the runs around it. Because it is
        /// held as a string, a value such as 000123 keeps its leading zeros. An integer type would
        /// drop them on read, turning 000123 into 123, and would write 123 back.
        /// </summary>
        [XmlElement(ElementName = "CardNumber1", Form = XmlSchemaForm.Unqualified)]
        public string CardNumber1 { get; set; }
        
        [XmlElement(ElementName = "CardNumber2", Form = XmlSchemaForm.Unqualified)]
        public string CardNumber2 { get; set; }
        
        [XmlElement(ElementName = "CardNumber3", Form = XmlSchemaForm.Unqualified)]
        public string CardNumber3 { get; set; }
        
        [XmlElement(ElementName = "CardNumber4", Form = XmlSchemaForm.Unqualified)]
        public string CardNumber4 { get; set; }
        
        [XmlElement(ElementName = "CardNumber5", Form = XmlSchemaForm.Unqualified)]
        public string CardNumber5 { get; set; }

        /// <summary>
        /// MandatoryCardInfo is a second 1 to 40 run. Its type is string, not bool, so the
        /// serializer does no boolean parsing. true, 1 or any other text is stored exactly as
        /// received, and callers comparing these values have to agree on the spelling, including
        /// case.
        /// </summary>
        [XmlElement(ElementName = "MandatoryCardInfo1", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo1 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo2", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo2 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo3", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo3 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo4", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo4 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo5", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo5 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo6", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo6 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo7", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo7 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo8", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo8 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo9", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo9 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo10", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo10 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo11", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo11 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo12", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo12 { get; set; }

        /// <summary>
        /// Since a string accepts any text, an unexpected value in these slots cannot make
        /// deserialization fail. A bool property, by contrast, would make XmlSerializer throw on a
        /// value such as yes.
        /// </summary>
        [XmlElement(ElementName = "MandatoryCardInfo13", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo13 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo14", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo14 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo15", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo15 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo16", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo16 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo17", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo17 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo18", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo18 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo19", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo19 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo20", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo20 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo21", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo21 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo22", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo22 { get; set; }

        /// <summary>
        /// Slots in a run do not have to be filled from 1 upward. MandatoryCardInfo25 can hold a
        /// value while every lower slot is null, and only the non-null slots appear in written XML.
        /// </summary>
        [XmlElement(ElementName = "MandatoryCardInfo23", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo23 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo24", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo24 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo25", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo25 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo26", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo26 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo27", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo27 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo28", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo28 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo29", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo29 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo30", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo30 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo31", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo31 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo32", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo32 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo33", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo33 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo34", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo34 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo35", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo35 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo36", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo36 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo37", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo37 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo38", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo38 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo39", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo39 { get; set; }

        [XmlElement(ElementName = "MandatoryCardInfo40", Form = XmlSchemaForm.Unqualified)]
        public string MandatoryCardInfo40 { get; set; }

        /// <summary>
        /// CardInfoType is the third 1 to 40 run. Because it is a string rather than an enum, an
        /// unexpected value deserializes without error, where an enum-typed property would make
        /// XmlSerializer throw. The text is written back exactly as it was read.
        /// </summary>
        [XmlElement(ElementName = "CardInfoType1", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType1 { get; set; }

        [XmlElement(ElementName = "CardInfoType2", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType2 { get; set; }

        [XmlElement(ElementName = "CardInfoType3", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType3 { get; set; }

        [XmlElement(ElementName = "CardInfoType4", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType4 { get; set; }

        [XmlElement(ElementName = "CardInfoType5", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType5 { get; set; }

        [XmlElement(ElementName = "CardInfoType6", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType6 { get; set; }

        [XmlElement(ElementName = "CardInfoType7", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType7 { get; set; }

        [XmlElement(ElementName = "CardInfoType8", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType8 { get; set; }

        [XmlElement(ElementName = "CardInfoType9", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType9 { get; set; }

        [XmlElement(ElementName = "CardInfoType10", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType10 { get; set; }

        [XmlElement(ElementName = "CardInfoType11", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType11 { get; set; }

        [XmlElement(ElementName = "CardInfoType12", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType12 { get; set; }

        [XmlElement(ElementName = "CardInfoType13", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType13 { get; set; }

        [XmlElement(ElementName = "CardInfoType14", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType14 { get; set; }

        [XmlElement(ElementName = "CardInfoType15", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType15 { get; set; }

        [XmlElement(ElementName = "CardInfoType16", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType16 { get; set; }

        [XmlElement(ElementName = "CardInfoType17", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType17 { get; set; }

        [XmlElement(ElementName = "CardInfoType18", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType18 { get; set; }

        [XmlElement(ElementName = "CardInfoType19", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType19 { get; set; }

        [XmlElement(ElementName = "CardInfoType20", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType20 { get; set; }

        [XmlElement(ElementName = "CardInfoType21", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType21 { get; set; }

        [XmlElement(ElementName = "CardInfoType22", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType22 { get; set; }

        [XmlElement(ElementName = "CardInfoType23", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType23 { get; set; }

        [XmlElement(ElementName = "CardInfoType24", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType24 { get; set; }

        [XmlElement(ElementName = "CardInfoType25", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType25 { get; set; }

        [XmlElement(ElementName = "CardInfoType26", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType26 { get; set; }

        [XmlElement(ElementName = "CardInfoType27", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType27 { get; set; }

        [XmlElement(ElementName = "CardInfoType28", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType28 { get; set; }

        [XmlElement(ElementName = "CardInfoType29", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType29 { get; set; }
		
		/// <summary>
		/// The run continues to CardInfoType40 with the same attribute shape. Each slot stands
		/// alone, so a CardInfoType value can be absent even when the LabelCardInfo or
		/// MandatoryCardInfo slot with the same number is set.
		/// </summary>
		[XmlElement(ElementName = "CardInfoType30", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType30 { get; set; }

        [XmlElement(ElementName = "CardInfoType31", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType31 { get; set; }

        [XmlElement(ElementName = "CardInfoType32", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType32 { get; set; }

        [XmlElement(ElementName = "CardInfoType33", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType33 { get; set; }

        [XmlElement(ElementName = "CardInfoType34", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType34 { get; set; }

        [XmlElement(ElementName = "CardInfoType35", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType35 { get; set; }

        [XmlElement(ElementName = "CardInfoType36", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType36 { get; set; }

        [XmlElement(ElementName = "CardInfoType37", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType37 { get; set; }

        [XmlElement(ElementName = "CardInfoType38", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType38 { get; set; }

        [XmlElement(ElementName = "CardInfoType39", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType39 { get; set; }

        [XmlElement(ElementName = "CardInfoType40", Form = XmlSchemaForm.Unqualified)]
        public string CardInfoType40 { get; set; }

        /// <summary>
        /// ClusterInfo is another 20-slot run, 1 to 20, like AccountInfo and SiteInfo. Slots 21 to
        /// 40, which exist in the 40-slot runs, have no counterpart here.
        /// </summary>
        [XmlElement(ElementName = "ClusterInfo1", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo1 { get; set; }

        [XmlElement(ElementName = "ClusterInfo2", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo2 { get; set; }

        [XmlElement(ElementName = "ClusterInfo3", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo3 { get; set; }

        [XmlElement(ElementName = "ClusterInfo4", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo4 { get; set; }

        [XmlElement(ElementName = "ClusterInfo5", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo5 { get; set; }

        [XmlElement(ElementName = "ClusterInfo6", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo6 { get; set; }

        [XmlElement(ElementName = "ClusterInfo7", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo7 { get; set; }

        [XmlElement(ElementName = "ClusterInfo8", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo8 { get; set; }

        [XmlElement(ElementName = "ClusterInfo9", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo9 { get; set; }

        [XmlElement(ElementName = "ClusterInfo10", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo10 { get; set; }

        /// <summary>
        /// Every property has a public getter and setter, which XmlSerializer needs in order to
        /// read and write a member. A property whose setter is made private or removed would be
        /// dropped in both directions.
        /// </summary>
        [XmlElement(ElementName = "ClusterInfo11", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo11 { get; set; }

        [XmlElement(ElementName = "ClusterInfo12", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo12 { get; set; }

        [XmlElement(ElementName = "ClusterInfo13", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo13 { get; set; }

        [XmlElement(ElementName = "ClusterInfo14", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo14 { get; set; }

        [XmlElement(ElementName = "ClusterInfo15", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo15 { get; set; }

        [XmlElement(ElementName = "ClusterInfo16", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo16 { get; set; }

        [XmlElement(ElementName = "ClusterInfo17", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo17 { get; set; }

        [XmlElement(ElementName = "ClusterInfo18", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo18 { get; set; }

        [XmlElement(ElementName = "ClusterInfo19", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo19 { get; set; }

        [XmlElement(ElementName = "ClusterInfo20", Form = XmlSchemaForm.Unqualified)]
        public string ClusterInfo20 { get; set; }

        /// <summary>
        /// SiteInfo is the last 20-slot run. Its slots are separate from the ClusterInfo and
        /// AccountInfo slots with the same number; equal suffixes across these three runs have no
        /// link in the code.
        /// </summary>
        [XmlElement(ElementName = "SiteInfo1", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo1 { get; set; }

        [XmlElement(ElementName = "SiteInfo2", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo2 { get; set; }

        [XmlElement(ElementName = "SiteInfo3", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo3 { get; set; }

        [XmlElement(ElementName = "SiteInfo4", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo4 { get; set; }

        [XmlElement(ElementName = "SiteInfo5", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo5 { get; set; }

        [XmlElement(ElementName = "SiteInfo6", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo6 { get; set; }

        [XmlElement(ElementName = "SiteInfo7", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo7 { get; set; }

        [XmlElement(ElementName = "SiteInfo8", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo8 { get; set; }

        [XmlElement(ElementName = "SiteInfo9", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo9 { get; set; }

        [XmlElement(ElementName = "SiteInfo10", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo10 { get; set; }

        [XmlElement(ElementName = "SiteInfo11", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo11 { get; set; }

        /// <summary>
        /// Any caller can assign these properties directly, and there is no change tracking or
        /// notification. Serialization therefore sees only the last value assigned to each
        /// property.
        /// </summary>
        [XmlElement(ElementName = "SiteInfo12", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo12 { get; set; }

        [XmlElement(ElementName = "SiteInfo13", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo13 { get; set; }

        [XmlElement(ElementName = "SiteInfo14", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo14 { get; set; }

        [XmlElement(ElementName = "SiteInfo15", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo15 { get; set; }

        [XmlElement(ElementName = "SiteInfo16", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo16 { get; set; }

        [XmlElement(ElementName = "SiteInfo17", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo17 { get; set; }

        [XmlElement(ElementName = "SiteInfo18", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo18 { get; set; }

        [XmlElement(ElementName = "SiteInfo19", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo19 { get; set; }

        [XmlElement(ElementName = "SiteInfo20", Form = XmlSchemaForm.Unqualified)]
        public string SiteInfo20 { get; set; }

        /// <summary>
        /// HideCardInfo is the fourth 1 to 40 run, numbered like LabelCardInfo, MandatoryCardInfo
        /// and CardInfoType. It is a string, so its value is whatever text arrived, and a missing
        /// element leaves null, not false. Code reading it has to decide how to treat null.
        /// </summary>
        [XmlElement(ElementName = "HideCardInfo1", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo1 { get; set; }

        [XmlElement(ElementName = "HideCardInfo2", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo2 { get; set; }

        [XmlElement(ElementName = "HideCardInfo3", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo3 { get; set; }

        [XmlElement(ElementName = "HideCardInfo4", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo4 { get; set; }

        [XmlElement(ElementName = "HideCardInfo5", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo5 { get; set; }

        [XmlElement(ElementName = "HideCardInfo6", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo6 { get; set; }

        [XmlElement(ElementName = "HideCardInfo7", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo7 { get; set; }

        [XmlElement(ElementName = "HideCardInfo8", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo8 { get; set; }

        [XmlElement(ElementName = "HideCardInfo9", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo9 { get; set; }

        [XmlElement(ElementName = "HideCardInfo10", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo10 { get; set; }

        [XmlElement(ElementName = "HideCardInfo11", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo11 { get; set; }

        [XmlElement(ElementName = "HideCardInfo12", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo12 { get; set; }

        [XmlElement(ElementName = "HideCardInfo13", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo13 { get; set; }

        [XmlElement(ElementName = "HideCardInfo14", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo14 { get; set; }

        [XmlElement(ElementName = "HideCardInfo15", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo15 { get; set; }

        [XmlElement(ElementName = "HideCardInfo16", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo16 { get; set; }

        [XmlElement(ElementName = "HideCardInfo17", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo17 { get; set; }

        [XmlElement(ElementName = "HideCardInfo18", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo18 { get; set; }

        [XmlElement(ElementName = "HideCardInfo19", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo19 { get; set; }

        /// <summary>
        /// From slot 21 upward, the 40-slot runs have no AccountInfo, ClusterInfo or SiteInfo
        /// partner with the same number, because those runs stop at 20.
        /// </summary>
        [XmlElement(ElementName = "HideCardInfo20", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo20 { get; set; }

        [XmlElement(ElementName = "HideCardInfo21", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo21 { get; set; }

        [XmlElement(ElementName = "HideCardInfo22", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo22 { get; set; }

        [XmlElement(ElementName = "HideCardInfo23", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo23 { get; set; }

        [XmlElement(ElementName = "HideCardInfo24", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo24 { get; set; }

        [XmlElement(ElementName = "HideCardInfo25", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo25 { get; set; }

        [XmlElement(ElementName = "HideCardInfo26", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo26 { get; set; }

        [XmlElement(ElementName = "HideCardInfo27", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo27 { get; set; }

        [XmlElement(ElementName = "HideCardInfo28", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo28 { get; set; }

        [XmlElement(ElementName = "HideCardInfo29", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo29 { get; set; }

        [XmlElement(ElementName = "HideCardInfo30", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo30 { get; set; }

        [XmlElement(ElementName = "HideCardInfo31", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo31 { get; set; }

        [XmlElement(ElementName = "HideCardInfo32", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo32 { get; set; }

        [XmlElement(ElementName = "HideCardInfo33", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo33 { get; set; }

        [XmlElement(ElementName = "HideCardInfo34", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo34 { get; set; }

        [XmlElement(ElementName = "HideCardInfo35", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo35 { get; set; }

        [XmlElement(ElementName = "HideCardInfo36", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo36 { get; set; }

        [XmlElement(ElementName = "HideCardInfo37", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo37 { get; set; }

        [XmlElement(ElementName = "HideCardInfo38", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo38 { get; set; }

        [XmlElement(ElementName = "HideCardInfo39", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo39 { get; set; }

        /// <summary>
        /// HideCardInfo40 ends the numbered runs. The properties after it have no number suffix and
        /// each stands alone.
        /// </summary>
        [XmlElement(ElementName = "HideCardInfo40", Form = XmlSchemaForm.Unqualified)]
        public string HideCardInfo40 { get; set; }

        /// <summary>
        /// The fifteen Hide properties from here to the end are unnumbered, each a single string
        /// element rather than a slot in a run. None has a default: left unset, a property stays
        /// null and is left out of written XML.
        /// </summary>
        [XmlElement(ElementName = "HideCardValidation", Form = XmlSchemaForm.Unqualified)]
        public string HideCardValidation { get; set; }

        [XmlElement(ElementName = "HideCardFilter", Form = XmlSchemaForm.Unqualified)]
        public string HideCardFilter { get; set; }

        [XmlElement(ElementName = "HideThumbnail", Form = XmlSchemaForm.Unqualified)]
        public string HideThumbnail { get; set; }

        [XmlElement(ElementName = "HideSupervisor", Form = XmlSchemaForm.Unqualified)]
        public string HideSupervisor { get; set; }

        /// <summary>
        /// HidePin and HidePinContent are separate elements, and the class keeps no rule between
        /// them. Either can be set, empty or null regardless of the other.
        /// </summary>
        [XmlElement(ElementName = "HidePin", Form = XmlSchemaForm.Unqualified)]
        public string HidePin { get; set; }

        [XmlElement(ElementName = "HidePinContent", Form = XmlSchemaForm.Unqualified)]
        public string HidePinContent { get; set; }

        [XmlElement(ElementName = "HideUsage", Form = XmlSchemaForm.Unqualified)]
        public string HideUsage { get; set; }

        [XmlElement(ElementName = "HideComment", Form = XmlSchemaForm.Unqualified)]
        public string HideComment { get; set; }

        [XmlElement(ElementName = "HideMiscellaneous", Form = XmlSchemaForm.Unqualified)]
        public string HideMiscellaneous { get; set; }

        [XmlElement(ElementName = "HideCardType", Form = XmlSchemaForm.Unqualified)]
        public string HideCardType { get; set; }

        /// <summary>
        /// HideBadging, HidePicture and HideSignature are likewise independent strings; giving one
        /// of them a value has no effect on the others here.
        /// </summary>
        [XmlElement(ElementName = "HideBadging", Form = XmlSchemaForm.Unqualified)]
        public string HideBadging { get; set; }

        [XmlElement(ElementName = "HidePicture", Form = XmlSchemaForm.Unqualified)]
        public string HidePicture { get; set; }

        [XmlElement(ElementName = "HideSignature", Form = XmlSchemaForm.Unqualified)]
        public string HideSignature { get; set; }

        [XmlElement(ElementName = "HideViewAccess", Form = XmlSchemaForm.Unqualified)]
        public string HideViewAccess { get; set; }

        /// <summary>
        /// This is the last member of the class. When a derived type is written, XmlSerializer
        /// places these inherited members ahead of the derived type's own members.
        /// </summary>
        [XmlElement(ElementName = "HideViewLast", Form = XmlSchemaForm.Unqualified)]
        public string HideViewLast { get; set; }
    }

}
