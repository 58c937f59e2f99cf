/*
 * Backs a card editor that can link a card to a cardholder. The card number and cardholder id are
 * read and written straight through to a caller-supplied object using property chains built from
 * lambda expressions, while the other values live in the base class property store. Setting
 * CardHolder cascades into the name, UseCardHolder and the id, and UseCardHolder then decides
 * whether the link or the pair button shows. Initialize must be awaited after construction to
 * fetch the linked cardholder when one is in use.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.Web.UI.Controls.LinkCardHolder
{
	public class LinkCardHolderViewModel<T, TCardNumberProperty, TCardHolderIdPropety> : ViewModelBase
	{
		private T source;
		private PropertyInfoChain cardNumberProperty;
		private PropertyInfoChain cardHolderIdProperty;

		/// <summary>
		/// Both expressions must resolve to member chains on T, because CardNumber and CardHolderId
		/// read and write source through them.
		/// </summary>
		public LinkCardHolderViewModel(T source, Expression<Func<T, TCardNumberProperty>> cardNumberProperty, Expression<Func<T, TCardHolderIdPropety>> cardHolderIdProperty, short? wiegandDisplayFormat, bool useCardHolder = false)
		{
			this.source = source;
			this.cardNumberProperty = PropertyInfoChain.FromExpression(cardNumberProperty);
			this.cardHolderIdProperty = PropertyInfoChain.FromExpression(cardHolderIdProperty);
			UseCardHolder = useCardHolder;
			WiegandDisplayFormat = wiegandDisplayFormat;
		}

		public bool DisplayCardHolderLinkButton
		{
			get
			{
				return GetProperty<bool>("DisplayCardHolderLinkButton");
			}
			set
			{
				SetProperty(value, "DisplayCardHolderLinkButton");
				// The pair button always shows the opposite of the link button, and only this
				// setter changes it.
				DisplayCardHolderPairButton = !value;
			}
		}

		public bool DisplayCardHolderPairButton
		{
			get
			{
				return GetProperty<bool>("DisplayCardHolderPairButton");
			}
			private set
			{
				SetProperty(value, "DisplayCardHolderPairButton");
			}
		}

		public int? CardHolderId
		{
			get
			{
				GetProperty<int?>("CardHolderId");
				// The stored value is read, but the result comes from source, so changes made to
				// source elsewhere show up here.
				return (int?)cardHolderIdProperty.GetValue(source);
			}
			set
			{
				SetProperty(value, "CardHolderId");
				cardHolderIdProperty.SetValue(source, value);
			}
		}

		public short? WiegandDisplayFormat
		{
			get
			{
				return GetProperty<short?>("WiegandDisplayFormat");
			}
			set
			{
				SetProperty(value, "WiegandDisplayFormat");
			}
		}

		public string CardHolderNumberMaskedValue
		{
			get
			{
				// A null or unmatched format falls back to the 24-bit hexadecimal-and-decimal
				// mask.
				short? format = WiegandDisplayFormat;
				if (format.HasValue)
				{
					switch (format.GetValueOrDefault())
					{
						case (short)WiegandDisplayFormatTypes.HexaDecimalAndDecimal24Bits:
							return Constants.HexaDecimalAndDecimal24BitsFormat;
						case (short)WiegandDisplayFormatTypes.HexaDecimalAndDecimal32Bits:
							return Constants.HexaDecimalAndDecimal32BitsFormat;
						case (short)WiegandDisplayFormatTypes.DecimalABA8Digits:
							return Constants.DecimalABA8DigitsFormat;
						case (short)WiegandDisplayFormatTypes.DecimalABA10Digits:
							return Constants.DecimalABA10DigitsFormat;
						case (short)WiegandDisplayFormatTypes.HexaDecimal24Bits:
							return Constants.HexaDecimal24BitsFormat;
						case (short)WiegandDisplayFormatTypes.HexaDecimal32Bits:
							return Constants.HHexaDecimal32BitsFormat;
					}
				}
				return Constants.HexaDecimalAndDecimal24BitsFormat;
			}
		}

		public bool UseCardHolder
		{
			get
			{
				return GetProperty<bool>("UseCardHolder");
			}
			set
			{
				SetProperty(value, "UseCardHolder");
				// The link button hides only when a cardholder with a positive Id is attached, so
				// a cardholder with Id 0 keeps it shown even when value is true.
				if (value && CardHolder != null && CardHolder.Id > 0)
					DisplayCardHolderLinkButton = false;
				else
					DisplayCardHolderLinkButton = true;
			
			}
		}

		public Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.CardModel CardHolder
		{
			get
			{
				return GetProperty<Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.CardModel>("CardHolder");
			}
			set
			{
				// This is stored first so the UseCardHolder setter below sees the new cardholder
				// when it picks a button. A null value clears the name to empty and writes a null
				// id to source.
				SetProperty(value, "CardHolder");
				CardHolderName = value?.UserName ?? "";
				UseCardHolder = true;
				CardHolderId = value?.Id;
			}
		}

		public string CardHolderName
		{
			get
			{
				return GetProperty<string>("CardHolderName");
			}
			set
			{
				SetProperty(value, "CardHolderName");
			}
		}

		public string CardNumber
		{
			get
			{
				GetProperty<string>("CardNumber");
				var value = (string)cardNumberProperty.GetValue(source);
				if (string.IsNullOrEmpty(value))
				{
					// When source has no number, every 'A' in the display mask becomes '0' to form
					// a placeholder, and the other mask characters stay as they are.
					value = CardHolderNumberMaskedValue.Replace('A', '0');
				}

				return value;
			}
			set
			{
				SetProperty(value, "CardNumber");
				cardNumberProperty.SetValue(source, value);
			}
		}

		public void UnlinkCardHolder()
		{
			// Setting null briefly makes UseCardHolder true, then this line sets it false, which
			// shows the link button.
			CardHolder = null;
			UseCardHolder = false;
		}

		public async Task Initialize(CancellationToken cancellationToken)
		{
			if (UseCardHolder)
			{
				await LoadCardHolder(cancellationToken);
			}
		}

		private async Task LoadCardHolder(CancellationToken cancellationToken)
		{
			// A null or non-positive id skips the service call and leaves CardHolder unchanged.
			if (CardHolderId.GetValueOrDefault() > 0)
			{
				var cardholder = await ApplicationContext.CardholderService.GetAsync(CardHolderId.Value, cancellationToken);
				CardHolder = cardholder;
			}
		}
	}
}
