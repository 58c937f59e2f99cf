/*
 * Describes the XML of one account: a comment, twenty numbered free-text fields, a primary and a
 * secondary name, and an SIA code. Every member is a string that maps to an element of the same
 * name. Each member also has a ShouldSerialize method, which XmlSerializer calls while writing, so
 * only the fields that were set appear in the output.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	[XmlType(AnonymousType = true)]
	[XmlRootAttribute(ElementName = "Account", IsNullable = false, Namespace = "")]
	public class AccountDto: DataComponentDto
	{
		[XmlElement( ElementName = "Comment" )]
		public string Comment { get; set; }
		
		/// <summary>
		/// Info1 to Info20 are handled the same way, and the number in each property name is the
		/// number in its element name.
		/// </summary>
		[XmlElement( ElementName = "Info1" )]
		public string Info1 { get; set; }
		
		[XmlElement( ElementName = "Info2" )]
		public string Info2 { get; set; }
		
		[XmlElement( ElementName = "Info3" )]
		public string Info3 { get; set; }
		
		[XmlElement( ElementName = "Info4" )]
		public string Info4 { get; set; }
		
		[XmlElement( ElementName = "Info5" )]
		public string Info5 { get; set; }
		
		[XmlElement( ElementName = "Info6" )]
		public string Info6 { get; set; }
		
		[XmlElement( ElementName = "Info7" )]
		public string Info7 { get; set; }
		
		[XmlElement( ElementName = "Info8" )]
		public string Info8 { get; set; }
		
		[XmlElement( ElementName = "Info9" )]
		public string Info9 { get; set; }
		
		[XmlElement( ElementName = "Info10" )]
		public string Info10 { get; set; }
		
		[XmlElement( ElementName = "Info11" )]
		public string Info11 { get; set; }
		
		[XmlElement( ElementName = "Info12" )]
		public string Info12 { get; set; }
		
		[XmlElement( ElementName = "Info13" )]
		public string Info13 { get; set; }
		
		[XmlElement( ElementName = "Info14" )]
		public string Info14 { get; set; }
		
		[XmlElement( ElementName = "Info15" )]
		public string Info15 { get; set; }
		
		[XmlElement( ElementName = "Info16" )]
		public string Info16 { get; set; }
		
		[XmlElement( ElementName = "Info17" )]
		public string Info17 { get; set; }
		
		[XmlElement( ElementName = "Info18" )]
		public string Info18 { get; set; }
		
		[XmlElement( ElementName = "Info19" )]
		public string Info19 { get; set; }
		
		[XmlElement( ElementName = "Info20" )]
		public string Info20 { get; set; }
		
		/// <summary>
		/// PrimaryName and SecondaryName use the same element names and the same null rule as in
		/// AccessLevelDto.
		/// </summary>
		[XmlElement( ElementName = "PrimaryName" )]
		public string PrimaryName { get; set; }
		
		[XmlElement( ElementName = "SecondaryName" )]
		public string SecondaryName { get; set; }
		
		/// <summary>
		/// SIACode is plain text, and nothing here checks its format or length before it is
		/// written.
		/// </summary>
		[XmlElement( ElementName = "SIACode" )]
		public string SIACode { get; set; }
		
		/// <summary>
		/// Each ShouldSerialize method here tests for null only, so an empty string is still
		/// written as an empty element, while null leaves the element out.
		/// </summary>
		public bool ShouldSerializeComment(){
			return Comment != null;
		}
		/// <summary>
		/// A new field needs both the property and a method named ShouldSerialize followed by the
		/// exact property name, or this skipping does not apply to it.
		/// </summary>
		public bool ShouldSerializeInfo1(){
			return Info1 != null;
		}
		public bool ShouldSerializeInfo2(){
			return Info2 != null;
		}
		public bool ShouldSerializeInfo3(){
			return Info3 != null;
		}
		public bool ShouldSerializeInfo4(){
			return Info4 != null;
		}
		public bool ShouldSerializeInfo5(){
			return Info5 != null;
		}
		public bool ShouldSerializeInfo6(){
			return Info6 != null;
		}
		public bool ShouldSerializeInfo7(){
			return Info7 != null;
		}
		public bool ShouldSerializeInfo8(){
			return Info8 != null;
		}
		public bool ShouldSerializeInfo9(){
			return Info9 != null;
		}
		public bool ShouldSerializeInfo10(){
			return Info10 != null;
		}
		public bool ShouldSerializeInfo11(){
			return Info11 != null;
		}
		public bool ShouldSerializeInfo12(){
			return Info12 != null;
		}
		public bool ShouldSerializeInfo13(){
			return Info13 != null;
		}
		public bool ShouldSerializeInfo14(){
			return Info14 != null;
		}
		public bool ShouldSerializeInfo15(){
			return Info15 != null;
		}
		public bool ShouldSerializeInfo16(){
			return Info16 != null;
		}
		public bool ShouldSerializeInfo17(){
			return Info17 != null;
		}
		public bool ShouldSerializeInfo18(){
			return Info18 != null;
		}
		public bool ShouldSerializeInfo19(){
			return Info19 != null;
		}
		public bool ShouldSerializeInfo20(){
			return Info20 != null;
		}
		public bool ShouldSerializePrimaryName(){
			return PrimaryName != null;
		}
		public bool ShouldSerializeSecondaryName(){
			return SecondaryName != null;
		}
		/// <summary>
		/// With this method, every one of the twenty-four properties has its own ShouldSerialize
		/// method.
		/// </summary>
		public bool ShouldSerializeSIACode(){
			return SIACode != null;
		}
		
		
	}
}
